namespace DravoDex.Net.Web.HttpMultipartParser
{
    /// <summary>
    /// A named part of a multipart form.
    /// </summary>
    public abstract class PartBase
    {
        protected PartBase(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }
    }
}

/*
 * Holds one file from a multipart form: the field name goes to the base class, alongside the file
 * name, a content stream, and a content type and disposition that default to text/plain and
 * form-data with the three-argument constructor.
 */
using System.IO;

namespace DravoDex.Net.Web.HttpMultipartParser
{
    public class FilePart : PartBase
    {
        public FilePart(string name, string fileName, Stream data) :
            this(name, fileName, data, "text/plain", "form-data")
        {
        }

        public FilePart(string name, string fileName, Stream data, string contentType, string contentDisposition) : base(name)
        {
            this.FileName = fileName;
            this.Data = data;
            this.ContentType = contentType;
            this.ContentDisposition = contentDisposition;
        }

        public Stream Data { get; private set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public string ContentDisposition { get; set; }
    }
}

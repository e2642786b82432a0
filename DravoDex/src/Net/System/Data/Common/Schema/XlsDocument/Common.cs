/*
 * An empty class with only a parameterless constructor and no state.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    public class Common
    {
        public Common()
        {
        }
    }
}

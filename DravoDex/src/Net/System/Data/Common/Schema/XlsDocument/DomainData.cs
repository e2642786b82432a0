/*
 * One domain row: an English and a Japanese name, the type named in its type cell (DomainType),
 * and the basic type it resolves to (RealType), whose Size stays text.
 */
using System;

using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    [Serializable]
    public class DomainData
    {
        [Serializable]
        public class DataType
        {
            public string Name
            {
                get; set;
            }
            public EFieldType FieldType
            {
                get; set;
            }
            public string Size
            {
                get; set;
            }
            public DataType()
            {
                Name = "";
                FieldType = EFieldType.UNSET;
                Size = "";
            }
        }

        private string _NameEn;
        public string NameEn
        {
            get { return _NameEn; }
            // Caches the upper-cased name for case-insensitive lookups; ToUpper uses the current
            // culture, and a null value throws.
            set { _NameEn = value; _NameEnUpper = value.ToUpper(); }
        }
        private string _NameEnUpper;
        /// <summary>
        /// This property is read-only, so XmlSerializer does not write it; it is rebuilt when
        /// NameEn is set on load.
        /// </summary>
        public string NameEnUpper
        {
            get { return _NameEnUpper; }
        }
        public string NameJp
        {
            get; set;
        }
        public DataType DomainType { get; set; }
        public DataType RealType { get; set; }
        public string DefaultVal
        {
            get; set;
        }

        public DomainData()
        {
            NameEn = "";
            NameJp = "";
            DomainType = new DataType();
            RealType = new DataType();
            DefaultVal = null;
        }
    }
}

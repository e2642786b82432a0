/*
 * One column of a table: its names, its domain type and resolved real type with integer sizes, a
 * NOT NULL flag, a default value, and one cell per index slot. Indexes is kept out of the XML
 * itself and is written through IndexesXml.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    [Serializable]
    public class FieldData
    {
        [Serializable]
        public class FieldDataType
        {
            public string Name
            {
                get; set;
            }
            public EFieldType FieldType
            {
                get; set;
            }
            /// <summary>
            /// An integer size; the analyzer stores 0 when the sheet text does not parse as an
            /// integer.
            /// </summary>
            public int Size
            {
                get; set;
            }
            public int SizeF
            {
                get; set;
            }
            public FieldDataType()
            {
                Name = "";
                FieldType = EFieldType.UNSET;
                Size = 0;
                SizeF = 0;
            }
        }

        public string NameEn
        {
            get; set;
        }
        public string NameJp
        {
            get; set;
        }
        public FieldDataType DomainType
        {
            get; set;
        }
        public FieldDataType RealType
        {
            get; set;
        }
        public bool NotNull
        {
            get; set;
        }
        /// <summary>
        /// Holds TableData.INDEX_NUM cells; an empty cell means the field is not in that index, and
        /// any other text is the sort key used when index members are built.
        /// </summary>
        [XmlIgnore]
        public List<string> Indexes
        {
            get; set;
        }
        /// <summary>
        /// XML form of Indexes. An array is built whole on load and then set, so stored cells
        /// replace the constructor blanks instead of being appended after them.
        /// </summary>
        [XmlArray("Indexes")]
        public string[] IndexesXml
        {
            get { return Indexes == null ? null : Indexes.ToArray(); }
            set { Indexes = value == null ? new List<string>() : new List<string>(value); }
        }
        public string DefaultVal
        {
            get; set;
        }

        public FieldData()
        {
            NameEn = "";
            NameJp = "";
            DomainType = new FieldDataType();
            RealType = new FieldDataType();
            NotNull = false;
            DefaultVal = null;
            Indexes = new List<string>();
            // Filling every slot in advance lets the analyzer assign Indexes[0] through Indexes[5]
            // by position instead of adding to the list.
            for (int i = 0; i < TableData.INDEX_NUM; i++)
            {
                Indexes.Add("");
            }
        }
    }
}

/*
 * One table or view read from a sheet: its names, tablespace, SPL and SQL text, fields, and
 * INDEX_NUM index slots. Indexes is written to XML through IndexesXml.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    [Serializable]
    public class TableData
    {
        public string NameEn
        {
            get; set;
        }
        public string NameJp
        {
            get; set;
        }
        public string NameShortJp
        {
            get; set;
        }
        public bool IsView
        {
            get; set;
        }
        public string SPL
        {
            get; set;
        }
        public string SQL
        {
            get; set;
        }
        public string TableSpace
        {
            get; set;
        }
        public List<FieldData> Fields
        {
            get; set;
        }
        [XmlIgnore]
        public List<IndexData> Indexes
        {
            get; set;
        }
        /// <summary>
        /// XML form of Indexes; setting it replaces the list so the defaults from Init are not kept.
        /// </summary>
        [XmlArray("Indexes")]
        public IndexData[] IndexesXml
        {
            get { return Indexes == null ? null : Indexes.ToArray(); }
            set { Indexes = value == null ? new List<IndexData>() : new List<IndexData>(value); }
        }

        /// <summary>
        /// The fixed number of index slots, shared with FieldData.Indexes so that both lists line
        /// up by position.
        /// </summary>
        public static readonly int INDEX_NUM = 10;

        /// <summary>
        /// Resets in place: the existing Fields and Indexes lists are cleared, not replaced, so any
        /// code holding them sees them emptied. Indexes is then refilled with INDEX_NUM empty,
        /// non-unique entries.
        /// </summary>
        public void Init()
        {
            NameEn = "";
            NameJp = "";
            NameShortJp = "";
            IsView = false;
            SQL = "";
            SPL = "";
            TableSpace = "";
            Fields.Clear();
            Indexes.Clear();
            for (int i = 0; i < INDEX_NUM; i++)
            {
                Indexes.Add(new IndexData());
            }
        }

        public TableData()
        {
            // The lists must exist before Init is called, because Init only clears them.
            Fields = new List<FieldData>();
            Indexes = new List<IndexData>();
            Init();
        }
    }
}

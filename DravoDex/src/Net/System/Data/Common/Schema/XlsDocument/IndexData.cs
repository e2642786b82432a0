/*
 * One index of a table: a uniqueness flag and its member fields, which the analyzer fills with the
 * table's own FieldData objects in key order.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    [Serializable]
    public class IndexData
    {
        public bool IsUnique
        {
            get; set;
        }
        public List<FieldData> Fields
        {
            get; set;
        }

        public IndexData()
        {
            IsUnique = false;
            Fields = new List<FieldData>();
        }
    }
}

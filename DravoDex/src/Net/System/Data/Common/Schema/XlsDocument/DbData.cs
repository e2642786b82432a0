/*
 * Root of the schema model: version text, last update number, domains and tables, saved to and
 * loaded from XML through XmlSerializer. The constructor sets empty lists, which the serializer
 * fills on load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using System.Xml.Serialization;
using System.Xml.Schema;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    [Serializable]
    public class DbData
    {
        public string Version
        {
            get; set;
        }
        public int LastUpdateNo
        {
            get; set;
        }
        public List<DomainData> Domains
        {
            get; set;
        }
        public List<TableData> Tables
        {
            get; set;
        }

        public DbData()
        {
            Version = "";
            LastUpdateNo = 0;
            Domains = new List<DomainData>();
            Tables = new List<TableData>();
        }

        /// <summary>
        /// Deletes any existing file first so that FileMode.CreateNew can succeed; every failure,
        /// including one during serialization, is rethrown as a general Exception that names the
        /// path and keeps the original as its inner exception.
        /// </summary>
        public void SaveToFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
                using (var fs = new FileStream(filePath, FileMode.CreateNew))
                {
                    var s = new XmlSerializer(this.GetType());
                    s.Serialize(fs, this);

                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("File save error[{0}]", filePath), ex);
            }
        }
        /// <summary>
        /// Loads a model written by SaveToFile; failures are wrapped in the same way.
        /// </summary>
        public static DbData CreateFromFile(string filePath)
        {
            try
            {
                using (var fs = new FileStream(filePath, FileMode.Open))
                {
                    var s = new XmlSerializer(typeof(DbData));
                    DbData ret = s.Deserialize(fs) as DbData;

                    fs.Close();
                    fs.Dispose();

                    return ret;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("File load error[{0}]", filePath), ex);
            }
        }
    }
}

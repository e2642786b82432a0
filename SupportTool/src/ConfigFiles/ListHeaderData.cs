/*
 * Reads list screen header captions from an XML file under the application's Config folder into
 * MainDataList.HeaderCaptions, one ListHeaderData per attributed element, keyed by its KEYNAME.
 * Each entry holds up to five caption rows (ROW1 to ROW5) plus the key, all as strings that start
 * empty. LoadFromFile is static and clears the shared collection first, so a reload replaces
 * earlier entries rather than adding to them. It then reads the file forward with XmlTextReader
 * and returns the number of entries.
 */
using System;
using System.Xml;
using System.IO;
using DravoDex.Net.Application;
using SupportTool.Commons;

namespace SupportTool.ConfigFiles
{
    /*******************************************************/
    /// <summary> HeaderCaption in ListScreen</summary>
    /// <history> Created on ----- Apr.30,2004 </history>
    /*******************************************************/
    public class ListHeaderData
    {
        #region constructor
        // <summary>Constructor</summary>
        public ListHeaderData()
        {

        }
        #endregion constructor
        
        #region field
        private string m_StrCode1 = "";        // First Line Name 
        private string m_StrCode2 = "";        // Second Line Name 
        private string m_StrCode3 = "";        // Third Line Name 
        private string m_StrCode4 = "";        // Fourth Line Name 
        private string m_StrCode5 = "";        // Fifth Line Name 
        private string m_StrKeyName = "";        // Device Name 

        public string Code1
        {
            get
            {
                return m_StrCode1;
            }
            set
            {
                m_StrCode1 = value;
            }
        }

        public string Code2
        {
            get
            {
                return m_StrCode2;
            }
            set
            {
                m_StrCode2 = value;
            }
        }

        public string Code3
        {
            get
            {
                return m_StrCode3;
            }
            set
            {
                m_StrCode3 = value;
            }
        }

        public string Code4
        {
            get
            {
                return m_StrCode4;
            }
            set
            {
                m_StrCode4 = value;
            }
        }

        public string Code5
        {
            get
            {
                return m_StrCode5;
            }
            set
            {
                m_StrCode5 = value;
            }
        }

        public string KeyName
        {
            get
            {
                return m_StrKeyName;
            }
            set
            {
                m_StrKeyName = value;
            }
        }
        #endregion field

        /// <summary>Load data from file(ListHeaderData.XML) </summary>
        public static int LoadFromFile()
        {
            // The path is built by plain concatenation, so g_FileHeaderCaptionList is appended
            // right after "\Config" with no separator added between them.
            string srcFileName = SSCommon.g_ApplicationPath + @"\Config" +
                                 SSCommon.g_FileHeaderCaptionList;

            // Clearing happens before the existence check, so a missing file leaves the collection
            // empty and then throws FileNotFoundException.
            MainDataList.HeaderCaptions.Clear();

            if (File.Exists(srcFileName) == false)
                throw new FileNotFoundException("ListHeaderCaption", srcFileName);

            using (var fs = new FileStream(
                srcFileName, FileMode.Open, FileAccess.Read))
            using (XmlTextReader xr = new XmlTextReader(fs))
            {
                // With no resolver set, external resources that the document refers to are not
                // fetched.
                xr.XmlResolver = null;
                while (xr.Read())
                {
                    // Processes the element node only.
                    xr.MoveToContent();
                    // Any element other than Style that has attributes becomes an entry, whatever
                    // its name; for example, <Item KEYNAME="A" ROW1="x" ROW2="y"/> yields key "A",
                    // Code1 "x", Code2 "y" and Code3 to Code5 empty.
                    if ((xr.LocalName == "Style") ||
                        (xr.NodeType != XmlNodeType.Element) ||
                        (xr.HasAttributes == false))
                        continue;

                    // A fresh object for each element keeps the rows of one element out of the
                    // next.
                    ListHeaderData Data = new ListHeaderData();

                    // Processes the attribute only.
                    Data.KeyName = String.Empty;
                    // KeyName was reset just above, so an element that lacks KEYNAME is still
                    // added, under an empty key.
                    for (int iCnt = 0; iCnt < xr.AttributeCount; iCnt++)
                    {
                        xr.MoveToAttribute(iCnt);
                        switch (xr.Name)
                        {
                            case "KEYNAME":
                                Data.KeyName = xr.Value;
                                break;
                            case "ROW1":
                                Data.Code1 = System.Convert.ToString(xr.Value);
                                break;
                            case "ROW2":
                                Data.Code2 = System.Convert.ToString(xr.Value);
                                break;
                            case "ROW3":
                                Data.Code3 = System.Convert.ToString(xr.Value);
                                break;
                            case "ROW4":
                                Data.Code4 = System.Convert.ToString(xr.Value);
                                break;
                            case "ROW5":
                                Data.Code5 = System.Convert.ToString(xr.Value);
                                break;
                            // Unknown attributes are logged and skipped; the element is still
                            // added with the attributes that were recognised.
                            default:                                 // There is no definition attribute.
                                AppCommon.Logger.Error("ListHeaderCaption: '" +
                                                                   xr.Name + "' unknown attribute.");
                                break;
                        }
                    }
                    // Add data to collection.
                    MainDataList.HeaderCaptions.Add(Data.KeyName, Data);
                }
            }
            // The count returned is the size of the shared collection after this load.
            return MainDataList.HeaderCaptions.Count;
        }
    }
}

using System;
using System.Xml;
using System.IO;
using System.Text;

using DravoDex.Net.Application;
using SupportTool.Commons;


namespace SupportTool.ConfigFiles
{
    /*******************************************************/
    /// <summary>Setting data of CreateSystemSetting
    /// <para>ID and password of CreateSystemSetting</para>
    /// <para> </para></summary>
    /// <history> Created on Apr10,2017 </history>
    /*******************************************************/
    public class CreateSystemSetting
    {
        /// <summary>
        /// Attribute KEYNAME values recognised in the CREATE_SYSTEM elements; any other key is
        /// logged as an error and skipped.
        /// </summary>
        private const string _CREATE_SYSTEM_ID = "CREATE_SYSTEM_ID";                    // createSystem ID
        private const string _CREATE_SYSTEM_PASSWORD = "CREATE_SYSTEM_PASSWORD";        // createSystem Password

        #region constructor
        /// <summary>Constructor</summary>
        public CreateSystemSetting()
        {
        }
        #endregion constructor

        #region field
        /// <summary>Id of CreateSystem</summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>Password of CreateSystem</summary>
        public string Password { get; set; } = string.Empty;
        #endregion field

        #region public method
        /// <summary>
        /// Clears all the properties.
        /// </summary>
        public void AllClear()
        {
            Id = string.Empty;
            Password = string.Empty;
        }

        /// <summary>
        /// Create a single file name with full path
        /// </summary>
        /// <param name="dataDirPath"> Full-path to the directory where the file to be generated </param>
        /// <returns> Single file name with full path </returns>
        public static string DefaultFilePath(string dataDirPath)
        {
            // The subfolder is joined by string concatenation, so dataDirPath is expected without
            // a trailing backslash; "C:\Data" gives "C:\Data\CommonData\CreateSystemSetting.XML".
            return Path.Combine(dataDirPath + @"\CommonData", "CreateSystemSetting.XML");
        }

        /// <summary>
        /// Load file
        /// </summary>
        /// <param name="filePath"> File path </param>
        public void LoadFromFile(string filePath)
        {
            // Clearing first means a key absent from the file leaves its property empty rather
            // than keeping a value from an earlier load.
            AllClear();
            LoadFromFileCommon(filePath, "CREATE_SYSTEM", (keyName, value) =>
            {
                switch (keyName)
                {
                    case _CREATE_SYSTEM_ID:
                        Id = value;
                        break;
                    case _CREATE_SYSTEM_PASSWORD:
                        // The stored password is Base64 of its UTF-8 bytes; a value that is not
                        // valid Base64 throws FormatException, and the exception leaves this
                        // method.
                        Password = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                        break;
                    default:
                        // An unknown key does not stop loading; later elements are still read.
                        AppCommon.Logger.Error("Unknown KEYNAME[" + keyName + "].");
                        break;
                }
            });
        }

        /// <summary>
        /// Read value from XML file.
        /// </summary>
        /// <param name="filePath"> XML file </param>
        /// <param name="elementName"> Name of element </param>
        /// <param name="readLineAction"> Delegate for reading file </param>
        public static void LoadFromFileCommon(string filePath, string elementName, LoadKeyNameValueDelegate readLineAction)
        {
            // The file must exist; a missing file throws from the StreamReader and nothing is
            // loaded.
            using (var sr = new StreamReader(filePath, SSCommon.g_FileFormatEncoding))
            using (var xr = new XmlTextReader(sr))
            {
                // With no resolver, external entities and DTD references are not fetched while
                // reading.
                xr.XmlResolver = null;
                while (xr.Read())
                {
                    // Process the element node only.
                    xr.MoveToContent();
                    // Only start elements with the given name and at least one attribute are used;
                    // end tags and text nodes fall through here.
                    if ((xr.LocalName != elementName) || (xr.NodeType != XmlNodeType.Element) || (xr.HasAttributes == false))
                        continue;

                    // Read attributes.
                    string keyName = null;
                    // An element without a VALUE attribute passes an empty string, never null, to
                    // the callback.
                    string value = string.Empty;
                    for (int iCnt = 0; iCnt < xr.AttributeCount; iCnt++)
                    {
                        xr.MoveToAttribute(iCnt);
                        // Attribute names are matched case-sensitively; other attributes are
                        // ignored without logging.
                        switch (xr.Name)
                        {
                            case "KEYNAME":
                                keyName = xr.Value;
                                break;
                            case "VALUE":
                                value = xr.Value;
                                break;
                        }
                    }

                    // Process by keyname.
                    if (!string.IsNullOrEmpty(keyName))
                    {
                        readLineAction(keyName, value);
                    }
                }
            }
        }
        #endregion public method

        #region Delegate
        /// <summary>
        /// Called once per qualifying element in file order, so a repeated key overwrites the
        /// earlier value.
        /// </summary>
        public delegate void LoadKeyNameValueDelegate(string keyName, string value);
        #endregion Delegate
    }
}

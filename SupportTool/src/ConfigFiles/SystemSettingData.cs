/*
 * Holds the system-wide settings of one configuration and round-trips them through an XML file of
 * empty SYSTEM elements under a Sys root, each with a KEYNAME and a VALUE attribute. LoadFromFile
 * first resets the properties with AllClear. It then maps each recognised key onto its property,
 * or onto the matching entry of UseTemplateFileVersionList, and SaveToFile writes the same keys
 * back in a fixed order. The template version list is built once and never replaced, so clearing
 * and loading only change the TemplateVersion of its entries. DataVersion can be set only by
 * loading, and starts at -1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using QuaviLin;
using DravoDex.Net.Application;
using SupportTool.Commons;
using static SupportTool.Ixg.Models.TemplateFileCommon;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// Each key constant below is used both when writing and when reading, so changing a constant's
    /// text changes the file format in both directions and makes older files lose that value on
    /// load.
    /// </summary>
    public class SystemSettingData
    {
        /// <summary>
        /// Pairs each device kind with the KEYNAME its template version is stored under. The list
        /// order is the order SaveToFile writes the entries in. LoadFromFile finds an entry by
        /// exact, case-sensitive KeyName, so the first entry wins if two share a name.
        /// </summary>
        public IReadOnlyList<TemplateFileVersion> UseTemplateFileVersionList { get; } =
            new List<TemplateFileVersion>
            {
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxDa, "USE_IXG_TEMPLATEFILE_VERSION_IX_DA"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxBa, "USE_IXG_TEMPLATEFILE_VERSION_IX_BA"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxMv, "USE_IXG_TEMPLATEFILE_VERSION_IX_MV"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxMv7, "USE_IXG_TEMPLATEFILE_VERSION_IX_MV7"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxRs, "USE_IXG_TEMPLATEFILE_VERSION_IX_RS"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxwMa, "USE_IXG_TEMPLATEFILE_VERSION_IXW_MA"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxSpmic, "USE_IXG_TEMPLATEFILE_VERSION_IX_SPMIC"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxDv, "USE_IXG_TEMPLATEFILE_VERSION_IX_DV"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxSsa, "USE_IXG_TEMPLATEFILE_VERSION_IX_SS"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxSs2g, "USE_IXG_TEMPLATEFILE_VERSION_IX_SS_2G"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxEa, "USE_IXG_TEMPLATEFILE_VERSION_IX_EA"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxFa, "USE_IXG_TEMPLATEFILE_VERSION_IX_FA"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.Ixg2c7, "USE_IXG_TEMPLATEFILE_VERSION_IXG_2C7"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxgDm7, "USE_IXG_TEMPLATEFILE_VERSION_IXG_DM7"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxgMk, "USE_IXG_TEMPLATEFILE_VERSION_IXG_MK"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxgwLc, "USE_IXG_TEMPLATEFILE_VERSION_IXGW_LC"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxgwGw, "USE_IXG_TEMPLATEFILE_VERSION_IXGW_GW"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxgAsp, "USE_IXG_TEMPLATEFILE_VERSION_IXG_ASP"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxDvm, "USE_IXG_TEMPLATEFILE_VERSION_IX_DVM"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxSoft, "USE_IXG_TEMPLATEFILE_VERSION_IX_SOFT"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxDb, "USE_IXG_TEMPLATEFILE_VERSION_IX_DB"),
                new TemplateFileVersion(IxgConsts.EDeviceKbn.IxBb, "USE_IXG_TEMPLATEFILE_VERSION_IX_BB")
            };

        // 変更不可
        /// <summary>
        /// 機器マスタ情報のデータバージョン
        /// </summary>
        public int DataVersion { get; private set; } = -1;

        // 使用環境
        /// <summary>
        /// システム名(仮称)
        /// </summary>
        public string SystemName
        {
            // Stored as raw text under KEY_SYS_SYSTEM_NAME; both the field initializer and
            // AllClear leave it as an empty string.
            get
            {
                return m_SystemName;
            }
            // No check is made on the value; whatever is assigned here is what SaveToFile writes
            // as the VALUE attribute.
            set
            {
                m_SystemName = value;
            }
        }

        /// <summary>
        /// 伝送方式(仮称)
        /// </summary>
        public string Transmission
        {
            // Round-trips unchanged through KEY_SYS_TRANS_METHOD and is emptied by AllClear.
            get
            {
                return m_Transmission;
            }
            set
            {
                m_Transmission = value;
            }
        }

        /// <summary>
        /// 施工会社名(仮称)
        /// </summary>
        public string ConstCampany
        {
            // Reads and writes m_ConstCompany, and is stored under KEY_SYS_CONSTRUCTION_COMPANY.
            get
            {
                return m_ConstCompany;
            }
            set
            {
                m_ConstCompany = value;
            }
        }

        /// <summary>
        /// 設定データ作成会社名(仮称)
        /// </summary>
        public string CreateCompany
        {
            // Stored under KEY_SYS_SETTING_DATA_CREATE_COMPANY as plain text.
            get
            {
                return m_CreateCompany;
            }
            set
            {
                m_CreateCompany = value;
            }
        }

        /// <summary>
        /// 連絡先(仮称)
        /// </summary>
        public string CallCompany
        {
            // Stored under KEY_SYS_CONTACT_COMPANY as plain text.
            get
            {
                return m_CallCompany;
            }
            set
            {
                m_CallCompany = value;
            }
        }

        /// <summary>
        /// (仮称)
        /// </summary>
        public int iLastNoInterphone
        {
            // Written as decimal text with int.ToString under KEY_SYS_LAST_NO_INTERPHONE and
            // parsed back with TryParseInt32. AllClear sets it to 0, so after a load from a file
            // without this key it is 0.
            get
            {
                return m_iLastNoInterphone;
            }
            set
            {
                m_iLastNoInterphone = value;
            }
        }

        /// <summary>
        /// iLastNo(録画対応玄関カメラ親機=RE-4AC)
        /// </summary>
        public int iLastNoCameraDoorphone
        {
            // Saved and loaded under KEY_SYS_LAST_NO_CAMERA_DOORPHONE in the same decimal form; 0
            // after AllClear.
            get
            {
                return m_iLastNoCameraDoorphone;
            }
            set
            {
                m_iLastNoCameraDoorphone = value;
            }
        }

        /// <summary>
        /// 玄関親機の最終機器No.
        /// </summary>
        public int iLastNoDoorphone
        {
            // Saved and loaded under KEY_SYS_LAST_NO_DOORPHONE in the same decimal form; 0 after
            // AllClear.
            get
            {
                return m_iLastNoDoorphone;
            }
            set
            {
                m_iLastNoDoorphone = value;
            }
        }

        /// <summary>
        /// 末端機器(住戸子機)の最終機器No.
        /// </summary>
        public int iLastNoHandset
        {
            // Saved and loaded under KEY_SYS_LAST_NO_HANDSET in the same decimal form; 0 after
            // AllClear.
            get
            {
                return m_iLastNoHandset;
            }
            set
            {
                m_iLastNoHandset = value;
            }
        }

        /// <summary>
        /// 末端機器(管理用アダプター)の最終機器No.
        /// </summary>
        public int iLastNoAdapter
        {
            // Saved and loaded under KEY_SYS_LAST_NO_ADAPTER in the same decimal form; 0 after
            // AllClear.
            get
            {
                return m_iLastNoAdapter;
            }
            set
            {
                m_iLastNoAdapter = value;
            }
        }

        /// <summary>
        /// 末端機器(管理用アダプター)端子の最終機器No.
        /// </summary>
        public int iLastNoAdapterTerm
        {
            // Saved and loaded under KEY_SYS_LAST_NO_ADAPTER_TERM in the same decimal form; 0
            // after AllClear.
            get
            {
                return m_iLastNoAdapterTerm;
            }
            set
            {
                m_iLastNoAdapterTerm = value;
            }
        }

        /// <summary>
        /// PCアプリケーションの最終機器No.
        /// </summary>
        public int iLastNoPcApplication
        {
            // AllClear resets this counter to 0 along with the others.
            get
            {
                return m_iLastNoPcApplication;
            }
            set
            {
                m_iLastNoPcApplication = value;
            }
        }


        /// <summary>
        /// KeepDataIndex
        /// </summary>
        public string KeepDataVersion
        {
            // Kept as text and never parsed; stored under KEY_SYS_KEEP_DATA_VERSION.
            get
            {
                return m_KeepDataVersion;
            }
            set
            {
                m_KeepDataVersion = value;
            }
        }

        /// <summary>
        /// アプリケーションごとの解錠設定
        /// </summary>
        public bool AutoUnlockSet
        {
            // A new instance starts with true from the field initializer, but AllClear sets false.
            // After LoadFromFile it is therefore true only if the file's KEY_SYS_AUTO_UNLOCK_SET
            // value parses as true.
            get
            {
                return m_AutoUnlockSet;
            }
            set
            {
                m_AutoUnlockSet = value;
            }
        }

        /// <summary>
        /// 拡張モードの有無(常に拡張モード)
        /// </summary>
        public bool SystemExtendMode
        {
            // AllClear sets this to true, and LoadFromFile also sets true whatever the file holds,
            // so it changes only when code assigns it after loading.
            get
            {
                return m_SystemExtendMode;
            }
            set
            {
                m_SystemExtendMode = value;
            }
        }

        /// <summary>
        /// 旧SSセットの存在確認
        /// </summary>
        public bool IxStationExist
        {
            // False by default and after AllClear; loaded with TryParseBoolean and saved through
            // bool.ToString as "True" or "False".
            get
            {
                return m_IxStationExist;
            }
            set
            {
                m_IxStationExist = value;
            }
        }

        /// <summary>
        /// 新SSセット(IX-DVM-DA/IX-SS-DA)の存在確認
        /// </summary>
        public bool NewIxStationExist
        {
            // Same handling as IxStationExist, under KEY_SYS_NEW_IX_STATION_EXIST.
            get
            {
                return m_NewIxStationExist;
            }
            set
            {
                m_NewIxStationExist = value;
            }
        }


        /// <summary>
        /// システム名(仮称)
        /// </summary>
        private string m_SystemName = string.Empty;

        /// <summary>
        /// 伝送方式(仮称)
        /// </summary>
        private string m_Transmission = string.Empty;

        /// <summary>
        /// 施工会社名(仮称)
        /// </summary>
        private string m_ConstCompany = string.Empty;

        /// <summary>
        /// 設定データ作成会社名(仮称)
        /// </summary>
        private string m_CreateCompany = string.Empty;

        /// <summary>
        /// 連絡先(仮称)
        /// </summary>
        private string m_CallCompany = string.Empty;

        /// <summary>
        /// 旧機器番号(インターホン親機)
        /// </summary>
        private int m_iLastNoInterphone;

        /// <summary>
        /// 旧機器番号(録画対応玄関カメラ親機=RE-4AC)
        /// </summary>
        private int m_iLastNoCameraDoorphone;

        /// <summary>
        /// 旧機器番号(玄関親機)
        /// </summary>
        private int m_iLastNoDoorphone;

        /// <summary>
        /// 旧機器番号(住戸子機)
        /// </summary>
        private int m_iLastNoHandset;

        /// <summary>
        /// 旧機器番号(末端アダプター)
        /// </summary>
        private int m_iLastNoAdapter;

        /// <summary>
        /// 旧機器番号(末端アダプター端子)
        /// </summary>
        private int m_iLastNoAdapterTerm;

        /// <summary>
        /// 旧機器番号(PCアプリケーション)
        /// </summary>
        private int m_iLastNoPcApplication;

        /// <summary>
        /// KeepDataIndex
        /// </summary>
        private string m_KeepDataVersion = string.Empty;

        /// <summary>
        /// アプリケーションごとの解錠設定
        /// </summary>
        private bool m_AutoUnlockSet = true;

        /// <summary>
        /// 拡張モードの有無
        /// </summary>
        private bool m_SystemExtendMode = true;

        /// <summary>
        /// 旧SSセットの存在確認
        /// </summary>
        private bool m_IxStationExist = false;

        /// <summary>
        /// 新SSセット(IX-DVM-DA/IX-SS-DA)の存在確認
        /// </summary>
        private bool m_NewIxStationExist = false;


        // データクリア
        /// <summary>
        /// データクリア
        /// </summary>
        public void AllClear()
        {
            // Resets the properties so that a load leaves no value behind from an earlier load for
            // keys the new file lacks. DataVersion is not touched here and keeps its previous
            // value, -1 on a new instance.
            this.SystemName = string.Empty;
            this.Transmission = string.Empty;
            this.ConstCampany = string.Empty;
            this.CreateCompany = string.Empty;
            this.CallCompany = string.Empty;
            this.iLastNoInterphone = 0;
            this.iLastNoCameraDoorphone = 0;
            this.iLastNoDoorphone = 0;
            this.iLastNoHandset = 0;
            this.iLastNoAdapter = 0;
            this.iLastNoAdapterTerm = 0;
            this.iLastNoPcApplication = 0;
            this.KeepDataVersion = string.Empty;
            // Cleared to false, unlike the field initializer's true, so a freshly constructed
            // object and a cleared one differ here.
            this.AutoUnlockSet = false;
            // Kept true, in line with LoadFromFile forcing true for KEY_SYS_SYSTEM_EXTEND_MODE.
            this.SystemExtendMode = true;
            this.IxStationExist = false;
            this.NewIxStationExist = false;

            // The entries are reused, so only their versions are blanked; the list keeps its
            // length, its order and its key names.
            foreach (var useTemplateFileVersion in UseTemplateFileVersionList)
            {
                useTemplateFileVersion.TemplateVersion = string.Empty;
            }
        }


        /// <summary>
        /// Joins the parts by plain concatenation, for example "D:\Data" gives
        /// "D:\Data\CommonData\SystemSetting.XML". The directory is not checked for existence.
        /// </summary>
        public static string DefaultFilePath(string dataDirPath)
        {
            return dataDirPath + @"\CommonData\SystemSetting.XML";
        }

        /// <summary>
        /// ファイル読込み
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool LoadFromFile(string filePath)
        {
            // A missing file is logged and reported as false before AllClear runs, so the object
            // keeps its current values after a failed load.
            if (!File.Exists(filePath))
            {
                AppCommon.Logger.Error("FileNotFound=[" + filePath + "]");
                return false;
            }

            // From here on, every key not found in the file keeps the value AllClear gave it.
            AllClear();
            string strKey = string.Empty;
            string strValue = string.Empty;
            // Read with the same encoding SaveToFile writes with, so non-ASCII text in names and
            // company fields reads back as written.
            using (StreamReader reader = new StreamReader(filePath, SSCommon.g_FileFormatEncoding))
            using (XmlTextReader xmlTextReader = new XmlTextReader(reader))
            {
                // With no resolver set, the reader does not fetch external resources that the file
                // refers to, such as a DTD.
                xmlTextReader.XmlResolver = null;
                while (xmlTextReader.Read())
                {
                    // Skips whitespace, comments and processing instructions, so the newlines
                    // SaveToFile places between elements are passed over before the name test.
                    xmlTextReader.MoveToContent();
                    // Only SYSTEM start elements that have attributes are handled; the Sys root
                    // and end tags fall through. Nesting is not checked, so a SYSTEM element at
                    // any depth counts.
                    if (xmlTextReader.LocalName == "SYSTEM" &&
                        xmlTextReader.NodeType == XmlNodeType.Element &&
                        xmlTextReader.HasAttributes)
                    {
                        // Attributes are visited by index and matched by exact, case-sensitive
                        // name, so their order does not matter and any other attribute is ignored.
                        for (int i = 0; i < xmlTextReader.AttributeCount; i++)
                        {
                            xmlTextReader.MoveToAttribute(i);
                            if (xmlTextReader.Name == "KEYNAME")
                            {
                                strKey = xmlTextReader.Value;
                            }
                            else if (xmlTextReader.Name == "VALUE")
                            {
                                strValue = xmlTextReader.Value;
                            }
                        }

                        // Nothing is assigned while no non-empty key has been read.
                        if (!string.IsNullOrEmpty(strKey))
                        {
                            // The key must match a constant exactly. When the same key appears
                            // more than once, the later element overwrites the earlier value.
                            switch (strKey)
                            {
                                case KEY_SYS_SYSTEM_NAME:
                                    SystemName = strValue;
                                    break;
                                case KEY_SYS_TRANS_METHOD:
                                    Transmission = strValue;
                                    break;
                                case KEY_SYS_CONSTRUCTION_COMPANY:
                                    ConstCampany = strValue;
                                    break;
                                case KEY_SYS_SETTING_DATA_CREATE_COMPANY:
                                    CreateCompany = strValue;
                                    break;
                                case KEY_SYS_CONTACT_COMPANY:
                                    CallCompany = strValue;
                                    break;
                                case KEY_SYS_LAST_NO_INTERPHONE:
                                    // The text is converted with TryParseInt32; SaveToFile
                                    // produces it with int.ToString, for example 12 is stored as
                                    // "12".
                                    iLastNoInterphone = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_CAMERA_DOORPHONE:
                                    iLastNoCameraDoorphone = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_DOORPHONE:
                                    iLastNoDoorphone = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_HANDSET:
                                    iLastNoHandset = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_ADAPTER:
                                    iLastNoAdapter = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_ADAPTER_TERM:
                                    iLastNoAdapterTerm = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_LAST_NO_PC_APPLICATION:
                                    MainDataList.SystemData.iLastNoPcApplication = strValue.TryParseInt32();
                                    break;
                                case KEY_SYS_KEEP_DATA_VERSION:
                                    KeepDataVersion = strValue;
                                    break;

                                // Keys outside the fixed set are tried as template version keys
                                // first. A match stores the raw text as that entry's
                                // TemplateVersion and leaves the outer switch.
                                default:
                                    // Any and First use the same KeyName test on a list that is
                                    // not changed in between, so First finds the entry Any found.
                                    if (UseTemplateFileVersionList.Any(x => x.KeyName == strKey))
                                    {
                                        UseTemplateFileVersionList.First(x => x.KeyName == strKey).TemplateVersion
                                            = strValue;
                                        break;
                                    }

                                    // Only keys that are not in the template list reach this inner
                                    // switch, so a template entry whose KeyName equals one of
                                    // these constants would take the value instead.
                                    switch (strKey)
                                    {
                                        case KEY_SYS_DATA_VERSION:
                                            // The only assignment of DataVersion, so it stays at
                                            // its previous value, -1 on a new instance, unless a
                                            // loaded file holds this key.
                                            DataVersion = strValue.TryParseInt32();
                                            break;
                                        case KEY_SYS_AUTO_UNLOCK_SET:
                                            // SaveToFile writes this value with bool.ToString, so
                                            // the file holds "True" or "False".
                                            AutoUnlockSet = strValue.TryParseBoolean();
                                            break;
                                        case KEY_SYS_SYSTEM_EXTEND_MODE:
                                            // The stored VALUE is ignored and the mode is set to
                                            // true.
                                            SystemExtendMode = true;
                                            break;
                                        case KEY_SYS_IX_STATION_EXIST:
                                            IxStationExist = strValue.TryParseBoolean();
                                            break;
                                        case KEY_SYS_NEW_IX_STATION_EXIST:
                                            NewIxStationExist = strValue.TryParseBoolean();
                                            break;
                                        default:
                                            // Unrecognised keys are only logged; the load goes on
                                            // and still returns true.
                                            AppCommon.Logger.Error("strKey = [" + strKey + "] Nothing");
                                            break;
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            // True means the file existed and was read to the end, not that any key was found.
            // Malformed XML makes the reader throw an XmlException instead of returning false.
            return true;
        }

        // 書込み
        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToFile(string filePath)
        {
            // Same encoding that LoadFromFile reads with. Indent is not set, so the line layout
            // comes only from the explicit newline whitespace written between elements.
            var settings = new XmlWriterSettings
            {
                Encoding = SSCommon.g_FileFormatEncoding
            };

            // Passing false for append overwrites an existing file. Disposing the XmlWriter and
            // then the StreamWriter flushes and closes the document.
            using (StreamWriter writer = new StreamWriter(filePath, false, SSCommon.g_FileFormatEncoding))
            using (XmlWriter xw = XmlWriter.Create(writer, settings))
            {
                // Writes the XML declaration before the Sys root element.
                xw.WriteStartDocument();

                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("Sys");
                //█================================

                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                // Each setting becomes an empty SYSTEM element whose KEYNAME and VALUE attributes
                // are exactly what LoadFromFile looks for. The element name, attribute names and
                // key constants here must stay in step with the reader.
                xw.WriteAttributeString("KEYNAME", KEY_SYS_SYSTEM_NAME);
                xw.WriteAttributeString("VALUE", SystemName);
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_TRANS_METHOD);
                xw.WriteAttributeString("VALUE", Transmission);
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_CONSTRUCTION_COMPANY);
                xw.WriteAttributeString("VALUE", ConstCampany);
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_SETTING_DATA_CREATE_COMPANY);
                xw.WriteAttributeString("VALUE", CreateCompany);
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_CONTACT_COMPANY);
                xw.WriteAttributeString("VALUE", CallCompany);
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_INTERPHONE);
                // Counters are written with int.ToString, for example 7 becomes "7", which
                // LoadFromFile parses with TryParseInt32.
                xw.WriteAttributeString("VALUE", this.iLastNoInterphone.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_CAMERA_DOORPHONE);
                xw.WriteAttributeString("VALUE", this.iLastNoCameraDoorphone.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_DOORPHONE);
                xw.WriteAttributeString("VALUE", this.iLastNoDoorphone.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_HANDSET);
                xw.WriteAttributeString("VALUE", this.iLastNoHandset.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_ADAPTER);
                xw.WriteAttributeString("VALUE", this.iLastNoAdapter.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_ADAPTER_TERM);
                xw.WriteAttributeString("VALUE", this.iLastNoAdapterTerm.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_LAST_NO_PC_APPLICATION);
                xw.WriteAttributeString("VALUE", MainDataList.SystemData.iLastNoPcApplication.TryParseString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_KEEP_DATA_VERSION);
                // Written as stored, with no formatting.
                xw.WriteAttributeString("VALUE", KeepDataVersion);
                xw.WriteEndElement();

                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                foreach (var useTemplateFileVersion in UseTemplateFileVersionList)
                {
                    xw.WriteStartElement("SYSTEM");
                    // Every entry is written, including those with an empty TemplateVersion, so
                    // the file holds one element per device kind in list order.
                    xw.WriteAttributeString("KEYNAME", useTemplateFileVersion.KeyName);
                    xw.WriteAttributeString("VALUE", useTemplateFileVersion.TemplateVersion);
                    xw.WriteEndElement();
                    //█================================
                    xw.WriteWhitespace(settings.NewLineChars);
                    //█================================
                }

                // No newline is written before this element because the loop already wrote one
                // after its last entry.
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_DATA_VERSION);
                // Written even when no file has been loaded, in which case the file holds "-1".
                xw.WriteAttributeString("VALUE", DataVersion.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_AUTO_UNLOCK_SET);
                // bool.ToString gives "True" or "False".
                xw.WriteAttributeString("VALUE", AutoUnlockSet.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_SYSTEM_EXTEND_MODE);
                // Written for completeness, although LoadFromFile ignores the value it reads for
                // this key.
                xw.WriteAttributeString("VALUE", SystemExtendMode.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_IX_STATION_EXIST);
                xw.WriteAttributeString("VALUE", IxStationExist.ToString());
                xw.WriteEndElement();
                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteStartElement("SYSTEM");
                xw.WriteAttributeString("KEYNAME", KEY_SYS_NEW_IX_STATION_EXIST);
                xw.WriteAttributeString("VALUE", NewIxStationExist.ToString());
                // The last setting; the Sys root is closed after one more newline.
                xw.WriteEndElement();

                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteEndElement();

                //█================================
                xw.WriteWhitespace(settings.NewLineChars);
                //█================================
                xw.WriteEndDocument();
            }
        }


        // 定数
        /// <summary>
        /// システム名(仮称)
        /// </summary>
        public const string KEY_SYS_SYSTEM_NAME = "SYSTEM_NAME";

        /// <summary>
        /// 伝送方式(仮称)
        /// </summary>
        public const string KEY_SYS_TRANS_METHOD = "TRANS_METHOD";

        /// <summary>
        /// 施工会社名(仮称)
        /// </summary>
        public const string KEY_SYS_CONSTRUCTION_COMPANY = "CONSTRUCTION_COMPANY";

        /// <summary>
        /// 設定データ作成会社名(仮称)
        /// </summary>
        public const string KEY_SYS_SETTING_DATA_CREATE_COMPANY = "SETTING_DATA_CREATE_COMPANY";

        /// <summary>
        /// 連絡先(仮称)
        /// </summary>
        public const string KEY_SYS_CONTACT_COMPANY = "CONTACT_COMPANY";

        /// <summary>
        /// 旧機器番号(インターホン親機)
        /// </summary>
        public const string KEY_SYS_LAST_NO_INTERPHONE = "LAST_NO_INTERPHONE";

        /// <summary>
        /// iLastNo(録画対応玄関カメラ親機=RE-4AC)
        /// </summary>
        public const string KEY_SYS_LAST_NO_CAMERA_DOORPHONE = "LAST_NO_CAMERA_DOORPHONE";

        /// <summary>
        /// 旧機器番号(玄関親機)
        /// </summary>
        public const string KEY_SYS_LAST_NO_DOORPHONE = "LAST_NO_DOORPHONE";

        /// <summary>
        /// 旧機器番号(住戸子機)
        /// </summary>
        public const string KEY_SYS_LAST_NO_HANDSET = "LAST_NO_HANDSET";

        /// <summary>
        /// 旧機器番号(管理用アダプター)
        /// </summary>
        public const string KEY_SYS_LAST_NO_ADAPTER = "LAST_NO_ADAPTER";

        /// <summary>
        /// 旧機器番号(管理用アダプター端子)
        /// </summary>
        public const string KEY_SYS_LAST_NO_ADAPTER_TERM = "LAST_NO_ADAPTER_TERM";

        /// <summary>
        /// 旧機器番号(PCアプリケーション)
        /// </summary>
        public const string KEY_SYS_LAST_NO_PC_APPLICATION = "LAST_NO_PC_APPLICATION";

        /// <summary>
        /// KeepDataIndex
        /// </summary>
        public const string KEY_SYS_KEEP_DATA_VERSION = "KEEP_DATA_VERSION";

        /// <summary>
        /// 機器マスタ情報のデータバージョン
        /// </summary>
        public const string KEY_SYS_DATA_VERSION = "DATA_VERSION";

        /// <summary>
        /// アプリケーションごとの解錠設定
        /// </summary>
        public const string KEY_SYS_AUTO_UNLOCK_SET = "AUTO_UNLOCK_SET";

        /// <summary>
        /// 廃止 拡張モードの有無
        /// </summary>
        public const string KEY_SYS_SYSTEM_EXTEND_MODE = "SYSTEM_EXTEND_MODE";

        /// <summary>
        /// 旧SSセットの存在確認
        /// </summary>
        public const string KEY_SYS_IX_STATION_EXIST = "IX_STATION_EXIST";

        /// <summary>
        /// 新SSセット(IX-DVM-DA/IX-SS-DA)の存在確認
        /// </summary>
        public const string KEY_SYS_NEW_IX_STATION_EXIST = "NEW_IX_STATION_EXIST";
    }
}

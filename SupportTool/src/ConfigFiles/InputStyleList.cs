using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SupportTool.Commons;
using DravoDex.Net.Application;

namespace SupportTool.ConfigFiles
{
    /*******************************************************/
    /// <summary>Input item information class in DEVICE information
    /// <para>This class treats input item information of TAB screen. </para>
    /// <para> </para></summary>
    /// <history> Created on ----- Apr.30,2004 </history>
    /*******************************************************/
    public class InputStyleList
    {
        #region constructor
        // <summary>Constructor</summary>
        public InputStyleList()
        {
            // Dictionary has Regular expressions of every item.
            DataTypeList = new Dictionary<string, string>();
            // Each key is a DataType name and each value the pattern for that type; Add throws on
            // a duplicate key, so every name here must be unique.
            DataTypeList.Add("LettersAndKana", @"^[0-9A-Za-zｦ-ﾟ " + "\"" + @"+!$%&()./:;?@_-]+$");
            DataTypeList.Add("LettersAndNumbers", @"^[0-9A-Za-z]+$");
            // Ranges such as " -&" and "(-/" cover runs of ASCII symbols rather than single
            // characters.
            DataTypeList.Add("LettersAndSymbols", @"^[a-zA-Z0-9 -&(-/:-@\[\]-`{-~]+$");
            // An empty pattern here marks a type that these entries give no character rule.
            DataTypeList.Add("StringText", "");
            DataTypeList.Add("StringTextFile","");
            DataTypeList.Add("StringTextAll","");
            DataTypeList.Add("StringTextThing","");
            // Unlike the other patterns this one is not anchored and lists the characters ':', '/'
            // and '"', so a match finds one of them anywhere in the text.
            DataTypeList.Add("Dir", @"[:\/\""]");
            DataTypeList.Add("NodeNo", @"^[0-9]+$");
            DataTypeList.Add("Numeric", @"^[0-9]+$");
            DataTypeList.Add("Bit", @"^[0-1]+$");
            DataTypeList.Add("BinaryNumber", @"^[0-1]+$");
            DataTypeList.Add("UInt", @"^[0-9]+$");
            // This pattern accepts '-' at any position and any number of times, so it checks
            // characters only, not the form of a number.
            DataTypeList.Add("Int", @"^[0-9\-]+$");
            // Only digits and dots are checked; octet count and range are not, so "999.1" matches.
            DataTypeList.Add("IPv4", @"^[0-9.]+$");
            DataTypeList.Add("IPv6", @"^[0-9A-Fa-f:]+$");
            DataTypeList.Add("IPv6Server", @"^[0-9A-Fa-f.:]+$");
            DataTypeList.Add("IPv6Multi", @"^[0-9A-Fa-f:]+$");
            DataTypeList.Add("HostIPv4", @"^[0-9A-Za-z.-]+$");
            DataTypeList.Add("HostSymIPv4", @"^[0-9A-Za-z""!#\$%&\*\.\/\?\^_`\{\|\}~\+\-=]+$");
            DataTypeList.Add("HostIPv6Server", @"^[0-9A-Za-z.:-]+$");
            DataTypeList.Add("HostIPv6Client", @"^[0-9A-Za-z.:-]+$");
            // The single quote is left out of this set on purpose, as the note says.
            DataTypeList.Add("HostSymIPv6Server", @"^[0-9A-Za-z:""!#\$%&\*\.\/\?\^_`\{\|\}~\+\-=]+$");  // Can't use "'", problem for company office create System.
            DataTypeList.Add("Host", @"^[0-9A-Za-z.-]+$");
            DataTypeList.Add("HEXA", @"^[0-9A-Fx]+$");
            DataTypeList.Add("Decimal", @"^[0-9.]+$");
            DataTypeList.Add("Letters1", @"^[a-zA-Z0-9""!#$%&()*,./:;?@\[\]^_`{|}~+<=>-]+$");
            DataTypeList.Add("SmtpServerIX", @"^[a-zA-Z0-9""!$%&*./?^_`{|}~+=-]+$");  // Can't use "#","(",")",",",":",";","?","@","[","]","\" for company office create System.
            DataTypeList.Add("Letters", @"^[A-Za-z]+$");
            DataTypeList.Add("LettersAndSymbols2", @"^[a-zA-Z0-9""!# $%&()*,./:;?@\[\]^_`{|}~+<=>-]+$");
            DataTypeList.Add("SmtpServer", @"^[0-9A-Za-z:""!#\$%&\*\.\/\?\^_`\{\|\}~\+\-=]+$");
            DataTypeList.Add("UserAgent", @"^[a-zA-Z0-9(\x20)""!#$%&()*,./:;?@\[\]^_`{|}~+<=>-]+$");  // Can use space, for company office create System.
            DataTypeList.Add("SipNwCameraIDPass", @"^[a-zA-Z0-9(\x20)""!#$%&()*,./:;?@\[\]^_`{|}~+<=>\-\'\\]+$");
            // Lookaheads require at least one digit, one lower-case and one upper-case letter, and
            // the last one rejects any other character; length is not limited here.
            DataTypeList.Add("AwsPass", @"^(?=.*[0-9])(?=.*[a-z])(?=.*[A-Z])(?!.*[^0-9a-zA-Z]).*$");
            // The mailbox part is either a quoted string or letters and symbols that never has two
            // dots in a row; the domain is either a bracketed IPv4 literal or dotted labels.
            DataTypeList.Add("Mail", @"^(?(" + "\")(\"" + @".+?(?<!\\)" + "\"" + @"@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$");
            // Empty pattern: checking for these two types is not done with a regular expression
            // from this table.
            DataTypeList.Add("ControlCharNotAllow", string.Empty);
            DataTypeList.Add("ControlCharPartiallyNotAllow", string.Empty);
            DataTypeList.Add("APNIDPass", @"^[a-zA-Z0-9!# $%&()*,./:;?@\[\]^_`{|}~+<=>\-\'\\]+$");  // Can use space, "\" (\u0027),for company office create System .
            DataTypeList.Add("SyslogHostIPv4", @"^[0-9A-Za-z!#\$%&\*\.\/\?\^_`\{\|\}~\+\-=]+$");
            DataTypeList.Add("SyslogHostIPv6", @"^[0-9A-Za-z:!#\$%&\*\.\/\?\^_`\{\|\}~\+\-=]+$");
            DataTypeList.Add("CountryName", @"^[A-Za-z]+$");
            DataTypeList.Add("PhoneNumberAndSymbols", @"^[0-9+]+$");
        }
        #endregion constructor

        #region field
        private bool m_Required = false;           // Input Required.
        /// <summary>
        /// -1 in these four limits means no value has been set for that limit.
        /// </summary>
        private int m_MaxInput = -1;                 // Maximum input value 
        private int m_MinInput = -1;                 // Minimum input value     
        private int m_MaxLength = -1;                // Maximum input character number 
        private int m_MinLength = -1;                // Minimum input character number   
        private string m_DataType = string.Empty;          // Data type
        private int m_CopyKind = 0;                  // Copied setting       
        private string m_ItemFlag = "-1";            // Flag of item classification    
        private bool m_Consistency = false;        // Consistency check        
        private bool m_Duplicate = false;          // Duplicate check        

        /// <summary>Maximum value for the input value</summary>
        public int MaxInput
        {
            get
            {
                return m_MaxInput;
            }
            set
            {
                m_MaxInput = value;
            }
        }

        /// <summary>Minimum value for the input value</summary>
        public int MinInput
        {
            get
            {
                return m_MinInput;
            }
            set
            {
                m_MinInput = value;
            }
        }

        /// <summary>Maximum length of input</summary>
        public int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
            set
            {
                m_MaxLength = value;
            }
        }

        /// <summary>Minimum length of input</summary>
        public int MinLength
        {
            get
            {
                return m_MinLength;
            }
            set
            {
                m_MinLength = value;
            }
        }

        /// <summary>Type of inputing data </summary>
        public string DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                m_DataType = value;
            }
        }

        /// <summary>Is Input Required? </summary>
        public bool InputRequired
        {
            get
            {
                return m_Required;
            }
            set
            {
                m_Required = value;
            }
        }

        /// <summary>Is the data type phonetic (Kana)?</summary>
        public bool IsPhonetic
        {
            get
            {
                // True for any DataType ending in "kana" in any case, e.g. "LettersAndKana";
                // DataType must not be null or this throws.
                return DataType.ToUpper().EndsWith("KANA");
            }
        }

        /// <summary>Is setting item copied?</summary>
        public int CopyKind
        {
            get
            {
                return m_CopyKind;
            }
            set
            {
                m_CopyKind = value;
            }
        }

        /// <summary>Type of the setting item</summary>
        public string ItemFlag
        {
            get
            {
                return m_ItemFlag;
            }
            set
            {
                m_ItemFlag = value;
            }
        }

        // Is consistency checked?
        public bool Consistency
        {
            get
            {
                return m_Consistency;
            }
            set
            {
                m_Consistency = value;
            }
        }

        // Is duplication checked?
        public bool Duplicate
        {
            get
            {
                return m_Duplicate;
            }
            set
            {
                m_Duplicate = value;
            }
        }

        /// <summary>ComboBox list</summary>
        public string ComboItem
        {
            get;set;
        }

        /// <summary>Is set as password?</summary>
        public bool IsPassword
        {
            get;set;
        }

        /// <summary>Is set as personal Information?</summary>
        public bool IsPersonalInfo
        {
            get;set;
        }

        /// <summary>Dictionary has Regular expressions of every item.</summary>
        public Dictionary<string, string> DataTypeList
        {
            // The constructor replaces this initial dictionary with the filled one.
            get; set;
        } = new Dictionary<string, string>();
        #endregion field
    }
}

/*
 * Carries one device type entry as plain string data: key, type and firmware names, initial name
 * and kana values, a setting value, an item flag, a category and a display number. Every property
 * is either a direct pass-through to its backing field or an auto-property, so the class does no
 * validation or parsing. All values start as empty strings except the item flag.
 */
using System;
using System.Collections.Generic;

namespace SupportTool.ConfigFiles
{
    /*******************************************************/
    /// <summary>Device Type information
    /// <para>Information of device list.</para>
    /// <para> </para></summary>
    /// <history> Created on ----- Apr.30,2004 
    ///           Updated on Dec.20,2004 
    /// </history>
    /*******************************************************/
    public class DeviceTypeData
    {
        private string m_KeyName = string.Empty;         // KeyName of Device Type
        private string m_TypeName = string.Empty;        // Type of Device
        private string m_InitialName = string.Empty;     // Initial value of Name  
        private string m_InitialNameKana = string.Empty; // Initial value of Kana  
        private string m_SettiingData = string.Empty;    // Setting value
        /// <summary>
        /// ITEM_PARENT and ITEM_CHILD are the two flag values the class defines for ItemFlag, held
        /// as the strings "1" and "0"; the ItemFlag setter does not limit the field to them.
        /// </summary>
        public const string ITEM_PARENT = "1";
        public const string ITEM_CHILD = "0";
        /// <summary>
        /// A new entry counts as a child item until ItemFlag is set, because the field starts at
        /// ITEM_CHILD.
        /// </summary>
        private string m_ItemFlag = ITEM_CHILD;          // Type of setting item
        private string m_Category = string.Empty;
        /// <summary>
        /// The display number is stored as text, not as a number, so as strings "10" compares
        /// before "9".
        /// </summary>
        private string m_DisplayNo = string.Empty;

        /// <summary>
        /// Backing field for FirmWareName, which its summary describes as a firmware type code; it
        /// is read and written only through that property.
        /// </summary>
        private string m_FirmWareName = string.Empty;
        /// <summary>
        /// This is an auto-property with no m_ backing field, unlike the others, and it also starts
        /// empty.
        /// </summary>
        public string TypeNameIndividual { get; set; } = string.Empty;

        #region field
        /// <summary>KeyName in Device List</summary>
        public string KeyName
        {
            get
            {
                return m_KeyName;
            }
            set
            {
                m_KeyName = value;
            }
        }

        /// <summary>Type of Device</summary>
        public string TypeName
        {
            get
            {
                return m_TypeName;
            }
            set
            {
                m_TypeName = value;
            }
        }

        /// <summary>Type code of Firmware</summary>
        public string FirmWareName
        {
            get
            {
                return m_FirmWareName;
            }
            set
            {
                m_FirmWareName = value;
            }
        } 

        /// <summary>Initial value for Name</summary>
        public string InitialName
        {
            get
            {
                return m_InitialName;
            }
            set
            {
                m_InitialName = value;
            }
        }

        /// <summary>Initial value for Kana</summary>
        public string InitialNameKana
        {
            get
            {
                return m_InitialNameKana;
            }
            set
            {
                m_InitialNameKana = value;
            }
        }

        /// <summary>Setting value</summary>
        public string SettingData
        {
            get
            {
                return m_SettiingData;
            }
            set
            {
                m_SettiingData = value;
            }
        }

        /// <summary>Type of setting item</summary>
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

        /// <summary>Category</summary>
        public string Category
        {
            get
            {
                return m_Category;
            }
            set
            {
                m_Category = value;
            }
        }

        /// <summary>Display number</summary>
        public string DisplayNo
        {
            get
            {
                return m_DisplayNo;
            }
            set
            {
                m_DisplayNo = value;
            }
        }
        #endregion field
    }
}

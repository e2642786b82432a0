namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    /// <summary>
    /// Field types for a schema read from a spreadsheet. The numbers are fixed values, so append
    /// new members rather than renumber.
    /// </summary>
    public enum EFieldType
    {
        /// <summary>未設定</summary>
        UNSET = 0,
        /// <summary>user type</summary>
        USER = 1,
        /// <summary>1 byte signed</summary>
        INT1 = 2,
        /// <summary>2 byte signed</summary>
        INT2 = 3,
        /// <summary>4 byte signed</summary>
        INT4 = 4,
        /// <summary>8 byte signed</summary>
        INT8 = 5,
        /// <summary>1 byte unsigned</summary>
        UINT1 = 6,
        /// <summary>2 byte unsigned</summary>
        UINT2 = 7,
        /// <summary>4 byte unsigned</summary>
        UINT4 = 8,
        /// <summary>8 byte unsigned</summary>
        UINT8 = 9,
        /// <summary>boolean</summary>
        BOOL = 10,
        /// <summary>auto-increment</summary>
        SERIAL = 11,
        /// <summary>float</summary>
        SINGLE = 12,
        /// <summary>double</summary>
        DOUBLE = 13,
        /// <summary>fixed length char-array</summary>
        CHAR = 14,
        /// <summary>variable length char-array</summary>
        VARCHAR = 15,
        /// <summary>fixed length multi char-array</summary>
        JCHAR = 16,
        /// <summary>variable length multi char-array</summary>
        JVARCHAR = 17,
        /// <summary>fixed length 2 byte char-array</summary>
        NCHAR = 18,
        /// <summary>variable length 2 byte char-array</summary>
        NVARCHAR = 19,
        /// <summary>text</summary>
        TEXT = 20,
        /// <summary>datetime</summary>
        DATETIME = 21,
        /// <summary>date</summary>
        DATE = 22,
        /// <summary>time</summary>
        TIME = 23,
        /// <summary>mysql blob</summary>
        BLOB = 24,
    }
}

using System.Data.Common;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// DbDataReader utility class.
    /// </summary>
    public static class NorveviaDbReaderUtil
    {
        /// <summary>
        /// Get the data from the DbDataReader cursor position...
        /// </summary>
        /// <param name="reader">The result of a query.</param>
        /// <param name="ordinal">The zero-based position of the column.</param>
        /// <param name="nullValue">Value if current location is null.</param>
        /// <returns>Specifies a 16-bit signed integer value.</returns>
        public static int GetInt16(DbDataReader reader, int ordinal, int nullValue)
        {
            // The result is widened to int. A null value returns nullValue, which may be outside
            // the Int16 range.
            if (!reader.IsDBNull(ordinal))
            {
                return reader.GetInt16(ordinal);
            }
            else
            {
                return nullValue;
            }
        }

        /// <summary>
        /// Get the data from the DbDataReader cursor position...
        /// </summary>
        /// <param name="reader">The result of a query.</param>
        /// <param name="ordinal">The zero-based position of the column.</param>
        /// <param name="nullValue">Value if current location is null.</param>
        /// <returns>Specifies a string value.</returns>
        public static string GetString(DbDataReader reader, int ordinal, string nullValue)
        {
            // Null is mapped to the caller's value, so a column that may be null should not be
            // read with GetString alone.
            if (!reader.IsDBNull(ordinal))
            {
                return reader.GetString(ordinal);
            }
            else
            {
                return nullValue;
            }
        }
    }
}

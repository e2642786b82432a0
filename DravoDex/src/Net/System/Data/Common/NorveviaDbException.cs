using System;
using System.Data.Common;
using System.Runtime.Serialization;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// DB Exception.
    /// </summary>
    public class NorveviaDbException : DbException
    {
        /// <summary>
        /// SQL.
        /// </summary>
        public string Sql { get; private set; }

        /// <summary>
        /// DB Exception...
        /// </summary>
        public NorveviaDbException() : base() { }

        /// <summary>
        /// DB Exception.
        /// </summary>
        /// <param name="message"></param>
        public NorveviaDbException(string message) : base(message) { }

        /// <summary>
        /// DB Exception.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public NorveviaDbException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// DB Exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public NorveviaDbException(string message, Exception innerException, string sql = null) : base(message, innerException)
        {
            // SQL
            Sql = sql;
        }

        /// <summary>
        /// DB Exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorCode"></param>
        public NorveviaDbException(string message, int errorCode, string sql = null) : base(message, errorCode)
        {
            // SQL
            Sql = sql;
        }
    }
}

/*
 * CmdException is the base exception for command encoding, carrying a message and an optional
 * inner exception; CmdEncoder throws it with the failing property's name, and CmdDataException
 * narrows it to bad command data.
 */
using JetBrains.Annotations;
using System;
using System.Runtime.Serialization;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>CMD関連の例外の基本クラス</summary>
    public class CmdException : Exception
    {
        /// <summary>
        /// Lets the exception be rebuilt by serialization.
        /// </summary>
        protected CmdException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public CmdException([NotNull] string message) : base(message)
        {
        }

        public CmdException([NotNull] string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Cmdのデータの異常を表す例外</summary>
    public class CmdDataException : CmdException
    {
        public CmdDataException([NotNull] string message) : base(message)
        {
        }

        public CmdDataException([NotNull] string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

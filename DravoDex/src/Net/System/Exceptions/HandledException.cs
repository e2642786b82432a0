/*
 * Defines an exception type that carries no extra data, so callers can catch it apart from other
 * exceptions; the protected constructor lets the serializer rebuild it from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace DravoDex.Net.System.Exceptions
{
    [Serializable]
    public class HandledException : Exception
    {
        public HandledException()
        { }

        public HandledException(string message) : base(message)
        { }

        [SecuritySafeCritical]
        protected HandledException(SerializationInfo info, StreamingContext context) : base(info, context)
        { /* Do nothing */ }

        public HandledException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}

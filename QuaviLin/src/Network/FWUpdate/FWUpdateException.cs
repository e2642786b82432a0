using System;

namespace QuaviLin.Network.FWUpdate
{
    /// <summary>
    /// FW Update Exception
    /// </summary>
    [Serializable]
    public class FWUpdateException : Exception
    {

        public FWUpdateException(TcpCommandExceptionCode code, Exception inner) : base(GetMessage(code), inner)
        {

        }

        public FWUpdateException(TcpCommandExceptionCode code) : base(GetMessage(code))
        {

        }

        /// <summary>
        /// Only MCastTransmissionError has its own message; every other code gets the generic
        /// text.
        /// </summary>
        public static string GetMessage(TcpCommandExceptionCode code)
        {
            switch (code)
            {
                case TcpCommandExceptionCode.MCastTransmissionError:
                    return "An error occurred during multicast transmission.";
                default:
                    return "Undefined exception";
            }
        }

    }
}

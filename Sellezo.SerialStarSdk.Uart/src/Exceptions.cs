/*
 * Exception types raised by the UART layer. Format, status and timeout failures derive from the
 * framework's FormatException and TimeoutException. Frame corruption, receive buffer overflow and
 * mode switch failures derive from SerialStarException. UartFrameCorruptedException also carries
 * the rejected bytes and a text naming the check that failed.
 */
using System;

namespace Sellezo.SerialStarSdk.Uart
{
    [Serializable]
    public class ResponseStatusException : FormatException
    {
        public ResponseStatusException(string message) : base(message)
        { }
    }
    
    [Serializable]
    public class ResposneFormatException : FormatException
    {
        public ResposneFormatException(string message) : base(message)
        { }
    }
    
    [Serializable]
    public class ResponseTimeoutException : TimeoutException
    {
        public ResponseTimeoutException(string message) : base(message)
        { }
    }
    
    [Serializable]
    public class EscFormatException : FormatException
    {
        public EscFormatException(string message) : base(message)
        { }
    }

    [Serializable]
    public class UartFrameCorruptedException : SerialStarException
    {
        private const string ERR_MSG = "UART data not in legal frame format.";
        /// <summary>
        /// RxSplitterPm passes either the buffered bytes from a bad frame's start onward or a whole
        /// frame that failed to parse, together with a reason text.
        /// </summary>
        public UartFrameCorruptedException(byte[] garbage, string inspection, Exception innerException) : base(ERR_MSG, innerException)
        {
            this.Garbage = garbage;
            this.Inspection = inspection;
        }

        public UartFrameCorruptedException(byte[] garbage, string inspection) : this(garbage, inspection, null)
        { }

        public byte[] Garbage { get; }
        public string Inspection { get; }
    }


    [Serializable]
    public class UartRxBefferOverflowException : SerialStarException
    {
        public UartRxBefferOverflowException(string message) : base(message)
        { }
    }


    [Serializable]
    public class UartEnableModeException : SerialStarException
    {
        /// <summary>
        /// The mode appears in the message through its string form.
        /// </summary>
        public UartEnableModeException(UartMode mode)
                    : base(string.Format("Failed to switch device to {0} mode.", mode) )
        {}
    }
}

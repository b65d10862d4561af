/*
 * Abstract serializable base for the SDK's exceptions, forwarding the four standard Exception
 * constructors, including the protected one used during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Sellezo.SerialStarSdk
{
    [Serializable]
    public abstract class SerialStarException : Exception
    {
        public SerialStarException() : base() { }
        public SerialStarException(string message) : base(message) { }
        public SerialStarException(string message, Exception innerException) : base(message, innerException) { }
        protected SerialStarException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}

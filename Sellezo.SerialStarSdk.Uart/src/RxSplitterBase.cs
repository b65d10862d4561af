/*
 * Base for splitters that append each raw serial chunk to an IRxBuffer and then call Decompose,
 * which a subclass implements to cut complete messages out of the buffer.
 */
namespace Sellezo.SerialStarSdk.Uart
{
    public abstract class RxSplitterBase : IRxDataSplitter
    {
        protected IRxBuffer _rxBuffer;


        public RxSplitterBase(IRxBuffer rxBuffer)
        {
            _rxBuffer = rxBuffer;
        }


        public RxSplitterBase(int capacity = RxBuffer.RX_BUFFER_SIZE)
        {
            _rxBuffer = new RxBuffer(capacity);
        }


        public void Discard()
        {
            _rxBuffer.Discard();
        }


        public void DataReceived(byte[] data)
        {
            DataReceived(data, data.Length);
        }


        /// <summary>
        /// Decompose runs after every chunk, so a partial message waits in the buffer until later
        /// chunks complete it.
        /// </summary>
        public virtual void DataReceived(byte[] data, int length)
        {
            _rxBuffer.Append(data, length);
            Decompose();
        }


        protected abstract void Decompose();
    }
}

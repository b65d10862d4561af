/*
 * Cuts binary packet frames out of the receive stream. After each chunk it looks for Packet.SOF,
 * then checks the length field, frame type and checksum. It removes each complete frame and passes
 * the parsed packet to the callback, optionally only for types in the filter. An incomplete frame
 * stays buffered for later chunks. Any failed check clears the whole buffer and throws
 * UartFrameCorruptedException with the rejected bytes. Escape pairs are removed before framing
 * when the buffer is an RxBufferEscDecoder.
 */
using System;
using System.Linq;

namespace Sellezo.SerialStarSdk.Uart
{
    public class RxSplitterPm : RxSplitterBase
    {
        /// <summary>
        /// A null filter lets every frame type through.
        /// </summary>
        protected readonly FrameTypeId[] _filter;
        protected readonly Action<IPacket> _action;

        private static IRxBuffer CreateBuffer(int capacity, bool enableEscDecoder)
        {
            if (enableEscDecoder)
            {
                return new RxBufferEscDecoder(capacity);
            }
            else
            {
                return new RxBuffer(capacity);
            }
        }


        public RxSplitterPm
                (Action<IPacket> action, 
                 int capacity = RxBuffer.RX_BUFFER_SIZE, 
                 bool enableEscDecoder = false, 
                 FrameTypeId[] filter = null)
                    : base(CreateBuffer(capacity, enableEscDecoder))
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
            _filter = filter;

            if(_filter != null && _filter.Contains(FrameTypeId.Unknown) )
            {
                throw new ArgumentOutOfRangeException("RxSplitterPm filter cannot contains Unknown FrameType");
            }
        }


        /// <summary>
        /// Swaps in a new empty buffer of the same capacity, so any bytes still buffered are
        /// dropped; DisableEscDecoder does the same.
        /// </summary>
        public void EnableEscDecoder()
        {
            _rxBuffer = CreateBuffer(_rxBuffer.Data.Length, true);
        }


        public void DisableEscDecoder()
        {
            _rxBuffer = CreateBuffer(_rxBuffer.Data.Length, false);
        }


        /// <summary>
        /// Bytes before an SOF are skipped during the scan and dropped when RemoveAt takes the
        /// frame after them.
        /// </summary>
        protected override void Decompose()
        {
            bool redo = true;
            while (redo)
            {
                redo = false;
                for (int i = 0; i < _rxBuffer.Occupancy; i++)
                {
                    if (_rxBuffer.Data[i] == Packet.SOF)
                    {
                        // Fewer than MIN_LENGTH bytes from the SOF means the header is not
                        // complete yet, so the scan waits for more data.
                        if (_rxBuffer.Occupancy < (i + Packet.MIN_LENGTH))
                        {
                            break;
                        }
                        // A negative result means the length field is out of range; this is
                        // treated as corruption rather than a reason to wait.
                        int len = Packet.TryFrameLength(_rxBuffer.Data, i);
                        if (len < 0)
                        {
                            this.ThrowFrameCorrupted(i, "The Frame Length is too small or exceeds the maximum.");
                        }
                        if (!Packet.TryFrameType(_rxBuffer.Data, i))
                        {
                            this.ThrowFrameCorrupted(i, "Unknown FrameTypeID.");
                        }
                        // A frame not yet fully received ends the scan until more data arrives.
                        if (_rxBuffer.Occupancy >= (i + len))
                        {
                            if (CheckSum.Checkout(_rxBuffer.Data, i, len))
                            {
                                byte[] frameBytes = _rxBuffer.RemoveAt(i, len);
                                this.RiseAction(frameBytes);
                                // Removal shifts the remaining bytes to index 0, so the scan
                                // restarts from the start when another frame could fit.
                                if (_rxBuffer.Occupancy >= Packet.MIN_LENGTH)
                                {
                                    redo = true;
                                    break;
                                }
                            }
                            else
                            {
                                this.ThrowFrameCorrupted(i, "CheckSum is wrong.");
                            }
                        }//if(_rxBuffer.Occupant >= (i + len)) //Frame is not fully received
                        else
                        {
                            break;
                        }
                    }//if(_rxBuffer.Buffer[i] == Packet.DELIMITER)
                }//for(int i = 0; i < _rxBuffer.Occupant; i++)
            }
        }


        /// <summary>
        /// Override to implement different parsers.
        /// </summary>
        protected virtual void RiseAction(byte[] frameBytes)
        {
            IPacket packet;
            try
            {
                packet = Packet.ParseAny(frameBytes);
            }
            catch (Exception e)
            {
                throw new UartFrameCorruptedException(frameBytes, "Unable to " + nameof(Packet.ParseAny) + ". See inner " + e.GetType().ToString() + ".", e);
            }
            if (_filter != null && !_filter.Contains(packet.FrameType) )
            {
                return;
            }
            _action.Invoke(packet);
        }


        /// <summary>
        /// Copies the bytes from pos to Occupancy. It then clears the buffer, including any data
        /// after the bad frame, before throwing.
        /// </summary>
        private void ThrowFrameCorrupted(int pos, string inspection)
        {
            int garbageLength = _rxBuffer.Occupancy - pos;
            var garbage = new byte[garbageLength];
            Array.Copy(_rxBuffer.Data, 
                       pos, 
                       garbage, 
                       0, 
                       garbageLength);
            _rxBuffer.Discard();
            throw new UartFrameCorruptedException(garbage, inspection);
        }
    }
}

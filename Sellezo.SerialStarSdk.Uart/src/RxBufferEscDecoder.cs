/*
 * Receive buffer that undoes byte escaping as data arrives: 0x7D followed by a listed byte becomes
 * that byte XOR 0x20. A chunk ending in 0x7D is held in a side buffer until a chunk that does not
 * end in 0x7D arrives, so an escape pair split across reads is decoded whole. Decoding runs in
 * place over newly added bytes only, and Occupancy drops by one for each pair.
 */
using Sellezo.SerialStarSdk.Uart;
using System;
using System.Diagnostics;
using System.Linq;


namespace Sellezo.SerialStarSdk.Uart
{
    internal class RxBufferEscDecoder : RxBuffer
    {
        /// <summary>
        /// Only these bytes may follow 0x7D; XOR with 0x20 turns them into 0x11, 0x13, 0x7D and
        /// 0x7E.
        /// </summary>
        private static readonly byte[] SUBSTITUTIONS = new byte[] { 0x31, 0x33, 0x5D, 0x5E };
        private const byte SUBST = 0x7D;
        private const byte INV_MASK = 0x20;
        private const string ERR_MSG_OVERFLOW = "The RxBufferEscDecoder size is insufficient to receive data";
        /// <summary>
        /// Collects chunks whose last byte is 0x7D until they can be joined with the following
        /// chunk.
        /// </summary>
        private readonly RxBuffer _edgeEsc;


        public RxBufferEscDecoder(int capacity = RX_BUFFER_SIZE) : base(capacity)
        {
            _edgeEsc = new RxBuffer(capacity);
        }


        public override void Discard()
        {
            base.Discard();
            _edgeEsc.Discard();
        }


        /// <summary>
        /// Example: the chunk {41 7D} is held; the next chunk {5E 42} makes the buffer {41 7D 5E
        /// 42}, which decodes to {41 7E 42}.
        /// </summary>
        public override void Append(byte[] tmp, int len)
        {
            // A len of 0 adds nothing.
            if (len > 0 && tmp[len - 1] == SUBST)
            {
                if (!_edgeEsc.CanAppend(len))
                {
                    _edgeEsc.Discard();
                    throw new UartRxBefferOverflowException(ERR_MSG_OVERFLOW);
                }

                _edgeEsc.Append(tmp, len);
            }
            else
            {
                // Decoding starts at the old occupancy so that bytes decoded on earlier calls are
                // not read again; a decoded 0x7D could otherwise look like a new escape.
                int occupancy = this.Occupancy;
                if (_edgeEsc.Occupancy > 0)
                {
                    base.Append(_edgeEsc.Data, _edgeEsc.Occupancy);
                    _edgeEsc.Discard();
                }
                base.Append(tmp, len);
                this.Decode(occupancy);
            }
        }

        /// <summary>
        /// Each 0x7D is overwritten with the decoded byte, the rest shifts left by one, and the
        /// freed last byte is zeroed. The index then moves past the decoded byte, so it is never
        /// treated as a new escape.
        /// </summary>
        private void Decode(int pos)
        {
            for (int i = pos; i < this.Occupancy - 1; i++)
            {
                if (Data[i] == SUBST)
                {
                    // A 0x7D followed by any other byte throws, and the buffer is left as it is.
                    if (!SUBSTITUTIONS.Contains(Data[i + 1]))
                    {
                        throw new EscFormatException("Invalid value 0x" + Data[i + 1].ToString("X2") + " in ESC sequence");
                    }
                    Data[i] = (byte)(Data[i + 1] ^ INV_MASK);
                    for (int j = i + 1; j < this.Occupancy - 1; j++)
                    {
                        Data[j] = Data[j + 1];
                    }
                    this.Occupancy -= 1;
                    Data[this.Occupancy] = 0;
                }//(Data[i] == SUBST)
            }
        }


        /// <summary>
        /// Calls are compiled only in DEBUG builds; throws if an escape pair is still present in
        /// data[pos..pos+len).
        /// </summary>
        [Conditional("DEBUG")]
        internal static void ThrowIfUndecoded(byte[] data, int pos, int len)
        {
            if (len > 1)
            {
                for (int i = pos; i < pos + len - 1; i++)
                {
                    if (data[i] == SUBST)
                    {
                        for (int j = 0; j < SUBSTITUTIONS.Length; j++)
                        {
                            if (data[i + 1] == SUBSTITUTIONS[j])
                            {
                                throw new FormatException("Пропущена ESC последовательность.");
                            }
                        }
                    }
                }
            }
        }

    }
}

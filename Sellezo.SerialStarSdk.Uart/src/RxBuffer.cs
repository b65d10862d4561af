/*
 * Fixed-size store for incoming serial bytes, where Occupancy counts the valid bytes at the start
 * of Data. Append copies chunks to the end. The splitters search Data with IndexOfPattern and take
 * finished messages out with RemoveAt. Each removal shifts the remaining bytes to index 0 and
 * zeroes everything past Occupancy. An append that would overflow clears all data before throwing.
 */
using System.Linq;
using System;


namespace Sellezo.SerialStarSdk.Uart
{
    internal class RxBuffer : IRxBuffer
    {
        /// <summary>
        /// Default capacity in bytes.
        /// </summary>
        public const int RX_BUFFER_SIZE = 8096;
        private const string ERR_MSG_OVERFLOW = "The RxBuffer size is insufficient to receive data";


        /// <summary>
        /// Example: {1,2} and {3} give {1,2,3}; the result length is the sum of all source lengths.
        /// </summary>
        public static T[] ConcatArrays<T>(params T[][] sources)
        {
            int offset = 0;
            var result = new T[sources.Sum(a => a.Length)];
            foreach (T[] src in sources)
            {
                System.Array.Copy(src, 0, result, offset, src.Length);
                offset += src.Length;
            }
            return result;
        }


        /// <summary>
        /// Returns the first index at or after startOffset where the whole pattern lies within the
        /// first srcOccupancy bytes, or -1. Example: src {41 0D 0A 3E} with occupancy 4 and pattern
        /// {0D 0A 3E} returns 1.
        /// </summary>
        public static int IndexOfPattern(byte[] src, int startOffset, int srcOccupancy, byte[] pattern)
        {
            if (src == null)
            {
                throw new ArgumentNullException(nameof(src));
            }
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }
            if (srcOccupancy < pattern.Length)
            {
                return -1;
            }
            int index = -1;
            for (int i = startOffset; i < srcOccupancy; i++)
            {
                if (src[i] == pattern[0])
                {
                    // A match must end within the occupied data.
                    if (srcOccupancy < (i + pattern.Length))
                    {
                        // Any later start would fit even less, so the search stops here.
                        break;
                    }
                    index = i;
                    for (int j = 1; j < pattern.Length; j++)
                    {
                        if (src[i + j] != pattern[j])
                        {
                            // On a mismatch the scan goes on from the next start position.
                            index = -1;
                            break;
                        }
                    }
                    if (index > -1)
                    {
                        break;
                    }
                }
            }
            return index;
        }

        public static int IndexOfPattern(byte[] src, byte[] pattern)
        {
            return IndexOfPattern(src, 0, src.Length, pattern);
        }


        public RxBuffer(int capacity = RX_BUFFER_SIZE)
        {
            this.Data = new byte[capacity];
            this.Occupancy = 0;
        }


        public byte[] Data { get; private set; }

        public int Occupancy { get; protected set; }


        public virtual void Discard()
        {
            this.Occupancy = 0;
            this.ClearTail();
        }


        /// <summary>
        /// The overflow check runs after the argument checks. On overflow the whole buffer is lost,
        /// not only the new chunk. Example: with capacity 10, occupancy 8 and len 3, 11 exceeds 10,
        /// so the buffer is cleared and the call throws.
        /// </summary>
        public virtual void Append(byte[] tmp, int len)
        {
            if (tmp == null)
            {
                throw new ArgumentNullException(nameof(tmp));
            }
            if (tmp.Length < len)
            {
                throw new IndexOutOfRangeException("tmp.Length < len");
            }
            if (len < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(len));
            }
            if (!CanAppend(len))
            {
                this.Discard();
                throw new UartRxBefferOverflowException(ERR_MSG_OVERFLOW);
            }
            // A len of 0 adds nothing.
            if (len > 1)
            {
                System.Array.Copy(tmp, 0, this.Data, this.Occupancy, len);
                this.Occupancy += len;
            }
            else if (len == 1)
            {
                this.Data[this.Occupancy] = tmp[0];
                this.Occupancy += 1;
            }
        }


        /// <summary>
        /// Bytes before pos are dropped as well. Example: with occupancy 10, RemoveAt(2,3) returns
        /// bytes 2–4 and leaves bytes 5–9 at indexes 0–4, with occupancy 5.
        /// </summary>
        public byte[] RemoveAt(int pos, int len)
        {
            var result = new byte[len];
            System.Array.Copy(this.Data, pos, result, 0, len);
            this.DiscardBelow(pos + len);
            return result;
        }


        internal bool CanAppend(int len)
        {
            return this.Data.Length >= (len + this.Occupancy);
        }

        /// <summary>
        /// pos must be between 1 and Occupancy; pos equal to Occupancy empties the buffer without
        /// copying.
        /// </summary>
        internal void DiscardBelow(int pos)
        {
            if (pos < 1 || pos > this.Occupancy)
            {
                throw new ArgumentOutOfRangeException(nameof(pos));
            }
            if (pos < this.Occupancy)
            {
                this.Occupancy -= pos;
                System.Array.Copy(this.Data, pos, this.Data, 0, this.Occupancy);
            }
            else
            {
                this.Occupancy = 0;
            }
            this.ClearTail();
        }

        /// <summary>
        /// Unlike RemoveAt, the bytes before pos stay, and the bytes after the cut slide left to
        /// close the gap. Example: with occupancy 10, RemoveAndGlue(2,3) keeps bytes 0–1 and moves
        /// bytes 5–9 to indexes 2–6, with occupancy 7.
        /// </summary>
        internal byte[] RemoveAndGlue(int pos, int len)
        {
            var result = new byte[len];
            System.Array.Copy(this.Data, pos, result, 0, len);
            System.Array.Copy(this.Data, pos + len, this.Data, pos, this.Occupancy - (pos + len));
            this.Occupancy -= len;
            this.ClearTail();
            return result;
        }


        private void ClearTail()
        {
            for (int i = this.Occupancy; i < this.Data.Length; i++)
            {
                this.Data[i] = 0;
            }
        }
    }
}

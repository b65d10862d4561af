/*
 * Holds one counter reading from a sampling frame and serializes it as pin, mode byte, then the
 * four count bytes in reverse BitConverter order.
 */
using System;

namespace Sellezo.SerialStarSdk.IoData0x83 {
    public class Counter : IoDataItemBase, ISamplingCounter {
        public Counter(byte pinNumber, IoDataLineMode lineMode, int count) : base(pinNumber, lineMode) {
            Count = count;
        }

        public int Count { get; }

        public override byte[] Serialize() {
            var data = BitConverter.GetBytes(Count);
            return new byte[] { PinNumber, (byte)LineMode, data[3], data[2], data[1], data[0] };
        }
    }
}

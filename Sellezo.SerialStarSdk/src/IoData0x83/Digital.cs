/*
 * Holds one digital line from a sampling frame; serializing writes only pin and mode byte, because
 * parsing takes the level from that byte's 0x80 bit.
 */
namespace Sellezo.SerialStarSdk.IoData0x83 {
    public class Digital : IoDataItemBase, ISamplingDigital {
        public Digital(byte pinNumber, IoDataLineMode lineMode, DigitalLineDirection direction, DigitalLineLevel level) : base(pinNumber, lineMode) {
            Direction = direction;
            Level = level;
        }

        public DigitalLineDirection Direction { get; }

        public DigitalLineLevel Level { get; }

        public override byte[] Serialize() {
            return new byte[] { PinNumber, (byte)LineMode};
        }
    }
}

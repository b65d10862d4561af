namespace Sellezo.SerialStarSdk.IoData0x83 {
    /// <summary>
    /// Base for one pin record. Serialize must return the bytes in the same order and length that
    /// IoData.Parse reads for the mode.
    /// </summary>
    public abstract class IoDataItemBase : IIODataItem {
        public abstract byte[] Serialize();

        protected IoDataItemBase(byte pinNumber, IoDataLineMode lineMode) {
            PinNumber = pinNumber;
            LineMode = lineMode;
        }

        /// <summary>
        /// Hardware pin number
        /// </summary>
        public byte PinNumber { get; }

        /// <summary>
        /// Operating mode of the line
        /// </summary>
        public IoDataLineMode LineMode { get; }

    }
}

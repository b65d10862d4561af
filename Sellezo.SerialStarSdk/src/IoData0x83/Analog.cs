using System;

namespace Sellezo.SerialStarSdk.IoData0x83 {
    /// <summary>
    /// Analog sample holding the raw ADC code; its voltage is scaled with a 2.5 V reference over
    /// 4096 steps.
    /// </summary>
    public class Analog : IoDataItemBase, ISamplingAnalog {
        public Analog(byte pinNumber, IoDataLineMode lineMode, ushort adc) : base(pinNumber, lineMode) {
            Adc = adc;
        }

        public ushort Adc { get; }

        /// <summary>
        /// Вычисляет прочитанное напряжение в В после преобразования аналогового сигнала в цифровой по формуле 2.5*[АЦП]/4096
        /// </summary>
        /// <remarks>
        /// 2.5/4096=6,103515625E-4
        /// </remarks>
        public decimal AdcV => Math.Round(Adc * 0.0006103515625M, 2);

        /// <summary>
        /// BitConverter uses little-endian order on the platform, so bytes [1],[0] give the
        /// big-endian order that Parse reads back.
        /// </summary>
        public override byte[] Serialize() {
            var data = BitConverter.GetBytes(Adc);
            return new byte[] {PinNumber, (byte)LineMode, data[1], data[0] };
        }
    }
}

/*
 * Defines the enums and interfaces that describe I/O items of a sampling frame.
 */
namespace Sellezo.SerialStarSdk.IoData0x83 {
    public enum DigitalLineDirection {
        Unknown = 0,
        Input = 1,
        Output = 2
    }

    public enum DigitalLineLevel {
        Low = 0,
        /// <summary>
        /// Equals the 0x80 bit of the mode byte, so Parse casts the masked byte straight to this
        /// enum.
        /// </summary>
        Hi = 0x80
    }

    /// <summary>
    /// Operating mode of the line
    /// </summary>
    public enum IoDataLineMode : byte {
        /// <summary>
        /// Defined but refused by Parse, which throws on a zero mode byte.
        /// </summary>
        Unknown = 0,
        ADC = 0x02,
        DigitalInput = 0x03,
        DigitalOutput = 0x04,
        CounterInput1 = 0x0D,
        CounterInput2 = 0x0E,
        WakeupInputFe = 0x0F,
        WakeupInputRe = 0x10,
        /// <summary>
        /// These three modes carry the 0x80 bit, which Parse turns into a Hi level.
        /// </summary>
        DigitalInputHi = 0x83,
        DigitalOutputLo = 0x84,
        DigitalOutputHi = 0x85
    }

    public interface IIODataItem {
        byte PinNumber { get; }

        IoDataLineMode LineMode { get; }

        byte[] Serialize();
    }

    public interface ISamplingAnalog {
        ushort Adc { get; }

        decimal AdcV { get; }
    }

    public interface ISamplingCounter {
        int Count { get; }
    }

    public interface ISamplingDigital {
        DigitalLineDirection Direction { get; }

        DigitalLineLevel Level { get; }
    }
}

/*
 * Parses the I/O section of a sampling frame into a read-only list of typed items. From the given
 * offset, each item is a pin number and a mode byte, followed by two value bytes for ADC, four for
 * counters and none for digital lines. Any unknown mode byte throws.
 */
using System;
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk.IoData0x83 {
    public class IoData {

        public static IoData Parse(byte[] data, int pos) {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            var items = new List<IIODataItem>();

            // Runs while at least two bytes remain for the pin and mode header; a lone trailing
            // byte is ignored, but a value cut short reads past the array and throws.
            while (pos < data.Length - 1)
            {
                byte pinNumber = data[pos++];      // pin number

                byte modeByte = data[pos++];       // lineMode byte
                var lineMode = ThrowIfWrongMode(modeByte, pinNumber);

                switch (lineMode) {
                    case IoDataLineMode.ADC: // analog input
                        // Two bytes, high first: 0x03 then 0xE8 give 1000.
                        var adc = (ushort)((data[pos++] << 8) + data[pos++]);
                        items.Add(new Analog(pinNumber, lineMode, adc));
                        break;

                    case IoDataLineMode.CounterInput1:
                    case IoDataLineMode.CounterInput2:// counter
                        // Four bytes, high first; a first byte of 0x80 or more yields a negative
                        // count.
                        int count = (data[pos++] << 24) + (data[pos++] << 16) + (data[pos++] << 8) + (data[pos++]);
                        items.Add(new Counter(pinNumber, lineMode, count));
                        break;

                    case IoDataLineMode.DigitalInput:
                    case IoDataLineMode.DigitalOutput:
                    case IoDataLineMode.WakeupInputFe:
                    case IoDataLineMode.WakeupInputRe:
                    case IoDataLineMode.DigitalInputHi:
                    case IoDataLineMode.DigitalOutputLo:
                    case IoDataLineMode.DigitalOutputHi:
                        var direction = GetDirection(lineMode);
                        // The level is the mode byte's top bit, so DigitalInputHi (0x83) gives Hi
                        // and DigitalInput (0x03) gives Low.
                        var level = (DigitalLineLevel)(modeByte & 0x80);
                        items.Add(new Digital(pinNumber, lineMode, direction, level));
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(lineMode));
                }
            }

            return new IoData(items.AsReadOnly());
        }

        public IoData(IReadOnlyList<IIODataItem> items) {
            Items = items;
        }

        static IoDataLineMode ThrowIfWrongMode(byte mode, byte pinNumber) {
            // Zero is checked separately because Unknown = 0 is a defined member; any undefined
            // byte also throws, naming the pin.
            if (!Enum.IsDefined(typeof(IoDataLineMode), mode) || mode == 0)
                throw new InvalidOperationException($"Wrong lineMode 0x{mode:X2} pin#{pinNumber}");

            return (IoDataLineMode)mode;
        }

        /// <summary>
        /// Non-digital modes leave Unknown and throw, though Parse only passes digital modes here.
        /// </summary>
        static DigitalLineDirection GetDirection(IoDataLineMode lineMode) {
            DigitalLineDirection direction = DigitalLineDirection.Unknown;
            switch (lineMode) {
                case IoDataLineMode.DigitalInput:
                case IoDataLineMode.WakeupInputFe:
                case IoDataLineMode.WakeupInputRe:
                case IoDataLineMode.DigitalInputHi:
                    direction = DigitalLineDirection.Input;
                    break;
                case IoDataLineMode.DigitalOutput:
                case IoDataLineMode.DigitalOutputLo:
                case IoDataLineMode.DigitalOutputHi:
                    direction = DigitalLineDirection.Output;
                    break;
            }

            if (direction == DigitalLineDirection.Unknown)
                throw new ArgumentOutOfRangeException(nameof(lineMode));
            return direction;
        }

        public IReadOnlyList<IIODataItem> Items { get; private set; }

    }


}

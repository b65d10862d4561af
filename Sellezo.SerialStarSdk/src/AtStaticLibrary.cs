/*
 * Builds a fixed catalog of AT command descriptors keyed by their two-letter mnemonic and offers
 * lookups over it. The static constructor runs once, before first use, and merges seven group
 * arrays into one dictionary, which it then wraps read-only. PinNumber and IsSupervised query that
 * dictionary, and AtSupervised's public constructor copies its Ability from it. The entries are
 * shared objects, so a change to a settable member such as SuperValue on a catalog entry is seen
 * by every reader of Items. A mnemonic repeated across groups makes Dictionary.Add throw inside
 * the static constructor, which surfaces as a TypeInitializationException on first use of the
 * class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sellezo.SerialStarSdk.Constraints;
using Sellezo.SerialStarSdk.Extensions;

namespace Sellezo.SerialStarSdk
{
    public static class AtStaticLibrary
    {
        /// <summary>
        /// Returns the entry's pin number only for entries that implement IAtPinNumber, and -1 for
        /// any other known mnemonic.
        /// </summary>
        public static int PinNumber(string mnemonic)
        {
            // The indexer throws KeyNotFoundException for an unknown mnemonic, so -1 means "known
            // but has no pin", not "unknown". The `as` cast yields null instead of throwing when
            // the entry lacks a pin.
            var item = Items[mnemonic] as IAtPinNumber;
            return item != null ? item.PinNumber : -1;
        }

        public static bool IsSupervised(string mnemonic)
        {
            // Scans every entry rather than using the dictionary key, so an unknown mnemonic
            // returns false here instead of throwing as PinNumber does. The Group test means a
            // mnemonic counts only if it sits in the Supervised group.
            return Items.Values.Where(x => x.Group == GroupName.Supervised).Any(x => x.Mnemonic == mnemonic);
        }

        /// <summary>
        /// Assigned only by the static constructor. Keys use the default string comparer, which is
        /// case-sensitive, so "ap" does not find "AP".
        /// </summary>
        internal static ReadOnlyDictionary<string, IAtCommand> Items;

        static AtStaticLibrary()
        {
            // A mutable dictionary is filled first because ReadOnlyDictionary only wraps an
            // existing one. Nothing keeps a reference to temp afterwards, so no entries can be
            // added once construction ends.
            var temp = new Dictionary<string, IAtCommand>();
            foreach (var at in DeviceModeATs) temp.Add(at.Mnemonic, at);
            foreach (var at in NetworkAddressATs) temp.Add(at.Mnemonic, at);
            foreach (var at in PinIoControlATs) temp.Add(at.Mnemonic, at);
            foreach (var at in PulseWidthModATs) temp.Add(at.Mnemonic, at);
            foreach (var at in RadioFrequencyATs) temp.Add(at.Mnemonic, at);
            foreach (var at in SleepModeATs) temp.Add(at.Mnemonic, at);
            foreach (var at in SupervisedATs) temp.Add(at.Mnemonic, at);
            Items = new ReadOnlyDictionary<string, IAtCommand>(temp);
        }

        /// <summary>
        /// FlatRange bounds are inclusive, so AP accepts 0 through 6 and DM accepts any single-byte
        /// value 0 through 0xFF.
        /// </summary>
        private static AtConfigParameter[] DeviceModeATs
        {
            get
            {
                var group = GroupName.DeviceMode;
                return new[]
                {
                    new AtConfigParameter("AP", group, 1, new FlatRange(0, 0x06), 0),
                    new AtConfigParameter("DM", group, 1, new FlatRange(0, 0xFF), 0),
                    new AtConfigParameter("PT", group, 2, new FlatRange(0, 0xFFFF), 0),
                };
            }
        }
        /// <summary>
        /// Inclusive bounds: MY, UR and DR reject both 0x0000 and 0xFFFF, NM accepts 0 but not
        /// 0xFFFF, and TX accepts 0xFFFF. ID is the only entry here whose range goes past 16 bits.
        /// </summary>
        private static AtConfigParameter[] NetworkAddressATs
        {
            get
            {
                var group = GroupName.NetworkAddress;
                return new[]
                {
                    new AtConfigParameter("MY", group, 2, new FlatRange(0x0001, 0xFFFE), 1),
                    new AtConfigParameter("ID", group, 3, new FlatRange(0x10001, 0xFEFFFE), 0x10001),
                    new AtConfigParameter("TX", group, 2, new FlatRange(0x0001, 0xFFFF), 0xFFFF),
                    new AtConfigParameter("UR", group, 2, new FlatRange(0x0001, 0xFFFE), 1),
                    new AtConfigParameter("DR", group, 2, new FlatRange(0x0001, 0xFFFE), 1),
                    new AtConfigParameter("NM", group, 2, new FlatRange(0x0000, 0xFFFE), 0),
                };
            }
        }

        /// <summary>
        /// The four LimitedRange sets are parsed anew on each get and shared by the entries built
        /// in that call. Their values 0 through 27 match the non-negative PinMode members Disabled
        /// through PassingAnalogPwm4, and none of the sets contains 1. B1 is the only pin with a
        /// null range.
        /// </summary>
        private static AtPinoutParameter[] PinIoControlATs
        {
            get
            {
                // "0,2-27" parses to 0 followed by 2 through 27, giving 27 values with 1 left out.
                // mid is the same set without 2.
                var big = new LimitedRange("0,2-27");
                var mid = new LimitedRange("0,3-27");
                // Compared with mid, mso also leaves out 11 and 13 through 16.
                var mso = new LimitedRange("0,3-10,12,17-27");
                // sro parses to 11 values: 0, 3, 4, 5, 8, 9, 10, 12, 21, 22 and 23.
                var sro = new LimitedRange("0,3-5,8-10,12,21-23");
                return new []
                {
                    new AtPinoutParameter("L0", 02, mid, (int) PinMode.UartTx),
                    new AtPinoutParameter("L1", 03, mid, (int) PinMode.UartRx),
                    new AtPinoutParameter("L2", 04, mid, (int) PinMode.DigitalInput),
                    new AtPinoutParameter("L3", 06, mid, (int) PinMode.CounterInput2),
                    new AtPinoutParameter("L4", 07, mid, (int) PinMode.SleepRequest),
                    new AtPinoutParameter("L5", 09, mid, (int) PinMode.DigitalOutputLow),
                    new AtPinoutParameter("L6", 11, mso, (int) PinMode.Disabled),
                    new AtPinoutParameter("L7", 12, mso, (int) PinMode.Disabled),
                    new AtPinoutParameter("L8", 13, mso, (int) PinMode.Disabled),
                    new AtPinoutParameter("B0", 14, mso, (int) PinMode.Disabled),
                    new AtPinoutParameter("B1", 15, null, (int) PinMode.NotAvailable),
                    new AtPinoutParameter("B2", 16, sro, (int) PinMode.Disabled),
                    new AtPinoutParameter("B3", 17, sro, (int) PinMode.Disabled),
                    new AtPinoutParameter("B4", 18, sro, (int) PinMode.Disabled),
                    new AtPinoutParameter("B5", 19, sro, (int) PinMode.Disabled),
                    new AtPinoutParameter("R0", 35, big, (int) PinMode.SystemLed),
                    new AtPinoutParameter("R1", 34, big, (int) PinMode.CounterInput1),
                    new AtPinoutParameter("R2", 33, big, (int) PinMode.ADC),
                    new AtPinoutParameter("R3", 32, mid, (int) PinMode.Disabled),
                    new AtPinoutParameter("R4", 31, mid, (int) PinMode.DigitalOutputLow),
                    new AtPinoutParameter("R5", 30, big, (int) PinMode.Disabled),
                    new AtPinoutParameter("R6", 29, big, (int) PinMode.ADC),
                    new AtPinoutParameter("R7", 28, mid, (int) PinMode.Disabled),
                    new AtPinoutParameter("R8", 27, mid, (int) PinMode.SleepStatus),
                    new AtPinoutParameter("R9", 24, mso, (int) PinMode.Disabled),
                };
            }
        }

        /// <summary>
        /// All four entries share the same inclusive range of 0 through 13000.
        /// </summary>
        private static AtConfigParameter[] PulseWidthModATs
        {
            get
            {
                var group = GroupName.PulseWidthMod;
                return new[]
                {
                    new AtConfigParameter("M1", group, 2, new FlatRange(0, 13000), 0),
                    new AtConfigParameter("M2", group, 2, new FlatRange(0, 13000), 0),
                    new AtConfigParameter("M3", group, 2, new FlatRange(0, 13000), 0),
                    new AtConfigParameter("M4", group, 2, new FlatRange(0, 13000), 0),
                };
            }
        }
        /// <summary>
        /// CF's bounds stay below int.MaxValue, so FlatRange can hold them. PL is the only entry in
        /// this group built with a null range.
        /// </summary>
        private static AtConfigParameter[] RadioFrequencyATs
        {
            get
            {
                var group = GroupName.RadioFrequency;
                return new[]
                {
                    new AtConfigParameter("CH", group, 1, new FlatRange(0, 5), 1),
                    new AtConfigParameter("CF", group, 4, new FlatRange(779000000, 928000000), 868749756),
                    new AtConfigParameter("RB", group, 1, new FlatRange(1, 10), 6),
                    new AtConfigParameter("PL", group, 1, null, -1),
                };
            }
        }

        /// <summary>
        /// Inclusive bounds again: ST tops out at 0x7CF (1999), and SP starts at 1, so zero is
        /// rejected.
        /// </summary>
        private static AtConfigParameter[] SleepModeATs
        {
            get
            {
                var group = GroupName.SleepMode;
                return new[]
                {
                    new AtConfigParameter("SM", group, 1, new FlatRange(0, 5), 0),
                    new AtConfigParameter("SP", group, 4, new FlatRange(0x0001, 0x41E9890), 0x05DC),
                    new AtConfigParameter("ST", group, 2, new FlatRange(0x000, 0x7CF), 0x0014),
                    new AtConfigParameter("SO", group, 1, new FlatRange(0x00, 0xFF), 0x06),
                    new AtConfigParameter("DS", group, 1, new FlatRange(0x00, 0xFF), 0x00),
                };
            }
        }

        /// <summary>
        /// Where an argument is omitted, the internal AtSupervised constructor fills in its
        /// defaults of AvailableModes.Both and a 100 ms rxTimeout. Passing rxTimeout by name
        /// therefore leaves CN, AC, FR and VR available in both modes. WR, HV and KY are limited to
        /// CommandMode, and IO to PacketMode.
        /// </summary>
        private static AtSupervised[] SupervisedATs
        {
            get
            {
                return new[]
                {
                    new AtSupervised("WR", Supervice.WriteOnlyOkConfirm, AvailableModes.CommandMode), // Default timeout - 100 ms
                    new AtSupervised("CN", Supervice.WriteOnly, rxTimeout: 500),
                    new AtSupervised("AC", Supervice.WriteOnlyOkConfirm, rxTimeout: 200),
                    new AtSupervised("AI", Supervice.WriteOnlyOkConfirm), // Default timeout - 100 ms
                    new AtSupervised("DC", Supervice.WriteOnlyOkConfirm), // Default timeout - 100 ms
                    new AtSupervised("FR", Supervice.WriteOnly, rxTimeout: 500),
                    new AtSupervised("RE", Supervice.WriteOnlyOkConfirm), // Default timeout - 100 ms
                    new AtSupervised("HV", Supervice.ReadOnly, AvailableModes.CommandMode, 1200),
                    new AtSupervised("VR", Supervice.ReadOnly, rxTimeout: 300),
                    new AtSupervised("IO", Supervice.ReadOnly, AvailableModes.PacketMode, 200),
                    new AtSupervised("KY", Supervice.WriteOnlyOkConfirm, AvailableModes.CommandMode, 200),
                };
            }
        }
    }
}

/*
 * Defines the B1 parameter in the PinIoControl group, with a one-byte pack length, default 0 and a
 * LimitedRange built from its text list.
 */
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk
{
    public class AtConfigParameter_B1_MB30 : AtConfigParameter
    {
        public AtConfigParameter_B1_MB30()
            : base("B1",
            GroupName.PinIoControl,
            packLength: 1,
            valueRange: new LimitedRange("0,3-10,12,17-21"),
            defaultValue: 0,
            modes: AvailableModes.Both,
            rxTimeout: 100)
        { }
    }
}

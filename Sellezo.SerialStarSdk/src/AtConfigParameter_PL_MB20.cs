/*
 * Defines the PL parameter in the RadioFrequency group, with a one-byte pack length, Pl20Range
 * limits and default 31.
 */
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk
{
    public class AtConfigParameter_PL_MB20 : AtConfigParameter
    {
        public AtConfigParameter_PL_MB20()
            : base("PL",
            GroupName.RadioFrequency,
            packLength: 1,
            valueRange: new Pl20Range(),
            defaultValue: 31,
            modes: AvailableModes.Both,
            rxTimeout: 100)
        { }
    }
}

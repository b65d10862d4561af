/*
 * Defines the same PL parameter with a one-byte pack length, Pl30Range limits and default 193.
 */
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk
{
    public class AtConfigParameter_PL_MB30 : AtConfigParameter
    {
        public AtConfigParameter_PL_MB30()
            : base("PL",
            GroupName.RadioFrequency,
            packLength: 1,
            valueRange: new Pl30Range(),
            defaultValue: 193,
            modes: AvailableModes.Both,
            rxTimeout: 100)
        { }
    }
}

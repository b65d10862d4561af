/*
 * Version codes that VersionAsFText renders by hex digits, for example Build30 as "3.0".
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwVersionId : byte
    {
        Unknown = 0x00,
        Build30 = 0x30,
        Build36 = 0x36,
    }
}

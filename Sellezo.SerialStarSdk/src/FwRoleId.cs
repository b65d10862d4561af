/*
 * Byte-sized role identifier codes, with Unknown as zero.
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwRoleId : byte
    {
        Unknown = 0x00,
        Modem = 0x18,
    }
}

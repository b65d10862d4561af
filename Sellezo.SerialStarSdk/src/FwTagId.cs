/*
 * Byte-sized tag identifier codes, with Unknown as zero.
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwTagId : byte
    {
        Unknown = 0x00,
        TelvaNix_Tag_1_2 = 0x01
    }
}

/*
 * Byte-sized board identifier codes, with Unknown as zero.
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwBoardId : byte
    {
        Unknown = 0x00,
        TelvaNix868_30 = 0x40,
        TelvaNix868_20 = 0x4C,
    }
}

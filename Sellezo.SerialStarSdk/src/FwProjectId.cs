/*
 * Byte-sized project identifier codes, with Unknown as zero.
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwProjectId : byte
    {
        Unknown = 0x00,
        SerialStar868 = 0x18,
    }
}

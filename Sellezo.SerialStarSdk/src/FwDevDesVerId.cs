/*
 * Byte-sized identifier codes, with Unknown as zero.
 */
namespace Sellezo.SerialStarSdk
{
    public enum FwDevDesVerId : byte
    {
        Unknown = 0x00,
        Above30 = 0x01,
    }
}

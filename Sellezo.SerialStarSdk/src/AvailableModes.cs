/*
 * Bit flags for the modes a command may be sent in. Both sets both bits (0b110), and None is zero.
 */
namespace Sellezo.SerialStarSdk
{
    using System;

    [Flags]
    public enum AvailableModes
    {
        None = 0b_000,
        CommandMode = 0b_010,
        PacketMode = 0b_100,
        Both = CommandMode + PacketMode,
    }
}

/*
 * Byte enums for RF option flags and status codes carried in frames; the two flag enums share
 * their other named bits, but 0x02 and 0x04 mean broadcast and reserved in frame options and
 * memory storage choices in AT options.
 */
using System;

namespace Sellezo.SerialStarSdk {
    [Flags]
    public enum RfOptions : byte {
        None = 0,
        DisabledAcknowledge = 0x01,
        BroadcastFrame = 0x02,
        Reserved2 = 0x04,
        Reserved3 = 0x08,
        DisabledCCA = 0x10,
        Encription = 0x20,
        Buffering = 0x40,
        Reserved7 = 0x80
    }

    [Flags]
    public enum RfOptionsAt : byte {
        None = 0,
        DisabledAcknowledge = 0x01,
        StoreNvMemory = 0x02,
        NoneNvMemory = 0x04,
        Reserved3 = 0x08,
        DisabledCCA = 0x10,
        Encription = 0x20,
        Buffering = 0x40,
        Reserved7 = 0x80
    }

    public enum StatusAtCommand : byte {
        Ok = 0,
        Error = 1,
        InvalidCode = 2,
        InvalidParameter = 3,
        TxFailure = 4
    }

    public enum StatusReboot : byte {
        PowerUp = 0,
        Reset = 1
    }
}

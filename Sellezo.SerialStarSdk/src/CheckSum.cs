/*
 * Computes and checks the one-byte frame checksum over the bytes from the frame type at index 3 up
 * to the last byte. Paste writes it into the last byte; Checkout accepts a frame whose sum,
 * checksum included, ends in 0xFF.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public static class CheckSum
    {
        public static void Paste(Byte[] data)
        {
            data[data.Length - 1] = Calc(data);
        }


        public static Boolean Checkout(Byte[] data)
        {
            return Checkout(data, 0, data.Length);
        }


        public static Boolean Checkout(Byte[] data, Int32 offset, Int32 len)
        {
            Int32 sum = 0;

            for(Int32 i = offset + Packet.TYPE_POS; i < offset + len; i++)
            {
                sum += data[i];
            }

            return ((sum & 0xFF) == 0xFF);
        }


        internal static Byte Calc(Byte[] data)
        {
            Int32 sum = 0;

            for(Int32 i = Packet.TYPE_POS; i < data.Length - 1; i++)
            {
                sum += data[i];
            }

            // Example: type 0x01 and one byte 0x02 sum to 3, giving 0xFC; then 3 + 0xFC = 0xFF, so
            // Checkout passes.
            return (Byte)(0xFF - sum & 0xFF);
        }
    }
}

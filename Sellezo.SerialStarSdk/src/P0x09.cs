/*
 * Local AT command frame 0x09. Its fields are decoded by P0x07.Parse and copied into a new object
 * that carries the 0x09 type code.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public class P0x09 : P0x07
    {
        public static new P0x09 Parse(Byte[] data)
        {
            P0x07 item = P0x07.Parse(data);

            return new P0x09(item.Fid, item.Mnemonic, item.ParamValue, item.PackLength);
        }
        

        public P0x09(Byte fid, String mnemonic, Int32? paramValue, Int32 packLength)
            :base(FrameTypeId.P0x09_TxAt, fid, mnemonic, paramValue, packLength)
        {
        }
    }
}

/*
 * Local AT response frame 0x88 with the P0x87 layout. P0x87.Parse decodes the fields, including
 * status and SuperValue, and they are copied into a new object that carries the 0x88 type code.
 */
using Sellezo.SerialStarSdk;
using System;

namespace Sellezo.SerialStarSdk
{
    public class P0x88 : P0x87
    {
        public static new P0x88 Parse(Byte[] data)
        {
            P0x87 item = P0x87.Parse(data);

            return new P0x88(item.Fid, item.Mnemonic, item.ParamValue, item.PackLength, item.Status, item.SuperValue);
        }


        public P0x88(Byte fid, String mnemonic, Int32? paramValue, Int32 packLength, StatusAtCommand status, Byte[] superValue = null)
            : base(FrameTypeId.P0x88_RxAt, fid, mnemonic, paramValue, packLength, status, superValue)
        {
        }
    }
}

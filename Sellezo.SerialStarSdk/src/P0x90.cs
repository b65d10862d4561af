/*
 * Incoming data frame 0x90 with the P0x82 layout. P0x82.Parse, which accepts 0x90, decodes it, and
 * the fields are copied into an object that carries the 0x90 type code.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public class P0x90 : P0x82
    {
        public static new P0x90 Parse(Byte[] data)
        {
            P0x82 baseFrame = P0x82.Parse(data);

            return new P0x90(baseFrame.SenderId, baseFrame.Rssi, baseFrame.Options, baseFrame.Fid, baseFrame.Hop, baseFrame.PayloadData);
        }


        public P0x90(UInt16 sid, Byte rssi, RfOptions options, Byte fid, UInt16 hop, Byte[] payloadData)
            :base(FrameTypeId.P0x90_RxData, sid, rssi, options, fid, hop, payloadData)
        {
        }
    }
}

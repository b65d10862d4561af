/*
 * Data frame 0x10 with the same layout as 0x01. Parse reuses P0x01.Parse, which accepts either
 * code, and rebuilds the frame as 0x10. The options are already masked and pass through the mask
 * again unchanged.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public class P0x10 : P0x01
    {
        // +......+-------+------+-------+-----+------+-----+--------+-----+
        // |Offset|   0   | 1..2 |   3   |  4  | 5..6 |  7  |8..N-1  |  N  |
        // +......+-------+------+-------+-----+------+-----+--------+-----+
        // |Кодом.| Start | #len | 0x10  | FID | DID  | OPT |  DATA  | CRC |
        // +......+-------+------+-------+-----+------+-----+--------+-----+
       
        public static new P0x10 Parse(Byte[] data)
        {
            P0x01 baseframe = P0x01.Parse(data);

            return new P0x10(baseframe.Fid, baseframe.DestinationId, (Byte)baseframe.Options, baseframe.PayloadData);
        }


        public P0x10(Byte fid, UInt16 did, Byte opt, Byte[] payloadData)
            :base(FrameTypeId.P0x10_TxData, fid, did, opt, payloadData)
        {
        }
    }
}

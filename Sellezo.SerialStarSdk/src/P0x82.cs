/*
 * Represents the incoming data frame 0x82 and accepts 0x90 frames in its type check. It holds the
 * P0x81 fields plus a frame id and a 16-bit HOP address at offsets 8 to 10, with data from offset
 * 11 to the checksum. Parse decodes these fixed offsets after the type check. Serialize writes
 * Body, FID, HOP high byte first and the data, then frames the bytes with Packet.Serialize. P0x90
 * reuses this Parse and constructor.
 */
using System;
using System.Collections.Generic;


namespace Sellezo.SerialStarSdk
{
    public class P0x82 : PacketSidRssiOption, IPayloadData, ILastHope, IFid
    {
        // +---------+-------+------+-------+------+------+-----+
        // | Offset  |   0   | 1..2 |   3   | 4..5 |  6   |  7  |
        // +---------+-------+------+-------+------+------+-----+
        // | Example | Start | #len | 0x82  | SID  | RSSI | OPT |
        // +---------+-------+------+-------+------+------+-----+
        // 
        // +---------+-------+-------+--------+-----+
        // | Offset  |   8   | 9..10 |11..N-1 |  N  |
        // +---------+-------+-------+--------+-----+
        // | Example |  FID  |  HOP  |  DATA  | CRC |
        // +---------+-------+-------+--------+-----+

        private const Int32 FID_POS  = 8;

        private const Int32 HOP_POS  = 9;

        private const Int32 DATA_POS = 11;

        
        // ----------------------------------------
        // IFRAME
        // ----------------------------------------

        public static P0x82 Parse(Byte[] data)
        {
            ThrowIfWrongFrameTypeId(Packet.GetFrameType(data));

            UInt16 sid;
            Byte rssi;
            RfOptions options;

            PacketSidRssiOption.Parse(data, out sid, out rssi, out options);

            Byte fid = data[FID_POS];
            // HOP is big-endian: the bytes 0x01 0x02 give 0x0102 (258).
            UInt16 hop = Packet.GetAddressId(data, HOP_POS);
             

            // Returns an empty array when there are no data bytes.
            Byte[] payloadData = Packet.GetPayloadData(data, DATA_POS);

            return new P0x82(sid, rssi, options, fid, hop, payloadData);
        }


        public P0x82(UInt16 sid, Byte rssi, RfOptions options, Byte fid, UInt16 hop, Byte[] payloadData)
            :this(FrameTypeId.P0x82_RxData, sid, rssi, options, fid, hop, payloadData)
        {
        }


        /// <summary>
        /// Accessible to P0x90 so it can set its own type code; no field is validated here.
        /// </summary>
        protected P0x82(FrameTypeId ft, UInt16 sid, Byte rssi, RfOptions options, Byte fid, UInt16 hop, Byte[] payloadData)
            : base(ft, sid, rssi, options)
        {
            Fid = fid;
            Hop = hop;
            PayloadData = payloadData;
        }


        // ----------------------------------------
        // IPayloadData
        // ----------------------------------------

        public Byte[] PayloadData
        {
            get;
            private set;
        }
        // ----------------------------------------
        // ILastHope
        // ----------------------------------------

        public UInt16 Hop
        {
            get;
            private set;
        }


     
        public override byte[] Serialize()
        {
            List<Byte> buffer = new List<Byte>();

            buffer.AddRange(this.Body);
            
            Byte[] hopBuffer = BitConverter.GetBytes(Hop);

            buffer.Add(Fid);
            // BitConverter uses the host's byte order; on a little-endian host index 1 is the high
            // byte, so HOP goes out high byte first, as GetAddressId reads it.
            buffer.Add(hopBuffer[1]);
            buffer.Add(hopBuffer[0]);

            buffer.AddRange(PayloadData);

            // Resolves to the static Packet.Serialize(List<Byte>), which adds SOF, length and
            // checksum.
            return Serialize(buffer);
        }

        // ----------------------------------------
        // IFid
        // ----------------------------------------

        public Byte Fid
        {
            get;
            private set;
        }



        private static void ThrowIfWrongFrameTypeId(FrameTypeId ft)
        {
            switch (ft)
            {
                case FrameTypeId.P0x82_RxData:
                case FrameTypeId.P0x90_RxData:
                    break;

                default:
                    throw new InvalidOperationException("Wrong FrameTypeId for 0x82/0x90");
            }
        }
    }
}

/*
 * Represents the incoming I/O-state frame 0x84, which extends the P0x83 fields (temperature,
 * battery byte and I/O data items) with a frame id and a HOP address. Parse reads the sender
 * fields, FID at 8, HOP at 9 and 10, temperature at 11 and Vbat at 12, and hands the rest from
 * offset 13 to IoData0x83.IoData.Parse. Serialize writes the same fields back in that order, each
 * I/O item through its own Serialize.
 */
using System.Collections.Generic;
using System;

namespace Sellezo.SerialStarSdk
{
    //
    // 7.4. Фрейм с данными состояния линий ввода/вывода и их значениями от удаленного модема (0x83 или 0x84)
    //

    public class P0x84 : P0x83, ILastHope, IFid
    {
        // +---------+------+------+-------+------+------+-----+
        // | Offset  |  0   | 1..2 |   3   | 4..5 |  6   |  7  |
        // +---------+------+------+-------+------+------+-----+
        // | Example | Start| #len | 0x84  | SID  | RSSI | OPT |
        // +---------+------+------+-------+------+------+-----+
        // 
        // +---------+------+-------+------+------+--------+-----+
        // | Offset  |  8   | 9..10 |  11  |  12  |13..N-1 |  N  |
        // +---------+------+-------+------+------+--------+-----+
        // | Example | FID  |  HOP  |Temper| Vbat | IoData | CRC |
        // +---------+------+-------+------+------+--------+-----+

        private const Int32 FID_POS     = 8;

        private const Int32 HOP_POS     = 9;

        private const Int32 TEMR_POS    = 11;

        private const Int32 VBAT_POS    = 12;

        private const Int32 DATA_POS    = 13;

        // ----------------------------------------
        // IFRAME
        // ----------------------------------------

        public static new P0x84 Parse(Byte[] data)
        {
            // The type byte is not read; the frame's type comes from the constructor, which always
            // sets 0x84.
            UInt16 sid;
            Byte rssi;
            RfOptions options;

            PacketSidRssiOption.Parse(data, out sid, out rssi, out options);

            Byte fid = data[FID_POS];
    
            UInt16 hop = Packet.GetAddressId(data, HOP_POS);

            // Temperature and Vbat are stored as raw bytes without conversion.
            Byte temperature = data[TEMR_POS];

            Byte vbat = data[VBAT_POS];

            IoData0x83.IoData ioData = IoData0x83.IoData.Parse(data, DATA_POS);

            return new P0x84(sid, rssi, options, fid, hop, temperature, vbat, ioData);
        }



        /// <summary>
        /// Temperature, Vbat and IoData go to the P0x83 constructor together with the 0x84 type
        /// code.
        /// </summary>
        public P0x84(UInt16 sid, Byte rssi, RfOptions options, Byte fid, UInt16 hop, Byte temperature, Byte vbat, IoData0x83.IoData ioData)
            : base(FrameTypeId.P0x84_RxIoData, sid, rssi, options, temperature, vbat, ioData)
        {
            Fid = fid;
            Hop = hop;
        }


        // ----------------------------------------
        // ILastHope
        // ----------------------------------------

        public UInt16 Hop
        {
            get;
            private set;
        }


        /// <summary>
        /// Adds nothing to P0x83's answer; it only delegates.
        /// </summary>
        public override bool IsResponse(IPacket request)
        {            
            return base.IsResponse(request);
        }

       

        public override byte[] Serialize()
        {
            List<Byte> buffer = new List<Byte>();

            buffer.AddRange(this.Body);

            Byte[] hopBuffer = BitConverter.GetBytes(Hop);

            buffer.Add(Fid);
            buffer.Add(hopBuffer[1]);
            buffer.Add(hopBuffer[0]);
            buffer.Add(Temperature);
            buffer.Add(Vbat);

            // Items are written in the order IoData holds them, right after Vbat, so they land
            // from offset 13 as Parse expects.
            foreach (IoData0x83.IIODataItem item in IoData.Items)
            {
                buffer.AddRange(item.Serialize());
            }

            return Serialize(buffer);
        }

        // ----------------------------------------
        // IFid
        // ----------------------------------------

        public Byte Fid
        {
            get;
            protected set;
        }
    }
}

/*
 * Represents the incoming data frame 0x81 and accepts 0x8F frames in its type check. It holds the
 * sender address, the raw RSSI byte, the options and the received data. Parse takes the three
 * fixed fields through PacketSidRssiOption.Parse and the data from offset 8 up to the checksum.
 * Serialize rebuilds the same bytes from Body plus the data.
 */
using System;
using Sellezo.SerialStarSdk;
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk
{
    public class P0x81 : PacketSidRssiOption, IPayloadData
    {
        // +......+------+------+-------+------+-------+-----+--------+-----+
        // |Offset|  0   | 1..2 |   3   | 4..5 |   6   |  7  |8..N-1  |  N  |
        // +......+------+------+-------+------+-------+-----+--------+-----+
        // |Кодом.| Start| #len | 0x81  | SID  |  RSSI | OPT |  DATA  | CRC |
        // +......+------+------+-------+------+-------+-----+--------+-----+

        private const Int32 DATA_POS = 8;


        public static P0x81 Parse(Byte[] data)
        {
            // The type is checked before any field is read; the constructor itself does not check
            // it.
            ThrowIfWrongFrameTypeId(Packet.GetFrameType(data));

            UInt16 sid;
            Byte rssi;
            RfOptions options;

            PacketSidRssiOption.Parse(data, out sid, out rssi, out options);

            // Returns an empty array when there are no data bytes.
            Byte[] payloadData = Packet.GetPayloadData(data, DATA_POS);

            return new P0x81(sid, rssi, options, payloadData);
        }


        public P0x81(UInt16 sid, Byte rssi, RfOptions options, Byte[] payloadData)
            : this(FrameTypeId.P0x81_RxData, sid, rssi, options, payloadData)
        {
        }


        /// <summary>
        /// Options keep all eight bits, unlike the masked options of P0x01, so Serialize reproduces
        /// the parsed OPT byte exactly.
        /// </summary>
        protected P0x81(FrameTypeId ft, UInt16 sid, Byte rssi, RfOptions options, Byte[] payloadData)
            : base(ft, sid, rssi, options)
        {     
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
        // Packet
        // ----------------------------------------

        public override Byte[] Serialize()
        {
            List<Byte> buffer = new List<Byte>();

            buffer.AddRange(this.Body);
            // An empty payload gives a frame of nine bytes: SOF, two length bytes, five Body bytes
            // and the checksum.
            buffer.AddRange(PayloadData);

            return Packet.Serialize(buffer);
        }


        private static void ThrowIfWrongFrameTypeId(FrameTypeId ft)
        {
            switch (ft)
            {
                case FrameTypeId.P0x81_RxData:
                case FrameTypeId.P0x8F_RxData:
                    break;

                default:
                    throw new InvalidOperationException("Wrong FrameTypeId for 0x81/0x8F");
            }
        }
    }
}     

/*
 * Represents the outgoing data frame with type 0x01 (and, through the same code, 0x10): a frame
 * id, a 16-bit destination address, an options byte and up to 39 data bytes. Parse reads a
 * complete frame at fixed offsets and keeps only the option bits in OPT_BITS. Serialize writes
 * type, id and address through the inherited Body, then options and data, and lets
 * Packet.Serialize add SOF, length and checksum.
 */
using System;
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk
{
    //
    // 7.1. Фрейм с данными для передачи на удаленный модем (0x01 или 0x10)
    //


    public class P0x01 : PacketFidDid, IRfOptions, IPayloadData
    {
        /// <summary>
        /// Always builds a 0x01 frame; P0x10 passes its own type to the protected constructor.
        /// </summary>
        public P0x01(Byte fid, UInt16 did, Byte opt, Byte[] payloadData)
            :this(FrameTypeId.P0x01_TxData, fid, did, opt, payloadData)
        {
        }

        // +......+-------+------+-------+-----+------+-----+--------+-----+
        // |Offset|   0   | 1..2 |   3   |  4  | 5..6 |  7  |8..N-1  |  N  |
        // +......+-------+------+-------+-----+------+-----+--------+-----+
        // |Кодом.| Start | #len | 0x01  | FID | DID  | OPT |  DATA  | CRC |
        // +......+-------+------+-------+-----+------+-----+--------+-----+

        private const Int32 OPTS_POS  = 7;
        private const Int32 DATA_POS  = 8;
        private const Int32 OPT_BITS  = 0b01110011;
        /// <summary>
        /// With the five bytes before DATA (type, FID, two DID bytes, OPT), 39 data bytes make a
        /// length field of 44.
        /// </summary>
        private const Int32 MAX_PAYLOAD = 39;


        public static P0x01 Parse(Byte[] data)
        {
            Byte fid;
            UInt16 did;

            FrameTypeId ft = PacketFidDid.Parse(data, out fid, out did);

            // The type is checked here, not in the constructor, so Parse accepts both 0x01 and
            // 0x10 frames and keeps the type read from the frame.
            ThrowIfWrongFrameTypeId(ft);

            Byte opt = data[OPTS_POS];
            // Returns an empty array when the frame has no data bytes.
            Byte[] dat = Packet.GetPayloadData(data, DATA_POS);

            return new P0x01(ft, fid, did, opt, dat);
        }


        protected P0x01(FrameTypeId ft, Byte fid, UInt16 did, Byte opt, Byte[] payloadData)
            : base(ft, fid, did)
        {
            if(payloadData == null)
            {
                throw new ArgumentNullException("payloadData");
            }

            // An empty array is accepted; null is rejected above, so Serialize can append the
            // array.
            if (payloadData.Length > MAX_PAYLOAD)
            {
                throw new ArgumentOutOfRangeException($"Payload data length for the frame 0x01/0x10 can't be greater than MAX_PAYLOAD:{MAX_PAYLOAD}.");
            }

            // For example, opt 0xFF is stored as 0x73.
            Options = (RfOptions)(Byte)(opt & OPT_BITS);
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
        // IRfOptions
        // ----------------------------------------

        public RfOptions Options
        {
            get;
            private set;
        }

        // ----------------------------------------
        // Packet
        // ----------------------------------------

        public override Byte[] Serialize()
        {
            List<Byte> output = new List<Byte>();

            output.AddRange(this.Body);
            // Options hold only the OPT_BITS bits, so a parsed frame with other bits set
            // serializes with those bits cleared.
            output.Add((Byte)this.Options);
            output.AddRange(this.PayloadData);

            return Packet.Serialize(output);
        }

        private static void ThrowIfWrongFrameTypeId(FrameTypeId ft)
        {
            switch(ft)
            {
                case FrameTypeId.P0x01_TxData:
                case FrameTypeId.P0x10_TxData:
                    break;

                default:
                    throw new InvalidOperationException("Wrong FrameTypeId for P0x01 or P0x10");
            }
        }

    }
}

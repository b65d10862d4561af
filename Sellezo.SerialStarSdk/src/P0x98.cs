/*
 * Represents the remote AT response frame 0x98, which adds a frame id and a HOP address to the
 * P0x97 fields: mnemonic, status and a value. Parse reads fixed offsets up to the status byte at
 * 13. It then decodes the bytes from 14 up to the checksum, as raw bytes for the VR mnemonic or as
 * a big-endian integer otherwise. Serialize writes Body, FID and HOP and hands the buffer to the
 * inherited SerializeAtResponse before framing.
 */
using System.Collections.Generic;
using System;

namespace Sellezo.SerialStarSdk
{
    public class P0x98 : P0x97, ILastHope, IFid
    {
        // +---------+-------+------+-------+------+------+-----+-----+-------+--------+-----+--------+-----+
        // | Offset  |   0   | 1..2 |   3   | 4..5 |  6   |  7  |  8  | 9..10 | 11..12 | 13  |14..N-1 |  N  |
        // +---------+-------+------+-------+------+------+-----+-----+-------+--------+-----+--------+-----+
        // | Example | Start | #len | 0x98  | SID  | RSSI | OPT | FID |  HOP  |  ATM   | STS |  VAL   | CRC |
        // +---------+-------+------+-------+------+------+-----+-----+-------+--------+-----+--------+-----+


        private const Int32 FID_POS = 8;

        private const Int32 HOP_POS = 9;

        private const Int32 ATM_POS = 11;

        private const Int32 STS_POS = 13;

        private const Int32 APV_POS = 14;



        // ----------------------------------------
        // IFRAME
        // ----------------------------------------

        public static new P0x98 Parse(Byte[] data)
        {
            // The type byte is not read; the constructor always sets 0x98.
            UInt16 sid;
            Byte rssi;
            RfOptions options;

            PacketSidRssiOption.Parse(data, out sid, out rssi, out options);

            Byte fid = data[FID_POS];

            UInt16 hop = Packet.GetAddressId(data, HOP_POS);

            // The two bytes are decoded as Latin-1, so the comparison with "VR" is a byte-for-byte
            // match.
            String mnemonic = Packet.GetMnemonic(data, ATM_POS);

            // The cast does no range check, so an unknown status byte passes through as an unnamed
            // enum value.
            StatusAtCommand status = (StatusAtCommand)data[STS_POS];

            P0x98 frame;

            Int32 packLength;
            // For VR the value must be exactly 1 byte or VR_PmResponse.STRUCT_LENGTH bytes, and
            // ParamValue stays null. For other mnemonics 0 to 4 bytes give ParamValue, and
            // SuperValue stays null. Any other length throws ArgumentOutOfRangeException.
            if (mnemonic == "VR")
            {
                Byte[] superValue;
                packLength = Packet.GetSuperValue(data, APV_POS, out superValue);

                frame = new P0x98(
                    sid,
                    rssi,
                    options,
                    fid, hop,
                    mnemonic,
                    status,
                    null,
                    packLength,
                    superValue);
            }
            else
            {
                Int32? paramValue;
                packLength = Packet.GetParamValue(data, APV_POS, out paramValue);

                frame = new P0x98(
                    sid,
                    rssi,
                    options,
                    fid, hop,
                    mnemonic,
                    status,
                    paramValue,
                    packLength,
                    null);
            }

            return frame;
        }


        public P0x98(UInt16 sid, Byte rssi, RfOptions options, Byte fid, UInt16 hop, String mnemonic, StatusAtCommand status, Int32? paramValue, Int32 packLength, Byte[] superValue = null)
            : base(FrameTypeId.P0x98_RxAtRem, sid, rssi, options, mnemonic, status, paramValue, packLength, superValue)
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



        public override byte[] Serialize()
        {
            List<Byte> buffer = new List<Byte>();

            buffer.AddRange(this.Body);

            Byte[] hopBuffer = BitConverter.GetBytes(Hop);

            buffer.Add(Fid);
            // HOP goes out high byte first on a little-endian host, matching GetAddressId in
            // Parse.
            buffer.Add(hopBuffer[1]);
            buffer.Add(hopBuffer[0]);

            SerializeAtResponse(buffer);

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
    }
}

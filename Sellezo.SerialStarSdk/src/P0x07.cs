/*
 * Represents the local AT command frame 0x07 and is the base for 0x08 and 0x09, which share its
 * layout: type, frame id, a two-character mnemonic and an optional big-endian parameter of 0 to 4
 * bytes before the checksum. Parse derives PackLength from how many bytes lie between offset 7 and
 * the checksum. Serialize writes the parameter back with that same byte count, so ParamValue and
 * PackLength have to agree.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Sellezo.SerialStarSdk
{
    public class P0x07 : Packet, IPacketAtParameter, IFid
    {
        // +......+------+------+---+-------+-----+---+-----+-----+---+
        // |Offset|   0  |   1  | 2 |   3   |  4  | 5 | 6 | 7..C| D |
        // +......+------+------+---+-------+-----+---+---+-----+---+
        // |Сontent|Start |#len|   | 0x07  | FID |AT |   |param| CRC|
        // +......+------+------+---+-------+-----+---+---+-----+---+

        private const Int32 FID_POS = 4;

        private const Int32 AT_POS = 5;

        /// <summary>
        /// The parameter starts right after the two mnemonic bytes at offsets 5 and 6.
        /// </summary>
        private const Int32 PV_POS = 7;


        public static P0x07 Parse(Byte[] data)
        {
            FrameTypeId ft = Packet.GetFrameType(data);

            ThrowIfWrongFrameTypeId(ft);

            byte fid = data[FID_POS];

            String mnemonic = Packet.GetMnemonic(data, AT_POS);

            Int32 packLength;
            Int32? paramValue;
            // Throws ArgumentOutOfRangeException when more than four parameter bytes are present;
            // zero bytes leave paramValue null.
            packLength = Packet.GetParamValue(data, PV_POS, out paramValue);

            return new P0x07(ft, fid, mnemonic, paramValue, packLength);
        }




        /// <summary>
        /// packLength defaults to 0, but Serialize needs a value from 1 to 4 whenever paramValue is
        /// given.
        /// </summary>
        public P0x07(Byte fid, String mnemonic, Int32? paramValue = null, Int32 packLength = 0)
            :this(FrameTypeId.P0x07_TxAt, fid, mnemonic, paramValue, packLength)
        {    
        }


        protected P0x07(FrameTypeId ft, Byte fid, String mnemonic, Int32? paramValue, Int32 packLength)
            : base(ft)
        {
            ThrowIfWrongFrameTypeId(ft);

            // A null and an empty mnemonic both throw ArgumentNullException.
            if(String.IsNullOrEmpty(mnemonic))
            {
                throw new ArgumentNullException("mnemonic");
            }

            Fid = fid;
            Mnemonic = mnemonic;
            ParamValue = paramValue;
            PackLength = packLength;
        }

        
        public Byte Fid
        {
            get;
            private set;
        }
              

        public String Mnemonic
        {
            get;
            private set;
        }

        public Int32 PackLength
        {
            get;
            private set;
        }

        public Int32? ParamValue
        {
            get;
            private set;
        }


        public override byte[] Serialize()
        {
            List<Byte> buffer = new List<Byte>();

            Byte[] atMnemBuffer = Encoding.GetBytes(Mnemonic);

            // Computed before the HasValue check; it returns null when there is no parameter, and
            // throws when there is one and PackLength is outside 1 to 4.
            Byte[] paramBuffer = Packet.GetBytes(this);

            buffer.Add((Byte)base.FrameType);
            buffer.Add(Fid);           
            // Latin-1 maps each character to one byte, so a two-character mnemonic gives two
            // bytes; longer strings are written in full.
            buffer.AddRange(atMnemBuffer);

            if (ParamValue.HasValue)
            {
                buffer.AddRange(paramBuffer);
            }
            
            return Packet.Serialize(buffer);
        }



        private static void ThrowIfWrongFrameTypeId(FrameTypeId ft)
        {
            switch (ft)
            {
                case FrameTypeId.P0x07_TxAt:
                case FrameTypeId.P0x08_TxAt:
                case FrameTypeId.P0x09_TxAt:
                    break;

                default:
                    throw new InvalidOperationException("Wrong FrameTypeId for P0x07");
            }
        }
    }
}

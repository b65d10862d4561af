/*
 * Base for every frame class and home of the shared byte-level helpers. A frame is SOF 0x7E, a
 * big-endian 16-bit length counting the bytes from the type byte up to but not including the
 * checksum, the type at index 3, the fields, and a checksum byte. ThrowCheckout validates a
 * received frame, and ParseAny then dispatches it by type through FrameStaticLibrary. Subclasses
 * build the bytes from the type onward and pass them to Serialize(List<Byte>), which adds the
 * header and checksum.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace Sellezo.SerialStarSdk
{
    public abstract class Packet : IPacket
    {

        public const Byte SOF = 0x7E;

        internal const Int32 META_LENGTH =  4;   // SOF + LEN (2) + CRC

        /// <summary>
        /// Bounds for the length field; adding META_LENGTH gives MIN_LENGTH 6 and MAX_LENGTH 49 for
        /// whole frames.
        /// </summary>
        private const Int32 MIN_PAYLOAD  =  2;

        private const Int32 MAX_PAYLOAD  = 45;

        public  const Int32 MIN_LENGTH   =  6;

        private const Int32 MAX_LENGTH   = 49;

        private const Int32 LEN_POS      =  1;

        internal const Int32 TYPE_POS     =  3;

        private const Int32 DATA_POS     =  4;

        /// <summary>
        /// ISO-8859-1 maps each byte 0 to 255 to one character and back, so a two-byte mnemonic
        /// round-trips as two characters.
        /// </summary>
        internal static readonly Encoding Encoding = Encoding.GetEncoding("ISO-8859-1");



        public abstract Byte[] Serialize();



        /// <summary>
        /// Reads the length field of a frame starting at offset and returns the whole frame length,
        /// or -1 when the field is outside 2 to 45. Example: length bytes 0x00 0x05 give 9. Needs
        /// bytes up to offset + 2; the type and checksum are not checked.
        /// </summary>
        public static Int32 TryFrameLength(Byte[] data, Int32 offset)
        {
            Int32 payloadLength = GetLength(data, offset + LEN_POS);

            if (payloadLength < MIN_PAYLOAD || payloadLength > MAX_PAYLOAD)
            {
                payloadLength = -1;
            }
            else
            {
                payloadLength += META_LENGTH;
            }
           
            return payloadLength;
        }


        public static IPacket ParseAny(Byte[] data)
        {
            // Validation must come first, because the parsers index fixed offsets and trust the
            // type byte.
            ThrowCheckout(data);

            FrameTypeId ft = GetFrameType(data);

            // ThrowCheckout only proves the type is a defined enum value; this check covers
            // defined types that have no parser in the table.
            if (!FrameStaticLibrary.Items.ContainsKey(ft))
            {
                throw new KeyNotFoundException(string.Format("FrameStaticLibrary is not contains {0} value.", ft));
            }
           
            return FrameStaticLibrary.Items[ft].Parser.Invoke(data);
        }

        // by offset returns if it is a a byte FrameTypeId
        public static bool TryFrameType(Byte[] data, Int32 offset)
        {
            Boolean result = true;
            Byte b = data[offset + TYPE_POS];
            // A type byte of 0 is rejected as well as undefined values.
            if (!Enum.IsDefined(typeof(FrameTypeId), b) || b == 0)
            {
                result = false;
            }
            return result;
        }

        internal static void ThrowCheckout(Byte[] data)
        {
            if(data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Length bounds are checked before any indexing, so indexes 0 to 3 used below exist.
            if(data.Length > MAX_LENGTH)
            {
                throw new InvalidOperationException($"Frame length {data.Length} can't be greater than MAX_LENGTH {MAX_LENGTH}.");
            }

            if(data.Length < MIN_LENGTH)
            {
                throw new InvalidOperationException($"Frame length {data.Length} can't be less than MIN_LENGTH {MIN_LENGTH}.");
            }

            if(data[0x00] != Packet.SOF)
            {
                throw new InvalidOperationException("Frame must start from SOF byte value.");
            }

            Int32 meta = Packet.GetLength(data, LEN_POS);
            Int32 length = data.Length - META_LENGTH;
            // Example: a 9-byte array must carry length 5.
            if (meta != length)
            {
                throw new InvalidOperationException($"Wrong frame length, meta {meta} != {length}. At full length {data.Length}.");
            }

            Byte frameType = data[Packet.TYPE_POS];
            if (!Enum.IsDefined(typeof(FrameTypeId), frameType) || frameType == 0)
            {
                throw new InvalidOperationException($"Unknown FrameTypeId 0x{frameType:X2}.");
            }

            if(!CheckSum.Checkout(data))
            {
                throw new InvalidOperationException("Wrong checksum.");
            }
        }


        internal static Byte[] Serialize(List<Byte> body)
        {
            // On a little-endian host lenBuffer[1] is the high byte of the count, so the length is
            // written high byte first, as GetLength reads it.
            Byte[] lenBuffer = BitConverter.GetBytes(body.Count);

            // Modifies the caller's list in place. The trailing 0 is a placeholder that
            // CheckSum.Paste overwrites, and it stays outside the counted length.
            body.Insert(0x0, Packet.SOF);
            body.Insert(0x1, lenBuffer[1]);
            body.Insert(0x2, lenBuffer[0]);
            body.Add(0x0);

            Byte[] serialized = body.ToArray();
            CheckSum.Paste(serialized);

            return serialized;
        }


        /// <summary>
        /// Copies from dataPos up to, but not including, the checksum. Returns an empty array when
        /// there are no data bytes.
        /// </summary>
        internal static Byte[] GetPayloadData(Byte[] full, Int32 dataPos)
        {
            Byte[] payloadData = new Byte[0];

            // Example: a 10-byte frame with dataPos 8 gives one data byte, the one at index 8.
            Int32 dataLength = full.Length - 1 - dataPos;
            if (dataLength > 0)
            {
                payloadData = new Byte[dataLength];
                Array.Copy(full, dataPos, payloadData, 0, payloadData.Length);
            }

            return payloadData;
        }


        internal static FrameTypeId GetFrameType(Byte[] full)
        {
            // Casts without checking; ThrowCheckout and TryFrameType do the checking.
            return (FrameTypeId)full[TYPE_POS];
        }


        internal static UInt16 GetAddressId(Byte[] full, Int32 offset)
        {
            // Big-endian: 0x12 0x34 gives 0x1234.
            return (UInt16)((full[offset + 0x00] << 8) + full[offset + 0x01]);
        }



        internal static String GetMnemonic(Byte[] full, Int32 offset)
        {
            return Encoding.GetString(full, offset, 2);
        }


        internal static Int32 GetParamValue(Byte[] full, Int32 offset, out Int32? paramValue)
        {
            paramValue = null;

            // The count of bytes between offset and the checksum decides the width. Example: three
            // bytes 0x01 0x02 0x03 give 0x010203 (66051). With four bytes and the first at 0x80 or
            // above, the result is negative.
            Int32 packLength = full.Length - 1 - offset;

            //
            // 0: Ничего, 
            // 1: 8 бит INT, 
            // 2: 16 бит INT, 
            // 3: 24 бит INT, 
            // 4: 32 бит INT
            //

            //P0x07_AtSetRequestQueue
            //P0x08_AtSetRequest
            //P0x09_AtSetCommit
            //7.2. Фреймы с локальными AT командами модема (0x07 и 0x08 или 0x09)


            switch (packLength)
            {
                case 0:
                    break;

                case 1:
                    paramValue = full[offset + 0x00];
                    break;

                case 2:
                    paramValue = (full[offset + 0x00] << 8) + full[offset + 0x01];
                    break;

                case 3:
                    paramValue =  (full[offset + 0x00] << 16) + (full[offset + 0x01] << 8) + full[offset + 0x02];
                    break;

                case 4:
                    paramValue = (full[offset + 0x00] << 24) + (full[offset + 0x01] << 16) + (full[offset + 0x02] << 8) + full[offset + 0x03];
                    break;

                default:
                    throw new ArgumentOutOfRangeException("packLength");
            }

            return packLength;
        }



        internal static Int32 GetSuperValue(Byte[] full, Int32 offset, out Byte[] superValue)
        {
            superValue = null;

            // Only two widths are accepted: a single byte or a full VR_PmResponse structure. The
            // bytes are copied, not decoded.
            Int32 packLength = full.Length - 1 - offset;


            switch (packLength)
            {
                case 1:
                    superValue = new Byte[1];
                    superValue[0] = full[offset + 0x00];
                    break;

                case VR_PmResponse.STRUCT_LENGTH:
                    superValue = new Byte[VR_PmResponse.STRUCT_LENGTH];
                    Array.Copy(full, offset, superValue, 0, VR_PmResponse.STRUCT_LENGTH);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("packLength");
            }

            return packLength;
        }


        
        /// <summary>
        /// Inverse of GetParamValue: on a little-endian host it writes the low PackLength bytes of
        /// ParamValue, most significant first. Example: 0x1234 with PackLength 2 gives 0x12 0x34.
        /// Higher bytes are dropped, so 0x10000 with PackLength 2 gives 0x00 0x00. Returns null
        /// when ParamValue is empty.
        /// </summary>
        internal static Byte[] GetBytes(IPacketAtParameter atp)
        { 
            Byte[] data = null;

            if(atp.ParamValue.HasValue)
            {
                Byte[] buffer = BitConverter.GetBytes(atp.ParamValue.Value);

                switch(atp.PackLength)
                {
                    case 1:
                        data = new Byte[] { buffer[0] };
                        break;

                    case 2:
                        data = new Byte[] { buffer[1], buffer[0] };
                        break;

                    case 3:
                        data = new Byte[] { buffer[2], buffer[1], buffer[0] };
                        break;

                    case 4:
                        data = new Byte[] { buffer[3], buffer[2], buffer[1], buffer[0] };
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("PackLength");
                }
            }      

            return data;
        }


        internal static Int32 FromTwos(byte value)
        {
            // Reads the byte as signed two's complement: 0xB5 gives 53 - 128 = -75, and 0x10 gives
            // 144 - 128 = 16.
            return (0x80 ^ value) - 0x80; 
        }


        private static Int32 GetLength(Byte[] data, Int32 offset)
        {
            // Big-endian 16-bit length: 0x00 0x2D gives 45.
            return (data[offset + 0x00] << 8) + data[offset + 0x01];
        }


        protected Packet(FrameTypeId ft)
        {
            FrameType = ft;
        }


        // ----------------------------------------
        // IPacket
        // ----------------------------------------

        public FrameTypeId FrameType
        {
            get;
            protected set;
        }
    }
}

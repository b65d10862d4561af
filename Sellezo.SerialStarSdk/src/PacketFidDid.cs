using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Base for frames that start with FID at offset 4 and a big-endian destination id at offsets 5
    /// and 6.
    /// </summary>
    public abstract class PacketFidDid : Packet, IFid, IDid
    {
        private const Int32 FID_POS = 4;
        private const Int32 DID_POS = 5;


        // 7.1. Фрейм с данными для передачи на удаленный модем (0x01 или 0x10)
        // 7.2. Фрейм с данными для передачи на удаленный модем с применением механизма “Менеджера фреймов” (0x0F)     
        // 
        // 7.2 Фреймы состояния (0x8A и 0x8B)
        protected static FrameTypeId Parse(Byte[] data, out Byte fid, out UInt16 did)
        {
            // Does not validate the frame type. Each subclass checks it separately.
            fid = data[FID_POS];
            did = Packet.GetAddressId(data, DID_POS);
            return Packet.GetFrameType(data);
        }


        protected PacketFidDid(FrameTypeId ft, Byte fid, UInt16 did)
            : base(ft)
        {
            Fid = fid;
            DestinationId = did;
        }


        // ----------------------------------------
        // IFid
        // ----------------------------------------

        public Byte Fid
        {
            get;
            private set;
        }


        // ----------------------------------------
        // IDid
        // ----------------------------------------

        public UInt16 DestinationId
        {
            get;
            private set;
        }

        /// <summary>
        /// Rebuilt on every read. It holds the type, FID and DID with the high byte first, ready to
        /// pass to Packet.Serialize.
        /// </summary>
        protected Byte[] Body
        {
            get
            {
                Byte[] did = BitConverter.GetBytes(DestinationId);

                return new Byte[] { (Byte)FrameType, Fid, did[1], did[0] };
            }
        }
    }
}

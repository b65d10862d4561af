using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Base for received frames: a big-endian sender id at offset 4, raw RSSI at offset 6 and
    /// options at offset 7.
    /// </summary>
    public abstract class PacketSidRssiOption : Packet, ISidRssiOption, IRfOptions
    {
        private const Int32 SID_POS  = 4;

        private const Int32 RSSI_POS = 6;

        private const Int32 OPTS_POS = 7;

        // 7.3. Фрейм с данными полученными от удаленного модема и предназначенными для выдачи в UART (0x81 или 0x90)
        // 7.4. Фрейм с данными состояния линий ввода/вывода и их значениями от удаленного модема (0x83 или 0x84)
        // 7.5. AT- фрейм с командами локального и удаленного модема (0x97 или 0x98)
        protected static void Parse(Byte[] data, out UInt16 sid, out Byte rssi, out RfOptions options)
        {
            sid = Packet.GetAddressId(data, SID_POS);
            rssi = data[RSSI_POS];
            // The options byte is cast without masking, unlike P0x01, so every bit is kept.
            options = (RfOptions)data[OPTS_POS];
        }


        protected PacketSidRssiOption(FrameTypeId ft, UInt16 sid, Byte rssi, RfOptions options)
            : base(ft)
        {
            SenderId = sid;
            Rssi = rssi;
            Options = options;
            // Derived once from the raw byte and not recomputed. For example, Rssi 0xB0 gives
            // RssiDbm -80.
            RssiDbm = Packet.FromTwos(Rssi);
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
        // ISidRssi
        // ----------------------------------------

        public Byte Rssi
        {
            get;
            private set;
        }

        public UInt16 SenderId
        {
            get;
            private set;
        }


        public Int32 RssiDbm
        {
            get;
            private set;
        }

        /// <summary>
        /// The order is the type, SID with the high byte first, RSSI and OPT, matching offsets 3 to
        /// 7.
        /// </summary>
        protected Byte[] Body
        {
            get
            {
                Byte[] sid = BitConverter.GetBytes(SenderId);

                return new Byte[] { (Byte)FrameType, sid[1], sid[0], Rssi, (Byte)Options };
            }
        }
    }
}

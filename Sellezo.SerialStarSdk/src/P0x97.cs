using System;
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Reply from a remote node to a remote AT command (0x17). It carries the sender header, a
    /// two-character mnemonic, a status and an optional parameter.
    /// </summary>
    public class P0x97 : PacketSidRssiOption, IPacketAtParameterResponse, IPacketAtParameter, IPacket, IPacketAtStatus, IResponse, ISuperValue {
        /// <summary>
        /// The mnemonic takes two bytes, AT_POS and AT_POS+1, which is why the status is at 10.
        /// </summary>
        const int AT_POS = 8;       // position of the specific data in the input byte[] data. Mnemonic of the AT - Command
        const int STS_POS = 10;     // position of the specific data in the input byte[] data. Status code of command execution on the local node
        const int PV_POS = 11;      // position of the specific data in the input byte[] data. Parameter value

        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of P0x97 class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x97 class.
        /// </summary>
        public static P0x97 Parse(byte[] data) {
            //Common part of the frame
            PacketSidRssiOption.Parse(data, out ushort sid, out byte rssi, out RfOptions options);

            //Specific properties of an AT-Command response (command parameters)
            var mnemonic = GetMnemonic(data, AT_POS);
            var status = (StatusAtCommand)data[STS_POS];

            P0x97 at;

            // "VR" is the only mnemonic whose parameter is read as a raw byte array; every other
            // mnemonic is read as an integer value.
            if (mnemonic == "VR") {
                var paramLength = GetSuperValue(data, PV_POS, out byte[] superValue);
                // ParamValue is null for "VR", which makes Serialize choose SuperValue when it
                // writes the frame.
                at = new P0x97(sid, rssi, options, mnemonic, status, null, paramLength, superValue);
            } else {
                // Unlike P0x87, the status is not checked here, so the parameter is read even when
                // the status reports an error.
                var paramLength = GetParamValue(data, PV_POS, out int? paramValue);
                at = new P0x97(sid, rssi, options, mnemonic, status, paramValue, paramLength);
            }


            return at;
        }

        /// <summary>
        /// Default constructor of the <c>P0x97</c> class<br/>
        /// </summary>
        public P0x97(ushort sid, byte rssi, RfOptions options, string mnemonic, StatusAtCommand status, int? paramValue, int packLength, byte[] superValue = null)
            : this(FrameTypeId.P0x97_RxAtRem, sid, rssi, options, mnemonic, status, paramValue, packLength, superValue) {
        }

        #endregion // Parse-Serialize

        #region Constructor
        /// <summary>
        /// Constructor for the descendants of the <c>P0x97</c> class<br/>
        /// </summary>
        protected P0x97(FrameTypeId ft, ushort sid, byte rssi, RfOptions options, string mnemonic, StatusAtCommand status, int? paramValue, int packLength, byte[] superValue = null) : base(ft, sid, rssi, options) {
            Mnemonic = mnemonic;
            ParamValue = paramValue;
            PackLength = packLength;
            Status = status;
            SuperValue = superValue;

        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// A mnemonic name of the AT - Command
        /// </summary>
        public string Mnemonic { get; }

        /// <summary>
        /// Length of the frame where value of the AT-Command parameter placed in
        /// </summary>
        public int PackLength { get; }

        /// <summary>
        /// The parameter value of a 4-byte length or <c>null</c> for super value frame
        /// </summary>
        public int? ParamValue { get; }

        /// <summary>
        /// Status code of command execution on the local node
        /// </summary>
        public StatusAtCommand Status { get; }

        #endregion Properties


        /// <summary>
        /// The frame is a respone on the P0x17 command
        /// </summary>
        public bool IsResponse(IPacket request) {
            // The order matters: the type check comes first, so the P0x17 cast below always
            // succeeds.
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // Must be P0x17_TxAtRem
            if (request.FrameType != FrameTypeId.P0x17_TxAtRem)
                return false;

            // Mnemonic == 'IO' then IoData sampling
            if (Mnemonic == "IO")
                return false;

            // "IO" replies are excluded above because P0x83 claims them. Otherwise the node id and
            // the mnemonic must both match the request.
            var at = request as P0x17;
            if (SenderId != at.DestinationId || Mnemonic != at.Mnemonic)
                return false;

            return true;
        }

        /// <summary>
        /// Value of the super value type AT-Command
        /// </summary>
        public byte[] SuperValue { get; }

        public override byte[] Serialize() {
            List<byte> list = new List<byte>();
            list.AddRange(Body);

            SerializeAtResponse(list);

            return Packet.Serialize(list);
        }

        /// <summary>
        /// Serialize the AT-Command response part of the frame
        /// </summary>
        protected void SerializeAtResponse(List<byte> body) {
            body.AddRange(Packet.Encoding.GetBytes(Mnemonic));
            body.Add((byte)Status);

            // ParamValue has priority. SuperValue is written only when there is no integer value,
            // and nothing is written when both are absent.
            if (ParamValue.HasValue) {
                body.AddRange(GetBytes(this));
            } else {
                if (SuperValue != null)
                    body.AddRange(SuperValue);
            }
        }

    }

}

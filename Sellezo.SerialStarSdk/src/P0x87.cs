using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Represents an AT-command response data frame.<br/>
    /// The application can interact with the modules with the help of command or command group.<br/>
    /// All commands, except TM command, are applied immediately and do not require TM command for application.<br/>
    /// </summary>
    public class P0x87 : Packet, IFid, IPacketAtParameterResponse, IPacketAtParameter, IPacket, IPacketAtStatus, IResponse, ISuperValue {
        /// <summary>
        /// Local AT responses have no sender header, so the fields start right after the frame type
        /// at byte 4.
        /// </summary>
        const int FID_POS = 4;      // position of the specific data. Frame Id of the request
        const int AT_POS = 5;       // position of the specific data. Mnemonic of the AT - Command
        const int STS_POS = 7;      // position of the specific data. Status code of command execution on the local node
        const int PV_POS = 8;       // position of the specific data. Parameter value

        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of P0x87 class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x87 class.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantCast")]
        public static P0x87 Parse(byte[] data) {
            // The type id is read from the data because this class covers 0x87, 0x88 and 0x89;
            // anything else throws.
            FrameTypeId ft = GetFrameType(data);
            ThrowIfWrongFrameTypeId(ft);

            var fid = data[FID_POS];
            var mnemonic = GetMnemonic(data, AT_POS);
            var status = (StatusAtCommand)data[STS_POS];

            P0x87 at;

            // When the status is not Ok, no parameter is read, and PackLength is set to 0 with no
            // value at all.
            if (status != StatusAtCommand.Ok)
                at = new P0x87(ft, fid, mnemonic, null, 0, status);
            else
            {
                if (mnemonic == "VR") {
                    var paramLength = GetSuperValue(data, PV_POS, out byte[] superValue);
                    at = new P0x87(ft, fid, mnemonic, null, paramLength, status, superValue);
                } else {
                    var paramLength = GetParamValue(data, PV_POS, out int? paramValue);
                    at = new P0x87(ft, fid, mnemonic, paramValue, paramLength, status);
                }
            }

            return at;
        }

        /// <summary>
        /// Default constructor of the P0x87 class<br/>
        /// </summary>
        public P0x87(byte fid, string mnemonic, int? paramValue, int packLength, StatusAtCommand status)
            : this(FrameTypeId.P0x87_RxAt, fid, mnemonic, paramValue, packLength, status) {
        }
        #endregion // Parse-Serialize

        #region Constructor
        /// <summary>
        /// Constructor for the particular class inherited from the P0x87 class
        /// </summary>
        protected P0x87(FrameTypeId ft, byte fid, string mnemonic, int? paramValue, int packLength, StatusAtCommand status, byte[] superValue = null) : base(ft) {

            ThrowIfWrongFrameTypeId(ft);

            if (String.IsNullOrEmpty(mnemonic))
                throw new ArgumentNullException(nameof(mnemonic));

            Fid = fid;
            Mnemonic = mnemonic;
            PackLength = packLength;
            ParamValue = paramValue;
            Status = status;
            SuperValue = superValue;

        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The request Frame Id (e.g. 0x01,0x0F,0x10 or 0x17 frames)
        /// </summary>
        public byte Fid { get; }

        /// <summary>
        /// A mnemonic name of the AT - Command
        /// </summary>
        public string Mnemonic { get; }


        /// <summary>
        /// Length of the frame where value of the AT-Command parameter placed in
        /// </summary>
        public int PackLength { get; }

        /// <summary>
        /// The parameter value of a 4-byte length or null for super value frame
        /// </summary>
        public int? ParamValue { get; }

        /// <summary>
        /// Status code of command execution on the local node
        /// </summary>
        public StatusAtCommand Status { get; }

        #endregion Properties


        /// <summary>
        /// This frame is a respone on the P0x07, P0x08 or P0x09 command
        /// </summary>
        public bool IsResponse(IPacket request) {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // A response type is its request type with the high bit set: for example
            // 0x07|0x80=0x87, 0x08 gives 0x88 and 0x09 gives 0x89.
            if ((byte)FrameType != ((byte)request.FrameType | 0x80))
                return false;

            // The type check above makes sure the request is a local AT frame, and both the frame
            // id and the mnemonic must match.
            if(Fid != (request as IFid).Fid || Mnemonic != (request as IPacketAtParameter).Mnemonic)
                return false;

            return true;
        }

        /// <summary>
        /// Value of the super value type AT-Commands
        /// </summary>
        public byte[] SuperValue { get; }

        public override byte[] Serialize() {
            var at = Packet.Encoding.GetBytes(Mnemonic);

            // The type byte is written explicitly, because this frame has no header body with it;
            // the layout is type, fid, mnemonic, status, then the parameter.
            List<byte> list = new List<byte>
            {
                (byte)FrameType,
                Fid
            };
            list.AddRange(at);
            list.Add((byte)Status);

            if (ParamValue is not null) {
                list.AddRange(GetBytes(this));
            } else {
                if (SuperValue != null) {
                    list.AddRange(SuperValue);
                }
            }

            return Packet.Serialize(list);

        }
        /// <summary>
        /// The range 0x87..0x89 is inclusive; it is checked both in Parse and in the constructor.
        /// </summary>
        private static void ThrowIfWrongFrameTypeId(FrameTypeId ft) {
            var typeId = (byte)ft;
            if (typeId < 0x87 || typeId > 0x89)
                throw new System.InvalidOperationException("Wrong FrameTypeId for P0x87");
        }

    }

}

using System;
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Remote AT command request: the frame id and destination, an options byte, a two-character
    /// mnemonic and an optional parameter that starts at PV_POS.
    /// </summary>
    public class P0x17 : PacketFidDid, IPacketAtParameter, IPacket {
        const int OPT_POS = 7;      // position of the specific data in the input byte[] data. Special frame properties
        const int AT_POS = 8;       // position of the specific data in the input byte[] data. Mnemonic of the AT - Command
        const int PV_POS = 10;      // position of the specific data in the input byte[] data. Parameter value of the AT-Command

        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of P0x17 class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x17 class.
        /// </summary>
        public static P0x17 Parse(byte[] data) {
            //Common part of the frame
            PacketFidDid.Parse(data, out byte fid, out ushort did);

            //Specific properties of the AT-Command request (command parameters)
            var options = (RfOptionsAt)data[OPT_POS];
            // This reads two bytes at AT_POS, so the parameter begins two bytes further on, at
            // PV_POS 10.
            var mnemonic = GetMnemonic(data, AT_POS);
            var packLength = GetParamValue(data, PV_POS, out int? paramValue);
            return new P0x17(fid, did, options, mnemonic, paramValue, packLength);
        }

        /// <summary>
        /// Default constructor of the P0x17 class<br/>
        /// </summary>
        public P0x17(byte fid, ushort did, RfOptionsAt opt, string mnemonic, int? paramValue = null, int packLength = 0)
            : base(FrameTypeId.P0x17_TxAtRem, fid, did) {
            // An empty mnemonic is rejected as well as a null one, and it raises
            // ArgumentNullException in both cases.
            if (String.IsNullOrEmpty(mnemonic))
                throw new ArgumentNullException(nameof(mnemonic));

            Options = opt;
            Mnemonic = mnemonic;
            ParamValue = paramValue;
            PackLength = packLength;
        }

        #endregion // Parse-Serialize

        #region Properties
        /// <summary>
        /// Special frame properties
        /// </summary>
        public RfOptionsAt Options { get; }

        /// <summary>
        /// A mnemonic name of the AT-Command
        /// </summary>
        public string Mnemonic { get; }

        /// <summary>
        /// Length of the frame where value of the AT-Command parameter placed in
        /// pParams[10] references to the beginning of the parameter value (if AT-Command has a parameter)
        /// </summary>
        public int PackLength { get; }

        /// <summary>
        /// Value of the AT-Command parameter or null for super value type
        /// </summary>
        public int? ParamValue { get; }

        #endregion Properties

        public override byte[] Serialize() {
            var at = Packet.Encoding.GetBytes(Mnemonic);
            // The parameter bytes are computed whether or not they are used; they are appended
            // only when ParamValue has a value.
            var param = GetBytes(this);

            // The layout is the body, then the options byte, then the mnemonic, then the
            // parameter, in that order to match the positions Parse uses.
            var list = new List<byte>(Body) {
                (byte)Options
            };

            list.AddRange(at);

            if (ParamValue is not null)
                list.AddRange(param);

            return Serialize(list);
        }
    }
}

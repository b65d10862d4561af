using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Dtores data to send to a specific SmartSerialStar with Acknowledge and Addressing. Max Payload 39 bytes
    /// </summary>
    public class P0x0F : PacketFidDid, IPayloadData {
        /// <summary>
        /// Send frame carrying a payload; the payload runs from DATA_POS to the end of the frame.
        /// </summary>
        const int DATA_POS = 7;     // position of the specific data in the input byte[] data. Data in frame OPT-bytes not included
        /// <summary>
        /// The limit is enforced in the constructor, so Parse also throws on frames with a longer
        /// payload.
        /// </summary>
        const int MAX_PAYLOAD = 39;

        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of P0x0F class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x0F class.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantCast")]
        public static P0x0F Parse(byte[] data) {
            //Common part of the frame
            PacketFidDid.Parse(data, out byte fid, out ushort did);

            //Specific properties of the frame
            var payloadData = GetPayloadData(data, DATA_POS);
            return new P0x0F(fid, did, payloadData);
        }

        /// <summary>
        /// Default constructor of the P0x0F class<br/>
        /// </summary>
        public P0x0F(byte fid, ushort did, byte[] payloadData) : base(FrameTypeId.P0x0F_TxData, fid, did) {
            // A null payload throws, but an empty array is accepted.
            if (payloadData == null)
                throw new ArgumentNullException(nameof(payloadData));

            if (payloadData.Length > MAX_PAYLOAD)
                throw new ArgumentOutOfRangeException($"Payload data length for the frame 0x01/0x10 can't be greater than MAX_PAYLOAD:{MAX_PAYLOAD}.");

            PayloadData = payloadData;
        }
        #endregion // Parse-Serialize

        #region Properties

        public byte[] PayloadData { get; }
        #endregion Properties


        public override byte[] Serialize() {

            var list = new List<byte>();
            list.AddRange(Body);

            list.AddRange(PayloadData);

            return Packet.Serialize(list);
        }
    }
}

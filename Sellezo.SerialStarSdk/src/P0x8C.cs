using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Represents a confirmation of delivery.<br/>
    /// This confirmation is needed for 0x01, 0x10 and broadcast frames<br/>
    /// in order to provide a reliable data transfer over the wireless network.
    /// </summary>
    public class P0x8C : PacketSidRssiOption, IFid, IRemoteAcknowledge {

        /// <summary>
        /// Delivery confirmation sent by the remote node, carrying the frame id of the frame it
        /// confirms.
        /// </summary>
        const int FID_POS = 8;   // position of the Fid in the input byte[] data

        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of P0x8C class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x8C class.
        /// </summary>
        public static P0x8C Parse(byte[] data) {
            //Common part of the frame
            PacketSidRssiOption.Parse(data, out ushort sid, out byte rssi, out RfOptions options);

            //Specific properties of the response on a 0x01/0x10
            byte fid = data[FID_POS];

            return new P0x8C(sid, rssi, options, fid);
        }

        #endregion // Parse-Serialize

        /// <summary>
        /// This list does not include 0x0F, although P0x8B does acknowledge 0x0F locally.
        /// </summary>
        readonly FrameTypeId[] SPONSORS = { FrameTypeId.P0x01_TxData, FrameTypeId.P0x10_TxData };
        /// <summary>
        /// Default constructor of the P0x8C class<br/>
        /// </summary>
        public P0x8C(ushort sid, byte rssi, RfOptions options, byte fid) : base(FrameTypeId.P0x8C_AkFar, sid, rssi, options) {
            Fid = fid;
        }

        #region Properties
        public byte Fid { get; }

        #endregion Properties

        /// <summary>
        /// The confirmation is a responce on the 0x01/0x10 frame
        /// </summary>
        public bool IsRemoteAck(IPacket request) {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            if (!SPONSORS.Contains(request.FrameType))
                return false;

            // The sender of the confirmation must be the destination of the request, and both
            // frame ids must match.
            if (Fid != (request as IFid).Fid || SenderId != (request as IDid).DestinationId)
                return false;

            return true;
        }

        public override byte[] Serialize() {
            var list = new List<byte>();
            list.AddRange(Body);

            list.Add(Fid);

            return Packet.Serialize(list);
        }
    }
}

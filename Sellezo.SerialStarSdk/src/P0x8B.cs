using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Local acknowledgement from the directly attached module for a frame sent earlier: it echoes
    /// the frame id and destination and adds a retry counter and a status.
    /// </summary>
    public class P0x8B : PacketFidDid, IPacketAtStatus, ITxRetryCount, ILocalAcknowledge {

        const int TXRC_POS = 7;     // position of the specific data in the input byte[] data. Collision counter
        const int STS_POS = 8;      // position of the specific data in the input byte[] data. Status code of command execution on the local node

        /// <summary>
        /// Only frames of these types can be acknowledged by this frame.
        /// </summary>
        static readonly FrameTypeId[] SPONSORS =
        {
            FrameTypeId.P0x01_TxData,
            FrameTypeId.P0x0F_TxData,
            FrameTypeId.P0x10_TxData,
            FrameTypeId.P0x17_TxAtRem
        };

        #region Parse-Serialize
        public static P0x8B Parse(byte[] data) {
            PacketFidDid.Parse(data, out byte fid, out ushort did);

            var txRetryCount = data[TXRC_POS];
            var status = (StatusAtCommand)data[STS_POS];

            return new P0x8B(fid, did, txRetryCount, status);
        }

        public P0x8B(byte fid, ushort did, byte txRetryCount, StatusAtCommand status)
            : base(FrameTypeId.P0x8B_AkNear, fid, did) {
            TxRetryCount = txRetryCount;
            Status = status;
        }
        #endregion // Parse-Serialize

        #region Properties

        /// <summary>
        /// Information for the collesion preventing systems
        /// </summary>
        public byte TxRetryCount { get; }

        /// <summary>
        /// Status code of command execution on the local node
        /// </summary>
        public StatusAtCommand Status { get; }

        #endregion Properties

        /// <summary>
        /// The frame is for the local node
        /// </summary>
        public bool IsLocalAck(IPacket request) {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // A request of any other type is never matched, so the IFid and IDid casts below are
            // applied only to sponsor types.
            if (!SPONSORS.Contains(request.FrameType))
                return false;

            // Matching needs both the frame id and the destination. The frame id alone is a single
            // byte, so on its own it can repeat across destinations.
            if (Fid != (request as IFid).Fid || DestinationId != (request as IDid).DestinationId)
                return false;

            return true;
        }

        public override byte[] Serialize() {
            var data = new List<byte>();

            data.AddRange(Body);   // Fid + DestinationId

            data.Add(TxRetryCount);
            data.Add((byte)Status);

            // A constant zero is written in the trailing position that Parse never reads, so a
            // serialized frame is one byte longer than the fields the object holds.
            data.Add((byte)0);  // RSSI version

            return Packet.Serialize(data);

        }


    }

}

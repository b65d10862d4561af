/*
 * Declares the capability interfaces that frame classes implement, so callers can read a frame's
 * identifiers, AT-command fields, status, payload or RF options without knowing its concrete type.
 * Three of them let a received frame test whether it answers a given request packet, which is how
 * replies are matched to what was sent.
 */
namespace Sellezo.SerialStarSdk {
    public interface IDid {
        ushort DestinationId { get; }
    }

    public interface IFid {
        byte Fid { get; }
    }

    public interface ILastHope : IFid {
        ushort Hop { get; }
    }

    public interface ILocalAcknowledge {
        bool IsLocalAck(IPacket request);
    }

    public interface IPacket {
        FrameTypeId FrameType { get; }

        byte[] Serialize();
    }

    public interface IPacketAtParameter : IPacket {
        string Mnemonic { get; }

        int PackLength { get; }

        int? ParamValue { get; }
    }

    /// <summary>
    /// An AT response frame: the parameter with the status of the command.
    /// </summary>
    public interface IPacketAtParameterResponse : IPacketAtParameter, IPacketAtStatus {
    }

    public interface IPacketAtStatus {
        StatusAtCommand Status { get; }
    }

    public interface IPayloadData {
        byte[] PayloadData { get; }
    }

    public interface IRemoteAcknowledge {
        bool IsRemoteAck(IPacket request);
    }

    public interface IResponse {
        /// <summary>
        /// Implementations compare the request's frame type and identifiers, such as Fid,
        /// destination id or mnemonic, with this frame's own.
        /// </summary>
        bool IsResponse(IPacket request);
    }

    public interface IRfOptions {
        RfOptions Options { get; }
    }

    public interface ISamplingResponse : IResponse {
        byte Temperature { get; }

        byte Vbat { get; }

        IoData0x83.IoData IoData { get; }

        int TemrC { get; }

        double VbatV { get; }
    }

    public interface ISidRssiOption : IRfOptions {
        byte Rssi { get; }

        int RssiDbm { get; }

        ushort SenderId { get; }
    }

    public interface ISuperValue {
        byte[] SuperValue { get; }
    }

    public interface ITxRetryCount {
        byte TxRetryCount { get; }
    }
}

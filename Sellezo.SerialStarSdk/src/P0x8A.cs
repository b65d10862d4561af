namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// The message signals about the reboot of the hub. The status of the reboot: by pressing "PRES", by sending the command "01" (PC).<br/>
    /// This frame is being sent by the hub without user requesting.
    /// </summary>
   public class P0x8A : Packet {
        /// <summary>
        /// Unlike the other frames, this one has no sender or id header, so the status byte comes
        /// right after the common frame start.
        /// </summary>
        const int STS_POS = 4;     // position of the specific data in the input byte[] data. Status code of command execution on the local node

        /// <summary>
        /// Parse the data corresponded to instance of P0x8A class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x8A class.
        /// </summary>
        public static P0x8A Parse(byte[] data) {
            // The byte is cast without a check, so a value other than PowerUp or Reset becomes an
            // unnamed enum value instead of raising an error.
            return new P0x8A((StatusReboot)data[STS_POS]);
        }

        /// <summary>
        /// Default constructor of the P0x8A class<br/>
        /// </summary>
        public P0x8A(StatusReboot status) : base(FrameTypeId.P0x8A_Reboot) {
            Status = status;
        }

        /// <summary>
        /// the status of the reboot: by pressing "PRES", by sending the command "01" (PC)
        /// </summary>
        public StatusReboot Status { get; }

        public override byte[] Serialize() {

            // The body is only the type id and the status byte; the outer framing is added by
            // Packet.Serialize.
            return Packet.Serialize(new System.Collections.Generic.List<byte> { (byte)FrameType, (byte)Status });
        }
    }
}

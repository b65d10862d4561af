/*
 * Reuses the base frame's parsing, then rebuilds the result with the P0x8F_RxData type, copying
 * sender, RSSI, options and payload.
 */
namespace Sellezo.SerialStarSdk {
   public class P0x8F : P0x81 {
        public P0x8F(ushort sid, byte rssi, RfOptions options, byte[] payloadData) : base(FrameTypeId.P0x8F_RxData, sid, rssi, options, payloadData) {
        }

        public new static P0x8F Parse(byte[] data) {
            var p = P0x81.Parse(data);
            return new P0x8F(p.SenderId, p.Rssi, p.Options, p.PayloadData);
        }

    }


}

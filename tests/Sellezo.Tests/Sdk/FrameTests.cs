/*
 * Checks the packet layer: each listed frame must survive Serialize then ParseAny byte for byte
 * with a valid checksum, chosen fields must come back at the right width and sign, responses must
 * pair with the request they answer, and damaged frames must be refused with
 * InvalidOperationException.
 */
using System;
using System.Linq;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.IoData0x83;
using Xunit;

namespace Sellezo.Tests.Sdk
{
    public class FrameTests
    {
        /// <summary>
        /// Packet-mode VR record, carried as the super value of the VR replies below.
        /// </summary>
        static readonly byte[] Vr = { 0x01, 0x40, 0x01, 0x53, 0x36, 0x00, 0x02, 0x00, 0x32 };

        /// <summary>
        /// One analog, one counter and one digital item; the count 70000 is above 65535, so the
        /// round trip proves the counter field holds more than 16 bits.
        /// </summary>
        static IoData Sample() => new IoData(new IIODataItem[]
        {
            new Analog(33, IoDataLineMode.ADC, 0x0123),
            new Counter(34, IoDataLineMode.CounterInput1, 70000),
            new Digital(4, IoDataLineMode.DigitalInputHi, DigitalLineDirection.Input, DigitalLineLevel.Hi),
        });

        /// <summary>
        /// Requests, responses and data frames of many types, including an AT reply with no value
        /// and VR replies that carry only a super value.
        /// </summary>
        static IPacket[] Frames() => new IPacket[]
        {
            new P0x01(1, 0x0002, 0x01, new byte[] { 1, 2, 3 }),
            new P0x07(1, "MY", 0x1234, 2),
            new P0x07(2, "VR"),
            new P0x08(3, "CH", 3, 1),
            new P0x09(4, "ID", 0x10001, 3),
            new P0x0F(5, 0x0002, new byte[] { 9 }),
            new P0x10(6, 0x0002, 0x00, new byte[] { 4 }),
            new P0x17(7, 0x0002, RfOptionsAt.StoreNvMemory, "CF", 868749756, 4),
            new P0x17(8, 0x0002, RfOptionsAt.None, "IO"),
            new P0x81(2, 0xB0, RfOptions.None, new byte[] { 1 }),
            new P0x82(2, 0xB0, RfOptions.None, 8, 3, new byte[] { 1 }),
            new P0x8F(2, 0xB0, RfOptions.BroadcastFrame, new byte[] { 1 }),
            new P0x90(2, 0xB0, RfOptions.None, 8, 3, new byte[] { 1 }),
            new P0x83(2, 0xB0, RfOptions.None, 0xFB, 153, Sample()),
            new P0x84(2, 0xB0, RfOptions.None, 8, 3, 0x19, 153, Sample()),
            new P0x87(1, "MY", 0x1234, 2, StatusAtCommand.Ok),
            new P0x87(1, "XX", null, 0, StatusAtCommand.InvalidCode),
            new P0x88(2, "VR", null, 9, StatusAtCommand.Ok, Vr),
            new P0x89(3, "CH", 3, 1, StatusAtCommand.Ok),
            new P0x8A(StatusReboot.Reset),
            new P0x8B(1, 0x0002, 2, StatusAtCommand.Ok),
            new P0x8C(2, 0xB0, RfOptions.None, 1),
            new P0x97(2, 0xB0, RfOptions.None, "MY", StatusAtCommand.Ok, 2, 2),
            new P0x97(2, 0xB0, RfOptions.None, "VR", StatusAtCommand.Ok, null, 9, Vr),
            new P0x98(2, 0xB0, RfOptions.None, 1, 3, "CF", StatusAtCommand.Ok, 868749756, 4),
        };

        [Fact]
        public void EveryFrameSerializesAndParsesBack()
        {
            foreach (var frame in Frames())
            {
                // A frame passes only if its checksum holds, ParseAny picks the same class and
                // re-serializing the parsed frame gives the same bytes, so any field the parser
                // drops or misplaces shows up as a byte difference.
                var bytes = frame.Serialize();
                Assert.True(CheckSum.Checkout(bytes), frame.FrameType.ToString());
                var parsed = Packet.ParseAny(bytes);
                Assert.IsType(frame.GetType(), parsed);
                Assert.Equal(frame.FrameType, parsed.FrameType);
                Assert.Equal(bytes, parsed.Serialize());
            }
        }

        [Fact]
        public void FieldsSitAtTheirWireOffsets()
        {
            // SOF, length 6, type, fid, "MY", 0x1234, checksum 0xFF - (07+01+4D+59+12+34) = 0x0B.
            Assert.Equal(new byte[] { 0x7E, 0x00, 0x06, 0x07, 0x01, 0x4D, 0x59, 0x12, 0x34, 0x0B },
                new P0x07(1, "MY", 0x1234, 2).Serialize());

            // Shows that the option byte is parsed as a set of flags: 0x03 comes back as two
            // RfOptions members combined.
            var broadcast = (P0x01)Packet.ParseAny(new P0x01(1, 0xFFFF, 0x03, new byte[] { 1 }).Serialize());
            Assert.Equal(RfOptions.DisabledAcknowledge | RfOptions.BroadcastFrame, broadcast.Options);

            // Destination 0x0102 has different high and low bytes, so a swapped byte order would
            // be caught, and PackLength 4 must come back along with the value.
            var rem = (P0x17)Packet.ParseAny(new P0x17(7, 0x0102, RfOptionsAt.StoreNvMemory, "CF", 868749756, 4).Serialize());
            Assert.Equal((7, (ushort)0x0102, RfOptionsAt.StoreNvMemory, "CF", 868749756, 4),
                (rem.Fid, rem.DestinationId, rem.Options, rem.Mnemonic, rem.ParamValue.Value, rem.PackLength));

            // The RSSI byte is read as signed: 0xB0 is 176, and 176 - 256 = -80 dBm; the ID value
            // 0x50003 fits the three-byte length given.
            var at = (P0x98)Packet.ParseAny(new P0x98(0x0102, 0xB0, RfOptions.None, 1, 3, "ID", StatusAtCommand.Ok, 0x50003, 3).Serialize());
            Assert.Equal(((ushort)0x0102, -80, (ushort)3, "ID", 0x50003), (at.SenderId, at.RssiDbm, at.Hop, at.Mnemonic, at.ParamValue.Value));

            // With a null ParamValue the reply keeps the raw VR record only as SuperValue.
            var vr = (P0x88)Packet.ParseAny(new P0x88(2, "VR", null, 9, StatusAtCommand.Ok, Vr).Serialize());
            Assert.Null(vr.ParamValue);
            Assert.Equal(Vr, vr.SuperValue);

            // The temperature byte is signed too, 0xFB = 251 and 251 - 256 = -5, while the battery
            // byte 153 comes back as 3.0 V.
            var io = (P0x83)Packet.ParseAny(new P0x83(2, 0xB0, RfOptions.None, 0xFB, 153, Sample()).Serialize());
            Assert.Equal((-5, 3.0), (io.TemrC, io.VbatV));
            var items = io.IoData.Items;
            Assert.Equal(0x0123, ((Analog)items[0]).Adc);
            Assert.Equal(70000, ((Counter)items[1]).Count);
            Assert.Equal(DigitalLineLevel.Hi, ((Digital)items[2]).Level);
            // Items keep their order and pin numbers through the round trip.
            Assert.Equal(new byte[] { 33, 34, 4 }, items.Select(x => x.PinNumber));
        }

        [Fact]
        public void ResponsesMatchTheirRequest()
        {
            // A reply matches only with the same frame ID and the response type that belongs to
            // the request: a 0x87 with ID 2, or a 0x88 with ID 1, does not answer a 0x07 with ID
            // 1.
            var local = new P0x07(1, "MY");
            Assert.True(new P0x87(1, "MY", 5, 2, StatusAtCommand.Ok).IsResponse(local));
            Assert.False(new P0x87(2, "MY", 5, 2, StatusAtCommand.Ok).IsResponse(local));
            Assert.False(new P0x88(1, "MY", 5, 2, StatusAtCommand.Ok).IsResponse(local));

            var remote = new P0x17(3, 0x0002, RfOptionsAt.None, "MY");
            // A remote AT reply matches when its sender equals the request's destination 0x0002,
            // so sender 4 fails, while the local 0x8B acknowledges by the request's frame ID 3.
            Assert.True(new P0x97(2, 0xB0, RfOptions.None, "MY", StatusAtCommand.Ok, 5, 2).IsResponse(remote));
            Assert.False(new P0x97(4, 0xB0, RfOptions.None, "MY", StatusAtCommand.Ok, 5, 2).IsResponse(remote));
            Assert.True(new P0x8B(3, 0x0002, 0, StatusAtCommand.Ok).IsLocalAck(remote));

            var io = new P0x17(5, 0x0002, RfOptionsAt.None, "IO");
            // An IO query is answered by an IO data frame from the destination, not by an AT reply
            // carrying the mnemonic IO.
            Assert.True(new P0x83(2, 0xB0, RfOptions.None, 0, 0, Sample()).IsResponse(io));
            Assert.False(new P0x97(2, 0xB0, RfOptions.None, "IO", StatusAtCommand.Ok, null, 0).IsResponse(io));

            var data = new P0x10(6, 0x0002, 0, new byte[] { 1 });
            // A remote delivery ack must come from the destination, 2 and not 3, and carry the
            // data frame's ID 6.
            Assert.True(new P0x8C(2, 0xB0, RfOptions.None, 6).IsRemoteAck(data));
            Assert.False(new P0x8C(3, 0xB0, RfOptions.None, 6).IsRemoteAck(data));
        }

        /// <summary>
        /// Each case damages one byte; unless the checksum byte itself is hit, the checksum is
        /// recomputed, so ParseAny must catch the bad SOF, length or type on its own rather than
        /// through a sum mismatch.
        /// </summary>
        [Theory]
        [InlineData(0, 0x7D, true)]   // SOF
        [InlineData(2, 0x07, true)]   // length field
        [InlineData(3, 0x05, true)]   // unknown frame type
        [InlineData(7, 0x13, false)]  // checksum
        public void ParseAnyRefusesDamagedFrame(int index, byte value, bool pasteSum)
        {
            var bytes = new P0x07(1, "MY", 0x1234, 2).Serialize();
            bytes[index] = value;
            if (pasteSum)
                CheckSum.Paste(bytes);
            Assert.Throws<InvalidOperationException>(() => Packet.ParseAny(bytes));
        }
    }
}

/*
 * Feeds serialized 0x81 frames to RxSplitterPm, split over several reads or preceded by an empty
 * read, and checks which packets reach the callback.
 */
using System.Collections.Generic;
using System.Linq;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Uart;
using Xunit;

namespace Sellezo.Tests.Uart
{
    public class RxSplitterPmTests
    {
        [Fact]
        public void FrameInPieces_WithDelimiterInItsData_IsKept()
        {
            // The second data byte is 0x7E, the value the test name treats as a delimiter, so the
            // splitter must not start a new frame on it.
            var data = new byte[] { 0x01, 0x7E, 0x00, 0x05, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            var frame = new P0x81(0x0002, 0x40, RfOptions.None, data).Serialize();
            var packets = new List<IPacket>();
            var splitter = new RxSplitterPm(packets.Add);

            // Cutting after 16 bytes makes the frame arrive over two reads, so the splitter has to
            // hold the first part until the rest comes.
            splitter.DataReceived(frame.Take(16).ToArray());
            splitter.DataReceived(frame.Skip(16).ToArray());

            Assert.Equal(data, ((P0x81)Assert.Single(packets)).PayloadData);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EmptyRead_AddsNothing(bool enableEscDecoder)
        {
            var frame = new P0x81(0x0002, 0x40, RfOptions.None, new byte[] { 1 }).Serialize();
            var packets = new List<IPacket>();
            var splitter = new RxSplitterPm(packets.Add, enableEscDecoder: enableEscDecoder);

            // A count of 0 must yield nothing, so the single packet expected comes from the whole
            // frame sent next, with ESC decoding both off and on.
            splitter.DataReceived(frame, 0);
            splitter.DataReceived(frame);

            Assert.Single(packets);
        }
    }
}

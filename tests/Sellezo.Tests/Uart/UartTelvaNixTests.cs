using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.IoData0x83;
using Sellezo.SerialStarSdk.Uart;
using Xunit;

namespace Sellezo.Tests.Uart
{
    /// <summary>
    /// Runs alone: the module's timeouts (50 to 300 ms) leave little room for other tests' load.
    /// </summary>
    [CollectionDefinition(nameof(UartTelvaNixTests), DisableParallelization = true)]
    public class UartCollection { }

    /// <summary>
    /// The jobs of UartTelvaNix against the module stand-in (MB30 with remote nodes 0x0002 and
    /// 0x0003), which starts in transparent mode (AP = 0) for each test.
    /// </summary>
    [Collection(nameof(UartTelvaNixTests))]
    public sealed class UartTelvaNixTests : IDisposable
    {
        /// <summary>
        /// Both known nodes get 2000 in the third slot, the slot the timeout tests vary: 100 for an
        /// absent node, 10000 for a cancelled wait.
        /// </summary>
        private static readonly RemoteArgs Node2 = new RemoteArgs(0x0002, RfOptionsAt.None, 2000);
        private static readonly RemoteArgs Node3 = new RemoteArgs(0x0003, RfOptionsAt.None, 2000);
        private readonly StandIn _standIn;
        private readonly UartTelvaNix _uart;

        public UartTelvaNixTests()
        {
            _standIn = new StandIn();
            _uart = new UartTelvaNix(_standIn.Port, false);
            _uart.Open();
        }

        public void Dispose()
        {
            _uart.Dispose();
            _standIn.Dispose();
        }

        /// <summary>
        /// ReadParameter fills ParamValue on the object passed in, so the helper returns the value
        /// from that same object. A null ra reads the local module.
        /// </summary>
        private int Read(string mnemonic, RemoteArgs ra = null)
        {
            var at = new AtConfigParameter(mnemonic);
            _uart.ReadParameter(at, ra);
            return at.ParamValue;
        }

        private void Write(string mnemonic, int value, RemoteArgs ra = null) =>
            _uart.WriteParameter(new AtConfigParameter(mnemonic, value), ra);

        /// <summary>
        /// After Close and Open, EnableMode is expected to report the 115200 set while the port was
        /// open.
        /// </summary>
        [Fact]
        public void OpenClose_AndBaudRate()
        {
            Assert.True(_uart.IsOpen);
            Assert.True(UartBase.IsPortExists(_standIn.Port));
            _uart.BaudRate = 115200;
            Assert.Equal(115200, _uart.BaudRate);
            _uart.Close();
            Assert.False(_uart.IsOpen);
            _uart.Open();
            Assert.Equal(115200, _uart.EnableMode(UartMode.AtCommand));
        }

        /// <summary>
        /// Each mode maps to the AP value the module reports afterwards: AT command 0, packet 1,
        /// packet with ESC coding 2.
        /// </summary>
        [Theory]
        [InlineData(UartMode.AtCommand, 0)]
        [InlineData(UartMode.Packet, 1)]
        [InlineData(UartMode.Packet_PacketESC, 2)]
        public void EnableMode_FromTransparent(UartMode mode, int ap)
        {
            var changes = 0;
            _uart.InteractiveModeChanged += (s, e) => changes++;
            // Nothing here changed the baud rate, so EnableMode returns the default one.
            Assert.Equal(UartBase.DEFAULT_BAUD_RATE, _uart.EnableMode(mode));
            Assert.Equal(mode, _uart.InteractiveMode);
            // This checks only that InteractiveModeChanged fired; the number of raises is not
            // pinned.
            Assert.True(changes > 0);
            Assert.Equal(ap, Read("AP"));
        }

        [Fact]
        public void EnableMode_PacketEsc_FromPacket()
        {
            // Switching from packet to ESC packet mode needs no return to transparent in between.
            _uart.EnableMode(UartMode.Packet);
            _uart.EnableMode(UartMode.Packet_PacketESC);
            Assert.Equal(2, Read("AP"));
            // 0x7E7D travels ESC coded both ways through the frames.
            Write("MY", 0x7E7D);
            // Both bytes of 0x7E7D must come back intact on read-back for this assert to pass.
            Assert.Equal(0x7E7D, Read("MY"));
        }

        [Fact]
        public void EnableMode_Transparent_NotSupported()
        {
            // EnableMode refuses transparent as a target mode.
            Assert.Throws<NotSupportedException>(() => _uart.EnableMode(UartMode.Transparent));
        }

        [Fact]
        public void EnterCm_ExitCm()
        {
            // The AP write made in command mode takes effect, ExitCm leaves in the matching packet
            // mode, and the later read confirms AP is 1.
            _uart.EnterCm();
            Assert.Equal(UartMode.AtCommand, _uart.InteractiveMode);
            Write("AP", 1);
            _uart.ExitCm(UartMode.Packet);
            Assert.Equal(UartMode.Packet, _uart.InteractiveMode);
            Assert.Equal(1, Read("AP"));
        }

        [Fact]
        public void Write3Plus_EntersCommandMode()
        {
            // Setting InteractiveMode changes only the library's view. The module is still
            // transparent, so an AT read times out until Write3Plus puts the module into command
            // mode.
            _uart.InteractiveMode = UartMode.AtCommand;
            Assert.Throws<ResponseTimeoutException>(() => Read("AP"));
            _uart.Write3Plus();
            // The pause spans the upper end of the module timeouts named on UartCollection before
            // the next command is sent.
            Thread.Sleep(300);
            Assert.Equal(0, Read("AP"));
        }

        [Theory]
        [InlineData(UartMode.AtCommand)]
        [InlineData(UartMode.Packet)]
        public void ReadWrite_OneAndList(UartMode mode)
        {
            _uart.EnableMode(mode);
            Write("MY", 0x1234);
            // ReadParameters fills each item in place, so the order of ats fixes the order of the
            // expected values.
            _uart.WriteParameters(new[] { new AtConfigParameter("NM", 7), new AtConfigParameter("CF", 868000000) });
            var ats = new[] { new AtConfigParameter("MY"), new AtConfigParameter("NM"), new AtConfigParameter("CF") };
            _uart.ReadParameters(ats);
            Assert.Equal(new[] { 0x1234, 7, 868000000 }, ats.Select(x => x.ParamValue));
        }

        [Theory]
        [InlineData(UartMode.AtCommand, typeof(ResposneFormatException))]
        [InlineData(UartMode.Packet, typeof(ResponseStatusException))]
        public void Write_RefusedValue(UartMode mode, Type exception)
        {
            // A refused value surfaces as a format error in AT command mode and as a status error
            // in packet mode.
            _uart.EnableMode(mode);
            // B1 has no range in the library; the MB30 module allows 0,3-10,12,17-27.
            Assert.Throws(exception, () => Write("B1", 2));
            // Reading B1 back as 0 shows the refused value was not stored.
            Assert.Equal(0, Read("B1"));
        }

        [Fact]
        public void ReadSupervised_WriteSupervised()
        {
            _uart.EnableMode(UartMode.Packet);
            Write("NM", 5);
            // WR stores NM = 5. After NM is set to 9, DC is expected to bring back the stored 5,
            // which the read below checks.
            _uart.WriteSupervised(new AtSupervised("WR"));
            Write("NM", 9);
            _uart.WriteSupervised(new AtSupervised("DC"));
            Assert.Equal(5, Read("NM"));
            var vr = new AtSupervised("VR");
            _uart.ReadSupervised(vr);
            // VR comes back as a 9-byte array.
            Assert.Equal(9, ((byte[])vr.SuperValue).Length);
            // WR cannot be read and VR cannot be written: using either in the wrong direction
            // throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => _uart.ReadSupervised(new AtSupervised("WR")));
            Assert.Throws<InvalidOperationException>(() => _uart.WriteSupervised(new AtSupervised("VR")));
        }

        [Theory]
        [InlineData(UartMode.AtCommand)]
        [InlineData(UartMode.Packet)]
        public void ReadFirmware(UartMode mode)
        {
            _uart.EnableMode(mode);
            var fw = _uart.ReadFirmware();
            Assert.Equal(FwBoardId.TelvaNix868_30, fw.BoardId);
            Assert.Equal(FwVersionId.Build36, fw.FwVersion);
        }

        [Fact]
        public void ReadModuleConfig_HoldsModuleValues()
        {
            _uart.EnableMode(UartMode.Packet_PacketESC);
            Write("NM", 0x0042);
            Write("R5", (int)PinMode.ADC);
            var config = _uart.ReadModuleConfig();
            Assert.Equal(FwBoardId.TelvaNix868_30, config.Firmware.BoardId);
            Assert.Equal(0x42, config.Items["NM"].ParamValue);
            Assert.Equal((int)PinMode.ADC, config.Items["R5"].ParamValue);
            Assert.Equal(193, config.Items["PL"].ParamValue);
            Assert.False(config.Dirty);
        }

        [Fact]
        public void WriteModuleConfig_AllOrOnlyChanged()
        {
            _uart.EnableMode(UartMode.Packet);
            Write("MY", 0x55);
            // The default config holds MY 1, so onlyChanged writes only NM and MY keeps 0x55. The
            // full write that follows, with WR, overwrites MY with 1.
            var config = ModuleConfig.Default_TelvaNix868_30;
            config.Items["NM"].ParamValue = 11;
            _uart.WriteModuleConfig(config, onlyChanged: true);
            Assert.Equal(new[] { 11, 0x55 }, new[] { Read("NM"), Read("MY") });
            _uart.WriteModuleConfig(config, new AtSupervised("WR"));
            Assert.Equal(1, Read("MY"));
            // A config for the 868_20 board does not match the 868_30 module and throws.
            Assert.Throws<IncompatibleConfigurationsException>(() => _uart.WriteModuleConfig(ModuleConfig.Default_TelvaNix868_20));
        }

        [Fact]
        public void Remote_ReadWrite_IoData()
        {
            _uart.EnableMode(UartMode.Packet);
            // Writing NM on Node2 changes only that node: Node3 and the local module still read 0.
            Write("NM", 3, Node2);
            Assert.Equal(new[] { 3, 0, 0 }, new[] { Read("NM", Node2), Read("NM", Node3), Read("NM") });
            Assert.Equal(FwBoardId.TelvaNix868_30, _uart.ReadFirmware(Node2).BoardId);
            Write("R4", (int)PinMode.DigitalOutputHight, Node2);
            var io = _uart.ReadIoData(Node2);
            Assert.Equal(25, io.TemrC);
            var r4 = io.IoData.Items.OfType<Digital>().Single(x => x.PinNumber == AtStaticLibrary.PinNumber("R4"));
            Assert.Equal(DigitalLineLevel.Hi, r4.Level);
        }

        [Fact]
        public void Remote_AbsentNode_TimesOutNamingIt()
        {
            _uart.EnableMode(UartMode.Packet);
            var ex = Assert.Throws<ResponseTimeoutException>(() => Read("NM", new RemoteArgs(0x00A9, RfOptionsAt.None, 100)));
            Assert.Contains("0x00A9", ex.Message);
        }

        [Fact]
        public void LinkToken_CancelStopsWait()
        {
            _uart.EnableMode(UartMode.Packet);
            var cts = new CancellationTokenSource();
            // LinkToken ties the library's waits to cts. The cancel after 100 ends the 10000 wait
            // early, and IsCancellationRequested then reports it.
            _uart.LinkToken(cts.Token);
            var watch = Stopwatch.StartNew();
            cts.CancelAfter(100);
            // No exception is expected here: the cancelled read simply returns.
            Read("NM", new RemoteArgs(0x00A9, RfOptionsAt.None, 10000));
            Assert.True(watch.ElapsedMilliseconds < 5000);
            Assert.True(_uart.IsCancellationRequested);
        }

        [Fact]
        public void FrameReceived_ForEveryFrame()
        {
            _uart.EnableMode(UartMode.Packet);
            var frames = new List<FrameTypeId>();
            // Frames are raised while the test thread polls the list, so both sides lock it.
            _uart.FrameReceived += (s, e) => { lock (frames) frames.Add(e.Frame.FrameType); };
            _uart.ReadParameters(new[] { new AtConfigParameter("MY"), new AtConfigParameter("NM") });
            Read("NM", Node2);
            _uart.Write(new P0x01(0x21, 0x0002, 0, new byte[] { 1, 2, 3 }).Serialize());
            SpinWait.SpinUntil(() => { lock (frames) return frames.Count >= 4; }, 5000);
            // The expected order is two local AT responses, one remote AT response, then the
            // transmit status for the P0x01 data frame.
            Assert.Equal(new[] { FrameTypeId.P0x87_RxAt, FrameTypeId.P0x87_RxAt, FrameTypeId.P0x97_RxAtRem, FrameTypeId.P0x8B_AkNear }, frames.ToArray());
        }

        [Fact]
        public void FrameCorrupted_ForDamagedFrame()
        {
            _uart.EnableMode(UartMode.Packet_PacketESC);
            var corrupted = new List<FrameCorruptedEventArgs>();
            var received = 0;
            _uart.FrameCorrupted += (s, e) => corrupted.Add(e);
            _uart.FrameReceived += (s, e) => received++;
            // Read without ESC decoding, the coded frame id 0x13 of the transmit status is damage.
            _uart.InteractiveMode = UartMode.Packet;
            // The module keeps ESC coding its replies, while the library, now in plain packet
            // mode, does not decode them.
            _uart.Write(new P0x01(0x13, 0x0002, 0, new byte[] { 1 }).Serialize());
            SpinWait.SpinUntil(() => corrupted.Count > 0, 5000);
            Assert.Single(corrupted);
            // The damaged frame is reported only through FrameCorrupted and never as a received
            // frame.
            Assert.Equal(0, received);
        }

        [Fact]
        public void RssiMeter_FromRemoteFrames()
        {
            _uart.EnableMode(UartMode.Packet);
            var meter = new RssiMeter();
            // Each frame raised after this handler is attached answers a remote read, so the cast
            // to ISidRssiOption holds.
            _uart.FrameReceived += (s, e) => meter.Update(((ISidRssiOption)e.Frame).RssiDbm);
            Read("NM", Node2);
            Read("NM", Node3);
            Read("NM", Node2);
            // The response ends the wait before the frame is raised through FrameReceived.
            SpinWait.SpinUntil(() => meter.Count == 3, 5000);
            Assert.Equal(new[] { -40, -45, -40, 3 }, new[] { meter.Last, meter.Min, meter.Max, meter.Count });
        }
    }
}

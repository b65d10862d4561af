/*
 * Exercises the serial terminal window against one StandIn module shared by every test in the
 * class. It covers opening the port, switching module modes from the Functions menu, reading
 * config, firmware and I/O data, sending commands and data frames in each send mode, and the
 * errors the window reports. Each test gets a new FormTerminal on its own STA thread, while the
 * StandIn lives in the class fixture and keeps its state between tests. Private controls and
 * handlers are reached by reflection, every control access goes through Invoke, and because
 * handlers finish asynchronously, assertions poll the log, title or status with Until.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sellezo.MbStudio;
using Sellezo.Tests.Uart;
using Xunit;

namespace Sellezo.Tests.Terminal
{
    /// <summary>
    /// The module stand-in with the one remote node 0x0002, shared by the terminal tests.
    /// </summary>
    public sealed class TerminalModule : IDisposable
    {
        /// <summary>
        /// Built with "MB30" and "0x0002". Tests that address node 3 expect no answer from it.
        /// </summary>
        public readonly StandIn StandIn = new StandIn("MB30", "0x0002");

        public void Dispose() => StandIn.Dispose();
    }

    /// <summary>
    /// FormTerminal on its own UI thread against the module stand-in (run under xvfb-run). Each
    /// step sets a control as a user would or runs one of the form's own handlers.
    /// </summary>
    [Collection("WinForms")]
    public class TerminalTests : IClassFixture<TerminalModule>, IDisposable
    {
        /// <summary>
        /// Public and non-public instance members, used to reach designer fields and handlers by
        /// name.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Thread _ui;
        private readonly string _port;
        private FormTerminal _form;

        public TerminalTests(TerminalModule module)
        {
            _port = module.StandIn.Port;
            // Set by Shown, so the constructor waits, for at most 20 seconds, until the window has
            // a handle that Invoke can reach.
            var shown = new ManualResetEventSlim();
            // The form is created on this thread, so the thread owns its handle and message loop,
            // and every later access goes through Invoke or BeginInvoke.
            _ui = new Thread(() =>
            {
                _form = new FormTerminal();
                _form.Shown += (s, e) => shown.Set();
                Application.Run(_form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            shown.Wait(20000);
        }

        public void Dispose()
        {
            // Disposed, not closed, so that OnFormClosing leaves the user settings as they were.
            _form.BeginInvoke((Action)(() => { _form.Dispose(); Application.ExitThread(); }));
            // Waits at most 10 seconds for the UI thread to end.
            _ui.Join(10000);
        }

        /// <summary>
        /// Runs func synchronously on the UI thread and casts the boxed result that Invoke returns
        /// back to T.
        /// </summary>
        private T Ui<T>(Func<T> func) => (T)_form.Invoke(func);

        private static object Field(object owner, string name)
        {
            // Walks up the base types, because GetField does not return private fields declared on
            // a base class.
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, Any);
                if (field != null)
                    return field.GetValue(owner);
            }
            // A missing field fails the test, with the field name in the message.
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Always called inside Ui, because the controls it returns belong to the UI thread.
        /// </summary>
        private T C<T>(string name) => (T)Field(_form, name);

        /// <summary>
        /// lblSend shows the port, baud and mode, for example "{port} 19200 MODE:Unknown", and
        /// "SEND" once the port is closed.
        /// </summary>
        private string Title => Ui(() => C<Label>("lblSend").Text);
        private string Status => Ui(() => C<ToolStripStatusLabel>("tsslStatus").Text);
        private string Log => Ui(() => C<RichTextBox>("rtbInOutLog").Text);

        /// <summary>
        /// Calls a private handler by name as an event would, passing the named control field as
        /// sender (or null) and EventArgs.Empty.
        /// </summary>
        private void Handler(string name, string sender = null) => Ui(() =>
        {
            // The handlers' awaits come back to the form's thread, as in the program. (Mono's own
            // WindowsFormsSynchronizationContext posts to the first thread that ever used it.)
            SynchronizationContext.SetSynchronizationContext(new FormContext(_form));
            // Invoke returns once the handler reaches its first await. The rest runs later on the
            // UI thread, which is why callers poll with Until.
            return _form.GetType().GetMethod(name, Any).Invoke(_form, new[] { sender == null ? null : Field(_form, sender), EventArgs.Empty });
        });

        private sealed class FormContext : SynchronizationContext
        {
            private readonly Control _control;

            public FormContext(Control control) => _control = control;

            /// <summary>
            /// Each continuation is posted to the form's message loop with BeginInvoke.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);
        }

        /// <summary>
        /// Polls every 20 ms until the condition holds or ms milliseconds pass, then checks once
        /// more, so a success at the last moment still counts. It returns false on timeout, and the
        /// caller either asserts that or ignores it.
        /// </summary>
        private static bool Until(Func<bool> condition, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < ms)
                Thread.Sleep(20);
            return condition();
        }

        /// <summary>
        /// Runs steps separated by ';': open, close, mode=cm|0|1|2 (the Functions menu item; the
        /// step waits for the mode in the title or an error), radio=name, text=command, set=nud:value,
        /// check=box:0|1, df=index, send, or any other handler name.
        /// </summary>
        private void Run(string steps)
        {
            // Each step splits at '=' into a name and an argument. An argument with ':' gives a
            // control name and a value, so "set=nudDid:2" sets nudDid to 2.
            foreach (var step in steps.Split(';'))
            {
                var kv = step.Split('=');
                var arg = kv.Length > 1 ? kv[1] : null;
                var pair = arg?.Split(':');
                switch (kv[0])
                {
                    case "open":
                        Ui(() => C<ToolStripComboBox>("tscboPort").SelectedItem = _port);
                        // The step clicks only when the button reads "Open", so a port that is
                        // already open stays open.
                        if (Ui(() => C<ToolStripButton>("tsbOpenClose").Text) == "Open")
                            Handler("TsbOpenClose_Click", "tsbOpenClose");
                        break;
                    case "close":
                        // This toggles without checking, so it must follow an open.
                        Handler("TsbOpenClose_Click", "tsbOpenClose");
                        break;
                    case "mode":
                        // "mode=1" clicks tsmiEnableMode1 and expects mode[1], "MODE:Packet".
                        // "mode=cm" clicks tsmiEnableModeCm and expects "MODE:AtCommand".
                        var item = arg == "cm" ? "tsmiEnableModeCm" : "tsmiEnableMode" + arg;
                        var mode = new[] { "MODE:Transparent", "MODE:Packet", "MODE:Packet_PacketESC" };
                        var expected = arg == "cm" ? "MODE:AtCommand" : mode[int.Parse(arg)];
                        Handler("TsmiEnableModeSequence_Click", item);
                        // Stops once the title shows the mode or the status leaves "Ready", so a
                        // failed switch ends the step early with its error in the status. The
                        // result is not asserted here.
                        Until(() => Title.EndsWith(expected) || Status != "Ready", 15000);
                        break;
                    case "radio":
                        Ui(() => C<RadioButton>(arg).Checked = true);
                        break;
                    case "text":
                        Ui(() => C<TextBox>("tbxCommand").Text = arg);
                        break;
                    case "set":
                        // A value outside the control's range throws on the UI thread, and Invoke
                        // passes the exception on.
                        Ui(() => C<NumericUpDown>(pair[0]).Value = decimal.Parse(pair[1]));
                        break;
                    case "check":
                        // Only "1" checks the box. Any other value clears it.
                        Ui(() => C<CheckBox>(pair[0]).Checked = pair[1] == "1");
                        break;
                    case "df":
                        // "df=-1" clears the selection, as the missing-frame-type mistake needs.
                        Ui(() => C<ComboBox>("cboDf").SelectedIndex = int.Parse(arg));
                        break;
                    case "send":
                        Handler("BtnSend_Click");
                        break;
                    default:
                        // Any other step is called as a handler with a null sender.
                        Handler(kv[0]);
                        break;
                }
            }
        }

        [Fact]
        public void PortBaudAndCtsRts_OpenAndClose()
        {
            Ui(() => C<ToolStripComboBox>("tscboBaud").SelectedItem = 19200);
            // Baud and CTS/RTS are chosen before opening, so opening the port must apply them.
            Ui(() => C<ToolStripButton>("tsbUseCtsRts").Checked = true);
            Run("open");
            Assert.Equal($"{_port} 19200 MODE:Unknown", Title);
            // Reads the SerialPort inside _serialStar by reflection. prop turns its property
            // values into strings for comparison.
            var port = Field(Field(_form, "_serialStar"), "_serialPort");
            Func<string, string> prop = name => port.GetType().GetProperty(name).GetValue(port).ToString();
            Assert.Equal(("RequestToSend", "True"), (prop("Handshake"), prop("IsOpen")));
            // While the port is open, the port choice and CTS/RTS are locked and the Functions
            // menu is enabled.
            Assert.Equal((false, false, true), Ui(() => (C<ToolStripComboBox>("tscboPort").Enabled, C<ToolStripButton>("tsbUseCtsRts").Enabled, C<ToolStripDropDownButton>("tsddbFunctions").Enabled)));

            Ui(() => C<ToolStripComboBox>("tscboBaud").SelectedItem = 38400);
            // Changing the baud while the port is open applies at once to both the port and the
            // title.
            Assert.Equal(("38400", $"{_port} 38400 MODE:Unknown"), (prop("BaudRate"), Title));

            Run("close");
            // After close, the button reads "Open" again and the title returns to "SEND".
            Assert.Equal(("Open", "SEND", "False"), (Ui(() => C<ToolStripButton>("tsbOpenClose").Text), Title, prop("IsOpen")));
        }

        [Fact]
        public void FunctionsMenu_EnablesCommandModeAndBothPacketModes()
        {
            Run("open;mode=cm");
            Assert.EndsWith("MODE:AtCommand", Title);
            Run("mode=1");
            Assert.EndsWith("MODE:Packet", Title);
            Run("mode=2");
            Assert.Equal(("Ready", $"{_port} 9600 MODE:Packet_PacketESC"), (Status, Title));
        }

        [Fact]
        public void FunctionsMenu_EntersAndExitsCommandMode()
        {
            // Mode 1 then mode 2, so that the mode the module holds (read back on exit) is the last one.
            Run("open;mode=1;mode=2;TsmiEnterCm_Click");
            Assert.True(Until(() => Title.EndsWith("MODE:AtCommand")));
            Run("TsmiExitCm_Click");
            Assert.True(Until(() => Title.EndsWith("MODE:Packet_PacketESC")), Title);
        }

        /// <summary>
        /// Each row runs its steps after opening the port, then waits for a log line matching the
        /// regex. The rows cover command and packet mode, local and remote.
        /// </summary>
        [Theory]
        [InlineData("mode=cm;TsmiReadConfig_Click", @"'ReadModuleConfig' done\s+AP\d DM\d PT\d MY\d+ ID\d+ .* DS\d")]
        [InlineData("mode=1;radio=rbnRemote;set=nudDid:2;TsmiReadConfig_Click", @"'ReadModuleConfig' done\s+AP0 DM\d")]
        [InlineData("mode=1;TsmiReadFirmware_Click", @"'ReadFirmware' done\s+TelvaNix-868-3.0 SerialStar-868 Modem TelvaNix-Tag-1.2 ")]
        [InlineData("mode=1;radio=rbnRemote;set=nudDid:2;TsmiReadIoData_Click", @"'ReadIoData' \(remote\) done\s+Temperature 25C, Vbat 3.29V, IO: \d+:\w+=")]
        public void FunctionsMenu_ReadsConfigFirmwareAndIoData(string steps, string expected)
        {
            Run("open;" + steps);
            // The failure message includes the status and the log, to show how far the handler
            // got.
            Assert.True(Until(() => System.Text.RegularExpressions.Regex.IsMatch(Log, expected)), Status + "\n" + Log);
        }

        [Fact]
        public void ContextMenu_GetsMyIdAndNm()
        {
            Run("open;mode=1;CmiGetMyId_Click");
            Assert.True(Until(() => Log.Contains("ID.Net:0x01 ID.Sys:0x0001")), Status + "\n" + Log);
            Assert.Matches(@"MY:0x[0-9A-F]{4} NM:0x[0-9A-F]{4}", Log);
        }

        [Fact]
        public void SendThreePlus_PutsThePacketModuleIntoCommandMode()
        {
            // A delay of 5 is accepted here, while the mistake row with 1 is rejected with a
            // "delayMs" message.
            Run("open;mode=1;set=nud3PlusDelay:5;Btn3Plus_Click");
            Assert.Equal("Ready", Status);
            // The module now takes lines, not frames, so a packet read goes unanswered.
            Run("radio=rbnLocal;text=NM;send");
            Assert.StartsWith("Timout waiting response for NM", Status);
        }

        /// <summary>
        /// Each row sends a setting and then reads it back, or sends a data frame. The regex
        /// matches the logged response frame, where ".." matches any one byte written as two hex
        /// digits.
        /// </summary>
        [Theory]
        [InlineData("radio=rbnLocal;text=NM5;send;text=NM;send", "P0x87_RxAt 7E-00-07-87-..-4E-4D-00-00-05-")]
        [InlineData("radio=rbnRemote;text=NM6;send;text=NM;send", "P0x97_RxAtRem 7E-00-0A-97-00-02-..-00-4E-4D-00-00-06-")]
        [InlineData("radio=rbnLocalManual;text=MY300;send;text=MY;send", "P0x87_RxAt 7E-00-07-87-2A-4D-59-00-01-2C-")]
        [InlineData("radio=rbnRemoteManual;text=NM9;send;text=NM;send", "P0x97_RxAtRem 7E-00-0A-97-00-02-..-00-4E-4D-00-00-09-")]
        [InlineData("radio=rbnDataFrame;df=0;send", "P0x8B_AkNear 7E-00-07-8B-2A-00-02-00-00-")]
        [InlineData("radio=rbnDataFrame;df=1;send", "P0x8B_AkNear 7E-00-07-8B-2A-00-02-00-00-")]
        [InlineData("radio=rbnDataFrame;df=2;send", "P0x8B_AkNear 7E-00-07-8B-2A-00-02-00-00-")]
        // Node 3 is not there: only the DisableAck bit (RF option bit 0) makes the transmit status Ok.
        [InlineData("radio=rbnDataFrame;df=0;set=nudDid:3;check=chkBit0:1;send", "P0x8B_AkNear 7E-00-07-8B-2A-00-03-00-00-")]
        public void Send_InEachSendModeWithFidDidAndOptions(string steps, string expected)
        {
            // Shared setup for every row: packet mode, FID 42, DID 2, frame length 8 and bit 0
            // clear. A row's own set or check comes later in the steps and overrides these, as in
            // the node 3 row.
            Run("open;mode=1;set=nudFid:42;set=nudDid:2;set=nudDfLen:8;check=chkBit0:0;" + steps);
            Assert.True(Until(() => System.Text.RegularExpressions.Regex.IsMatch(Log, expected)), Status + "\n" + Log);
            // A "Ready" status after the match means the send ended without an error.
            Assert.Equal("Ready", Status);
        }

        [Fact]
        public void ReceivedFrame_ThatIsCorrupted_IsLoggedWithItsMessage()
        {
            // AP = 2 (applied by AC) makes the module escape 0x11, the FID, while the terminal still reads mode 1.
            Run("open;mode=1;radio=rbnLocalManual;set=nudFid:42;text=AP2;send;text=AC;send;set=nudFid:17;text=AP;send");
            Assert.True(Until(() => Log.Contains("UART data not in legal frame format.")), Log);
            Assert.Contains("7E-00-06-87-7D-31-41-50-00-02-", Log);
            // Puts AP back to 1 with FID 42, so the shared module is left in mode 1 framing for
            // the tests that follow.
            Run("set=nudFid:42;text=AP1;send;text=AC;send");
        }

        [Fact]
        public void HexView_TogglesTheTunePanelAndClearEmptiesTheLog()
        {
            Ui(() =>
            {
                // A right click on the TUNE panel opens its context menu.
                var panel = C<Panel>("pnlFidDid");
                var at = panel.PointToScreen(new System.Drawing.Point(5, 5));
                // The message goes straight to the panel's WndProc, with the screen point packed
                // as Y in the high 16 bits and X in the low 16 bits. For example, a panel at
                // screen (100, 200) gives point (105, 205), sent as (205 << 16) | 105.
                typeof(Control).GetMethod("WndProc", Any).Invoke(panel, new object[] { Message.Create(panel.Handle, 0x7B, panel.Handle, (IntPtr)((at.Y << 16) | at.X)) });
                // Puts text in the log so that ClearInOutLog_Click has something to empty.
                return C<RichTextBox>("rtbInOutLog").Text = "x";
            });
            Run("CmiHexView_Click");
            // Hex view relabels the panel "TUNE (HEX)" and switches both nud controls to
            // hexadecimal. A second click toggles them back.
            Assert.Equal(("TUNE (HEX)", true, true), Ui(() => (C<Label>("lblFidDidTitle").Text, C<NumericUpDown>("nudDid").Hexadecimal, C<NumericUpDown>("nudFid").Hexadecimal)));
            Run("CmiHexView_Click;ClearInOutLog_Click");
            Assert.Equal(("TUNE", false, ""), Ui(() => (C<Label>("lblFidDidTitle").Text, C<NumericUpDown>("nudDid").Hexadecimal, Log)));
        }

        [Theory]
        [InlineData("mode=0", "Transparent mode is not supported for operation 'EnableMode'")]
        [InlineData("close;radio=rbnLocal;text=NM;send", "Serial Port is closed")]
        [InlineData("mode=cm;radio=rbnRemoteManual;text=NM;send", "Unable to send remote request in CommandMode")]
        [InlineData("radio=rbnDataFrame;df=-1;send", "Data Frame type is not selected")]
        [InlineData("radio=rbnDataFrame;df=0;set=nudDfLen:40;send", "MAX_PAYLOAD:39")]
        [InlineData("mode=1;radio=rbnRemote;set=nudDid:3;set=nudTimeout:100;text=NM;send", "Timout waiting response for NM from node 0x0003")]
        [InlineData("radio=rbnLocal;text=NM99999;send", "Wrong param value (99999) for NM")]
        [InlineData("set=nud3PlusDelay:1;Btn3Plus_Click", "delayMs")]
        public void Mistake_IsReportedInTheStatusLine(string steps, string expected)
        {
            // Each row makes one mistake after opening the port and waits until the status
            // contains the expected text.
            Run("open;" + steps);
            Assert.True(Until(() => Status.Contains(expected)), Status);
        }
    }
}

/*
 * Drives the main configuration window through its public work methods and checks what it then
 * shows: the status line, the source label, bound controls, and the config's Source and Dirty
 * flags. Each test runs its job inside OnUi, which creates the form on a new STA thread with its
 * own message loop, so _form and the helpers that read it are usable only inside a job. Module
 * tests create a StandIn and use OnModule to set a parameter on it before the job or read one back
 * after, each call on its own connection. Files go to a temporary folder made for each test
 * instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sellezo.MbStudio;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.Uart;
using Sellezo.Tests.Uart;
using Xunit;

namespace Sellezo.Tests.Studio
{
    /// <summary>
    /// The main window's jobs through its own work methods (the handlers call them after their
    /// dialog), against the module stand-in where a module is needed. Needs a display (xvfb-run).
    /// </summary>
    [CollectionDefinition(nameof(FormModuleConfigTests), DisableParallelization = true)]
    public class StudioCollection { }

    /// <summary>
    /// Tests in this collection run one after another and never alongside other collections, so
    /// only one such window and message loop exists at a time.
    /// </summary>
    [Collection(nameof(FormModuleConfigTests))]
    public class FormModuleConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, and
        /// Dispose deletes it with its files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "studio-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The remote node 0x0002 that OnModule addresses in packet mode. The form's remote reads
        /// and writes use the same address.
        /// </summary>
        private static readonly RemoteArgs Node2 = new RemoteArgs(0x0002, RfOptionsAt.None, 2000);
        /// <summary>
        /// Set only while OnUi runs a job. Find, Status, Source and Module all read it.
        /// </summary>
        private FormModuleConfig _form;

        public FormModuleConfigTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Runs the job in the shown main window on a UI thread with its message loop, as the
        /// program does, then closes the window. Continuations come back through the window (Mono's
        /// own WinForms context serves only the first UI thread of the process).
        /// </summary>
        private void OnUi(Func<Task> job)
        {
            // The UI thread records the job's exception here. After Join it is rethrown on the
            // test thread with its original stack, so xUnit reports the job's own failure.
            Exception error = null;
            var thread = new Thread(() =>
            {
                var autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
                // With AutoInstall off, WinForms does not install its own context when the form is
                // created. The Shown handler installs FormContext instead, and the old setting is
                // put back after the loop ends.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                using (_form = new FormModuleConfig())
                {
                    // The job starts only once the window is shown, so its handle exists and
                    // BeginInvoke in FormContext can post to it.
                    _form.Shown += async (s, e) =>
                    {
                        // Installed before the first await, so every continuation of the job is
                        // posted back to this UI thread through the form.
                        SynchronizationContext.SetSynchronizationContext(new FormContext(_form));
                        try { await job(); }
                        catch (Exception exc) { error = exc; }
                        // Closing the form, whether the job passed or failed, ends Application.Run
                        // and then the thread. Without it, Join would wait forever.
                        _form.Close();
                    };
                    Application.Run(_form);
                }
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
            });
            // WinForms controls and dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Sends posted continuations to the form's thread with BeginInvoke, so awaits inside a job
        /// resume on the UI thread.
        /// </summary>
        private sealed class FormContext : SynchronizationContext
        {
            private readonly Control _control;

            public FormContext(Control control) { _control = control; }

            // Mono runs the callback in the poster's execution context, so this context is set again.
            public override void Post(SendOrPostCallback d, object state) =>
                _control.BeginInvoke((Action)(() => { SetSynchronizationContext(this); d(state); }));
        }

        /// <summary>
        /// Wraps a synchronous job in an already completed task, so the whole job runs inside the
        /// Shown handler before the form closes.
        /// </summary>
        private void OnUi(Action job)
        {
            OnUi(() => { job(); return Task.CompletedTask; });
        }

        /// <summary>
        /// Reads (or first sets) a parameter on the module around the program: the local module in
        /// command mode, a remote one in packet mode.
        /// </summary>
        private static int OnModule(string port, string mnemonic, RemoteArgs ra = null, int? set = null)
        {
            // A new connection is opened for each call and disposed at the end of the using block.
            using (var uart = new UartTelvaNix(port, false))
            {
                uart.Open();
                uart.EnableMode(ra == null ? UartMode.AtCommand : UartMode.Packet);
                var at = new AtConfigParameter(mnemonic);
                // Returns at.ParamValue after the write or the read, so the caller gets either the
                // value it set or the module's value.
                if (set.HasValue)
                {
                    at.ParamValue = set.Value;
                    uart.WriteParameter(at, ra);
                }
                else
                {
                    uart.ReadParameter(at, ra);
                }
                return at.ParamValue;
            }
        }

        /// <summary>
        /// Searches all nested controls by name. Single throws if the name is missing or appears
        /// twice, which fails the test.
        /// </summary>
        private T Find<T>(string name) where T : Control => (T)_form.Controls.Find(name, true).Single();

        /// <summary>
        /// Reads the first item of the window's only status strip, which holds texts such as
        /// "Ready" or "Cancelled".
        /// </summary>
        private string Status => _form.Controls.OfType<StatusStrip>().Single().Items[0].Text;

        private string Source => Find<Label>("lblSource").Text;

        /// <summary>
        /// The top menu item tsmiModule, whose drop-down holds the Read, Write and Reset commands
        /// the tests click.
        /// </summary>
        private ToolStripMenuItem Module => (ToolStripMenuItem)_form.MainMenuStrip.Items["tsmiModule"];

        /// <summary>
        /// Closes each port dialog that the menu shows, as a user cancels it.
        /// </summary>
        private static IDisposable ClosePortDialogs()
        {
            // A WinForms timer ticks on the message loop of the thread that started it. Its ticks
            // can therefore reach a port dialog that a menu click has shown and close it.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<FormSerialPortBase>().ToList().ForEach(x => x.Close());
            timer.Start();
            // Returned as IDisposable, so disposing it at the end of a using block stops the
            // ticks.
            return timer;
        }

        [Fact]
        public void NewDefault_ShowsTheDefaultConfigOfEachBoard()
        {
            OnUi(() =>
            {
                _form.NewDefault(FwBoardId.TelvaNix868_20);
                Assert.Equal(FwBoardId.TelvaNix868_20, _form.Config.ModuleConfig.Firmware.BoardId);
                // The MB20 default has no B1 item. Switching to MB30 next shows that the items and
                // the source label are replaced.
                Assert.False(_form.Config.ModuleConfig.Items.ContainsKey("B1"));
                Assert.StartsWith("Default", Source);

                _form.NewDefault(FwBoardId.TelvaNix868_30);
                Assert.Equal(FwBoardId.TelvaNix868_30, _form.Config.ModuleConfig.Firmware.BoardId);
                Assert.Contains(_form.Config.Board, Source);
                // After the board switch, the SP value has reached its control nudSP.
                Assert.Equal(_form.Config.ModuleConfig.Items["SP"].ParamValue, (int)Find<NumericUpDown>("nudSP").Value);
            });
        }

        [Fact]
        public void OpenFile_ShowsTheFileConfig()
        {
            OnUi(() =>
            {
                var path = Path.Combine(_dir, "mb30.xml");
                var config = ModuleConfig.Default_TelvaNix868_30;
                // MY is set to a non-default value, which shows that the control's value came from
                // the file.
                config.Items["MY"].ParamValue = 0x1234;
                config.Write(path);

                _form.OpenFile(path);

                Assert.Equal("Ready", Status);
                Assert.Equal(SourceOfConfiguration.Xml, _form.Config.Source);
                Assert.Equal(0x1234, (int)Find<NumericUpDown>("nudMY").Value);
                Assert.Contains("mb30.xml", Source);
            });
        }

        [Fact]
        public void SaveFile_WritesTheShownConfig()
        {
            OnUi(() =>
            {
                var path = Path.Combine(_dir, "saved.xml");
                _form.NewDefault(FwBoardId.TelvaNix868_20);
                // The item is changed in the model directly, not through a control, and SaveFile
                // still writes it.
                _form.Config.ModuleConfig.Items["NM"].ParamValue = 0x0042;

                _form.SaveFile(path);

                // Reading the file back with FromXml checks both the board and the changed item.
                var saved = ModuleConfig.FromXml(path);
                Assert.Equal(FwBoardId.TelvaNix868_20, saved.Firmware.BoardId);
                Assert.Equal(0x0042, saved.Items["NM"].ParamValue);
            });
        }

        [Fact]
        public void OpenTerminal_ShowsTheTerminal()
        {
            OnUi(() =>
            {
                // The returned terminal is shown, then closed and disposed within the job.
                using (var terminal = _form.OpenTerminal())
                {
                    Assert.True(terminal.Visible);
                    terminal.Close();
                }
            });
        }

        [Fact]
        public void ReadLocal_ShowsTheModuleConfig()
        {
            using (var standIn = new StandIn())
            {
                // MY is set on the module before the window starts, so seeing 0x0777 proves the
                // read reached the module.
                OnModule(standIn.Port, "MY", set: 0x0777);
                OnUi(async () =>
                {
                    await _form.ReadLocal(standIn.Port, 9600, false, false);

                    Assert.Equal("Ready", Status);
                    Assert.Equal(SourceOfConfiguration.LocalModule, _form.Config.Source);
                    Assert.Equal(FwBoardId.TelvaNix868_30, _form.Config.ModuleConfig.Firmware.BoardId);
                    Assert.Equal(0x0777, (int)Find<NumericUpDown>("nudMY").Value);
                    Assert.StartsWith("Local (" + standIn.Port, Source);
                });
            }
        }

        [Fact]
        public void ReadRemote_ShowsTheNodeConfig()
        {
            using (var standIn = new StandIn())
            {
                // Sets NM on node 0x0002 through the local module in packet mode before the window
                // reads that node.
                OnModule(standIn.Port, "NM", Node2, 0x0123);
                OnUi(async () =>
                {
                    await _form.ReadRemote(standIn.Port, 9600, false, 0x0002, 300, false);

                    Assert.Equal("Ready", Status);
                    Assert.Equal(SourceOfConfiguration.RemoteModule, _form.Config.Source);
                    Assert.Equal(0x0123, (int)Find<NumericUpDown>("nudNM").Value);
                    Assert.Contains("Remote module 0x0002", Source);
                });
            }
        }

        [Fact]
        public void WriteLocal_WritesTheChangesAndFlushes()
        {
            using (var standIn = new StandIn())
            {
                // CF is set to 868000000 first, so its value after the job shows what WriteLocal
                // wrote for it.
                OnModule(standIn.Port, "CF", set: 868000000);
                OnUi(async () =>
                {
                    _form.NewDefault(FwBoardId.TelvaNix868_30);
                    // Editing the controls changes the config itself, as the Dirty check shows.
                    Find<NumericUpDown>("nudMY").Value = 0x0555;
                    Find<ComboBox>("cboCH").SelectedIndex = 3;
                    Assert.True(_form.Config.ModuleConfig.Dirty);

                    await _form.WriteLocal(standIn.Port, 9600, false, false, "AC", true);

                    Assert.Equal("Ready", Status);
                    // A successful write clears Dirty, so only the later change of CH makes the
                    // config Dirty again.
                    Assert.False(_form.Config.ModuleConfig.Dirty);

                    // CH 3 changed to "CF directly" alone: CF is written for it.
                    Find<ComboBox>("cboCH").SelectedIndex = 0;
                    await _form.WriteLocal(standIn.Port, 9600, false, false, "AC", true);
                    Assert.Equal("Ready", Status);
                });
                // Read back after the window has closed: MY comes from the first write, CH 0 from
                // the second, and CF no longer holds 868000000 but the value written along with
                // the CH change.
                Assert.Equal(new[] { 0x0555, 0, 868749756 }, new[] { "MY", "CH", "CF" }.Select(x => OnModule(standIn.Port, x)));
            }
        }

        [Fact]
        public void WriteLocal_OnlyChangedWithNoChanges_WritesTheWholeFile()
        {
            using (var standIn = new StandIn())
            {
                var path = Path.Combine(_dir, "file.xml");
                var config = ModuleConfig.Default_TelvaNix868_30;
                config.Items["NM"].ParamValue = 4;
                // The file differs from the default only in NM being 4. The form opens it without
                // edits, and the read after the job shows that NM still reached the module.
                config.Write(path);
                OnUi(async () =>
                {
                    _form.OpenFile(path);

                    await _form.WriteLocal(standIn.Port, 9600, false, false, "AC", true);

                    Assert.Equal("Ready", Status);
                });
                Assert.Equal(4, OnModule(standIn.Port, "NM"));
            }
        }

        [Fact]
        public void WriteRemote_WritesTheNode()
        {
            using (var standIn = new StandIn())
            {
                OnUi(async () =>
                {
                    _form.NewDefault(FwBoardId.TelvaNix868_30);
                    // DR is changed only in the model. The remote write must carry it to node
                    // 0x0002, which OnModule reads back after the job.
                    _form.Config.ModuleConfig.Items["DR"].ParamValue = 0x0BBB;

                    await _form.WriteRemote(standIn.Port, 9600, false, 0x0002, 300, false, "AC", false);

                    Assert.Equal("Ready", Status);
                });
                Assert.Equal(0x0BBB, OnModule(standIn.Port, "DR", Node2));
            }
        }

        [Fact]
        public void ResetLocal_RestoresTheDefaults()
        {
            using (var standIn = new StandIn())
            {
                // MY is first moved away from 1, so reading 1 after ResetLocal shows the reset
                // took effect.
                OnModule(standIn.Port, "MY", set: 0x0777);
                OnUi(async () =>
                {
                    await _form.ResetLocal(standIn.Port, 9600, false, false, "RE");
                    Assert.Equal("Ready", Status);
                });
                Assert.Equal(1, OnModule(standIn.Port, "MY"));
            }
        }

        [Fact]
        public void ResetRemote_RestoresTheNodeDefaults()
        {
            using (var standIn = new StandIn())
            {
                // The same check for node 0x0002: MY is set remotely, reset by ResetRemote, then
                // read back as 1.
                OnModule(standIn.Port, "MY", Node2, 0x0777);
                OnUi(async () =>
                {
                    await _form.ResetRemote(standIn.Port, 9600, false, 0x0002, 300, false, "RE");
                    Assert.Equal("Ready", Status);
                });
                Assert.Equal(1, OnModule(standIn.Port, "MY", Node2));
            }
        }

        [Fact]
        public void RemoteAddress_SavedByOneWindow_OpensTheOthers()
        {
            // The settings are internal to the program; the windows share RemoteAddress.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(FormModuleConfig).Assembly
                .GetType("Sellezo.MbStudio.Properties.Settings").GetProperty("Default").GetValue(null);
            // The program's windows share this setting, so the finally block restores it whatever
            // the test does.
            var saved = settings["RemoteAddress"];
            try
            {
                OnUi(() =>
                {
                    // The terminal's broadcast 0xFFFF: both remote dialogs open (and are closed).
                    _form.NewDefault(FwBoardId.TelvaNix868_30);
                    settings["RemoteAddress"] = (ushort)0xFFFF;
                    using (ClosePortDialogs())
                    {
                        foreach (var item in new[] { "tsmiWriteRemote", "tsmiResetRemote" })
                        {
                            // Each click must end in "Cancelled". That means the handler reached
                            // its port dialog for this address and the timer closed it, rather
                            // than the handler refusing earlier with another status.
                            Module.DropDownItems[item].PerformClick();
                            Assert.Equal("Cancelled", Status);
                        }
                    }

                    // The dialogs' address 0: the terminal opens.
                    settings["RemoteAddress"] = (ushort)0;
                    // OpenTerminal has to succeed with address 0. Disposing the terminal at once
                    // closes it before the main window closes.
                    _form.OpenTerminal().Dispose();
                });
            }
            finally
            {
                settings["RemoteAddress"] = saved;
            }
        }

        [Fact]
        public void Failures_EndInTheStatusLine()
        {
            using (var standIn = new StandIn())
            {
                OnUi(async () =>
                {
                    // A file that is not a config: the shown config stays.
                    var path = Path.Combine(_dir, "notes.xml");
                    // The text is not a config. OpenFile reports the file name in the status and
                    // keeps the MB20 default it showed before.
                    File.WriteAllText(path, "not a config");
                    _form.NewDefault(FwBoardId.TelvaNix868_20);
                    _form.OpenFile(path);
                    Assert.Contains("notes.xml", Status);
                    Assert.Equal(SourceOfConfiguration.Default, _form.Config.Source);

                    // A config of the other board (MB20 to the MB30 module).
                    await _form.WriteLocal(standIn.Port, 9600, false, false, "AC", false);
                    // The work methods report failures as status text instead of throwing,
                    // otherwise OnUi would rethrow and fail the test.
                    Assert.StartsWith("Unable to write", Status);

                    // No port selected.
                    await _form.ReadLocal(null, 9600, false, false);
                    // A null port produces its own status message.
                    Assert.Equal("No Serial Port was selected", Status);

                    // A timeout: no node answers at 0x0009.
                    await _form.ReadRemote(standIn.Port, 9600, false, 0x0009, 100, false);
                    Assert.Contains("Timout", Status);
                    // After the failed remote read, the config's Source is still Default, so a
                    // failed read replaces nothing.
                    Assert.Equal(SourceOfConfiguration.Default, _form.Config.Source);

                    // A cancelled dialog: the port dialog of "Read Local Module" is closed.
                    using (ClosePortDialogs())
                        Module.DropDownItems["tsmiReadLocal"].PerformClick();
                    Assert.Equal("Cancelled", Status);
                });
            }
        }
    }
}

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
using Xunit;

namespace Sellezo.Tests.Studio
{
    /// <summary>
    /// The main window's jobs through its own work methods (the handlers call them after their
    /// dialog), against the module stand-in where a module is needed. Needs a display (xvfb-run).
    /// </summary>
    [Collection("Studio")]
    public class FormModuleConfigTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "studio-" + Guid.NewGuid().ToString("N"));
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
            Exception error = null;
            var thread = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                using (_form = new FormModuleConfig())
                {
                    _form.Shown += async (s, e) =>
                    {
                        SynchronizationContext.SetSynchronizationContext(new FormContext(_form));
                        try { await job(); }
                        catch (Exception exc) { error = exc; }
                        _form.Close();
                    };
                    Application.Run(_form);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private sealed class FormContext : SynchronizationContext
        {
            private readonly Control _control;

            public FormContext(Control control) { _control = control; }

            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);
        }

        private void OnUi(Action job)
        {
            OnUi(() => { job(); return Task.CompletedTask; });
        }

        private T Find<T>(string name) where T : Control => (T)_form.Controls.Find(name, true).Single();

        private string Status => _form.Controls.OfType<StatusStrip>().Single().Items[0].Text;

        private string Source => Find<Label>("lblSource").Text;

        [Fact]
        public void NewDefault_ShowsTheDefaultConfigOfEachBoard()
        {
            OnUi(() =>
            {
                _form.NewDefault(FwBoardId.TelvaNix868_20);
                Assert.Equal(FwBoardId.TelvaNix868_20, _form.Config.ModuleConfig.Firmware.BoardId);
                Assert.False(_form.Config.ModuleConfig.Items.ContainsKey("B1"));
                Assert.StartsWith("Default", Source);

                _form.NewDefault(FwBoardId.TelvaNix868_30);
                Assert.Equal(FwBoardId.TelvaNix868_30, _form.Config.ModuleConfig.Firmware.BoardId);
                Assert.Contains(_form.Config.Board, Source);
                Assert.Equal(_form.Config.ModuleConfig.Items["SP"].ParamValue, (int)Find<NumericUpDown>("nudSP").Value);
            });
        }

        [Fact]
        public void OpenFile_ShowsTheFileConfig()
        {
            OnUi(() =>
            {
                var path = Path.Combine(_dir, "mb30.xml");
                var config = ModuleConfig.Defualt_TelvaNix868_30;
                config.Items["MY"].ParamValue = 0x1234;
                config.Write(path);

                _form.OpenFile(path);

                Assert.Equal("Ready", Status);
                Assert.Equal(SourceOfСonfiguration.Xml, _form.Config.Source);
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
                _form.Config.ModuleConfig.Items["NM"].ParamValue = 0x0042;

                _form.SaveFile(path);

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
                using (var terminal = _form.OpenTerminal())
                {
                    Assert.True(terminal.Visible);
                    terminal.Close();
                }
            });
        }

        [Fact]
        public void Failures_EndInTheStatusLine()
        {
            OnUi(async () =>
            {
                // A file that is not a config: the shown config stays.
                var path = Path.Combine(_dir, "notes.xml");
                File.WriteAllText(path, "not a config");
                _form.NewDefault(FwBoardId.TelvaNix868_30);
                _form.OpenFile(path);
                Assert.Contains("notes.xml", Status);
                Assert.Equal(SourceOfСonfiguration.Default, _form.Config.Source);

                // No port selected.
                await _form.ReadLocal(null, 9600, false, false);
                Assert.Equal("No Serial Port was selected", Status);
            });
        }
    }
}

/*
 * Edits one module configuration and moves it between the screen, XML files and a module on a
 * serial port. The constructor binds each parameter to its controls through a presenter, and the
 * pinout control joins them as one more presenter. ConfigPresenter owns the current config and
 * records where it came from. Each menu handler shows a dialog, stores the chosen options in the
 * application settings, then awaits a public work method. Each work method clears the status and
 * runs the serial exchange inside Task.Run. Back on the UI thread it updates _config and the
 * source label, or shows any exception in the status line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.Uart;
using Sellezo.SerialStarSdk.WinForms;

namespace Sellezo.MbStudio
{
    /// <summary>
    /// The main window: shows the module config through one presenter per parameter and the pin
    /// diagram. Each menu handler shows its dialog, then calls a work method with plain arguments.
    /// </summary>
    public class FormModuleConfig : FormBaseStatus
    {
        /// <summary>
        /// These are the fixed status texts that the handlers and work methods pass to
        /// RefreshStatusError.
        /// </summary>
        private const string MSG_CANCELLED = "Cancelled";
        private const string MSG_NO_CONFIG = "There is no configuration";
        private const string MSG_NO_PORT = "No Serial Port was selected";

        /// <summary>
        /// Holds the current ModuleConfig and its source. ModuleConfig can be null, so saves and
        /// writes check it first.
        /// </summary>
        private readonly ConfigPresenter _config;
        /// <summary>
        /// The same list is handed to ConfigPresenter, and WriteLocal walks it again to pass on the
        /// flushed config.
        /// </summary>
        private readonly List<IModulePresenter> _presenters;

        private IContainer components = null;

        private MenuStrip msMain;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiDefault20;
        private ToolStripMenuItem tsmiDefault30;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiOpen;
        private ToolStripMenuItem tsmiSaveAs;
        private ToolStripMenuItem tsmiModule;
        private ToolStripMenuItem tsmiReadLocal;
        private ToolStripMenuItem tsmiReadRemote;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiWriteLocal;
        private ToolStripMenuItem tsmiWriteRemote;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiResetLocal;
        private ToolStripMenuItem tsmiResetRemote;
        private ToolStripMenuItem tsmiTerminal;
        private Label lblSource;
        private TableLayoutPanel tlpParams;
        private Label lblAP;
        private ComboBox cboAP;
        private Label lblPT;
        private NumericUpDownEx nudPT;
        private Label lblMY;
        private NumericUpDownEx nudMY;
        private Label lblID;
        private FlowLayoutPanel flpID;
        private NumericUpDownEx nudIdNetwork;
        private NumericUpDownEx nudIdSystem;
        private Label lblTX;
        private NumericUpDownEx nudTX;
        private Label lblUR;
        private NumericUpDownEx nudUR;
        private Label lblDR;
        private NumericUpDownEx nudDR;
        private Label lblNM;
        private NumericUpDownEx nudNM;
        private Label lblCH;
        private ComboBox cboCH;
        private Label lblCF;
        private NumericUpDownEx nudCF;
        private Label lblPL;
        private ComboBox cboPL;
        private Label lblRB;
        private NumericUpDownEx nudRB;
        private Label lblDM;
        private FlowLayoutPanel flpDM;
        private CheckBox chkDmBroadcast;
        private CheckBox chkDmAnalogRef;
        private CheckBox chkDmRelay;
        private CheckBox chkDmCca;
        private CheckBox chkDmEncryption;
        private Label lblM1;
        private NumericUpDownEx nudM1;
        private Label lblM2;
        private NumericUpDownEx nudM2;
        private Label lblM3;
        private NumericUpDownEx nudM3;
        private Label lblM4;
        private NumericUpDownEx nudM4;
        private Label lblSM;
        private NumericUpDownEx nudSM;
        private Label lblSP;
        private NumericUpDownEx nudSP;
        private Label lblST;
        private NumericUpDownEx nudST;
        private Label lblSO;
        private NumericUpDownEx nudSO;
        private Label lblDS;
        private NumericUpDownEx nudDS;
        private Label36HotControl l36Pinout;

        public FormModuleConfig()
        {
            InitializeComponent();

            // AP items are the UART modes 0..6 by name; DM bits are those of DM_Response.
            var apItems = Enumerable.Range(0, 7).Select(x => new KeyValuePair<int, string>(x, ((UartMode)x).ToString())).ToList();
            // Keys are bit positions, so bit 3 has no check box and is not shown here.
            var dmBits = new Dictionary<int, CheckBox>
            {
                [0] = chkDmBroadcast,
                [1] = chkDmAnalogRef,
                [2] = chkDmRelay,
                [4] = chkDmCca,
                [5] = chkDmEncryption,
            };
            // l36Pinout sits in this list, so the pinout diagram receives config changes just as
            // the parameter presenters do.
            _presenters = new List<IModulePresenter>
            {
                new AtppComboBox("AP", lblAP, cboAP, apItems),
                new AtppCheckBoxBits("DM", lblDM, dmBits),
                new Atpp_ID(lblID, nudIdNetwork, nudIdSystem),
                new Atpp_CF_CH(lblCF, nudCF, lblCH, cboCH),
                new Atpp_PL(lblPL, cboPL),
                new Atpp_Pwm(new[] { lblM1, lblM2, lblM3, lblM4 }, new[] { nudM1, nudM2, nudM3, nudM4 }),
                new AtppNumericUpDown("PT", lblPT, nudPT, false),
                new AtppNumericUpDown("MY", lblMY, nudMY, true),
                new AtppNumericUpDown("TX", lblTX, nudTX, true),
                new AtppNumericUpDown("UR", lblUR, nudUR, true),
                new AtppNumericUpDown("DR", lblDR, nudDR, true),
                new AtppNumericUpDown("NM", lblNM, nudNM, true),
                new AtppNumericUpDown("RB", lblRB, nudRB, false),
                new AtppNumericUpDown("SM", lblSM, nudSM, false),
                new AtppNumericUpDown("SP", lblSP, nudSP, false),
                new AtppNumericUpDown("ST", lblST, nudST, false),
                new AtppNumericUpDown("SO", lblSO, nudSO, false),
                new AtppNumericUpDown("DS", lblDS, nudDS, false),
                l36Pinout,
            };
            // Empty runs before RefreshSource, so the source label starts with the empty state's
            // description, board and firmware.
            _config = new ConfigPresenter(_presenters);
            _config.Empty();
            RefreshSource();

            // The designer code subscribes no events, so every menu action is wired up here.
            tsmiDefault20.Click += TsmiDefault20_Click;
            tsmiDefault30.Click += TsmiDefault30_Click;
            tsmiOpen.Click += TsmiOpen_Click;
            tsmiSaveAs.Click += TsmiSaveAs_Click;
            tsmiReadLocal.Click += TsmiReadLocal_Click;
            tsmiReadRemote.Click += TsmiReadRemote_Click;
            tsmiWriteLocal.Click += TsmiWriteLocal_Click;
            tsmiWriteRemote.Click += TsmiWriteRemote_Click;
            tsmiResetLocal.Click += TsmiResetLocal_Click;
            tsmiResetRemote.Click += TsmiResetRemote_Click;
            tsmiTerminal.Click += TsmiTerminal_Click;
        }

        /// <summary>
        /// The config shown, and where it came from.
        /// </summary>
        public ConfigSource Config => _config;

        // control events: the dialog part of each job...

        private void TsmiDefault20_Click(object sender, EventArgs e)
        {
            // Both default menu items differ only in the board id; NewDefault fixes the firmware
            // to Build30.
            NewDefault(FwBoardId.TelvaNix868_20);
        }

        private void TsmiDefault30_Click(object sender, EventArgs e)
        {
            NewDefault(FwBoardId.TelvaNix868_30);
        }

        private void TsmiOpen_Click(object sender, EventArgs e)
        {
            // The old message is cleared first, so a cancelled dialog shows only "Cancelled".
            RefreshStatus();
            if (FormHelper.SelectFileNameDialog(out string filePath) != DialogResult.OK)
                RefreshStatusError(MSG_CANCELLED);
            else
                OpenFile(filePath);
        }

        private void TsmiSaveAs_Click(object sender, EventArgs e)
        {
            RefreshStatus();
            // The config is checked before the dialog, so no file name is asked for when there is
            // nothing to save.
            if (_config.ModuleConfig == null)
                RefreshStatusError(MSG_NO_CONFIG);
            else if (FormHelper.SaveAsFileDialog(out string filePath) != DialogResult.OK)
                RefreshStatusError(MSG_CANCELLED);
            else
                SaveFile(filePath);
        }

        /// <summary>
        /// An async void handler is awaited by nobody, so this catch must take every exception.
        /// That covers the dialog and the settings; the work method already reports its own
        /// failures.
        /// </summary>
        private async void TsmiReadLocal_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dlg = new FormSerialPortBase())
                {
                    // The using block disposes the dialog only after the awaited read has
                    // finished, and the read uses values copied out of it.
                    if (ShowPortDialog(dlg))
                        await ReadLocal(dlg.PortName, dlg.BaudRate, dlg.Limit9600, dlg.UseCtsRts);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private async void TsmiReadRemote_Click(object sender, EventArgs e)
        {
            try
            {
                // A remote read asks only for port settings; the address, timeout and encryption
                // come from the stored settings unchanged.
                var settings = Properties.Settings.Default;
                using (var dlg = new FormSerialPortBase())
                {
                    if (ShowPortDialog(dlg))
                        await ReadRemote(dlg.PortName, dlg.BaudRate, dlg.UseCtsRts,
                            settings.RemoteAddress, settings.RemoteTimeoutMs, settings.RemoteEncryption);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private async void TsmiWriteLocal_Click(object sender, EventArgs e)
        {
            try
            {
                // HasConfig writes the error into the status line itself, so this handler only has
                // to return.
                if (!HasConfig()) return;
                var settings = Properties.Settings.Default;
                using (var dlg = new FormWriteConfig())
                {
                    dlg.WriteAction = settings.WriteActionLocal;
                    dlg.OnlyChanged = settings.WriteOnlyChanged;
                    // The dialog receives the parameters whose Shadow is dirty, taken from
                    // ChangedParams.
                    dlg.ChangedParams(ChangedParams());
                    // If the user cancels, the write options stay as they were. The port choices
                    // are saved inside ShowPortDialog only after OK.
                    if (!ShowPortDialog(dlg)) return;
                    settings.WriteActionLocal = dlg.WriteAction;
                    settings.WriteOnlyChanged = dlg.OnlyChanged;
                    settings.Save();
                    // Settings are saved before the write starts, so a failed write still keeps
                    // the user's choices.
                    await WriteLocal(dlg.PortName, dlg.BaudRate, dlg.Limit9600, dlg.UseCtsRts, dlg.WriteAction, dlg.OnlyChanged);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private async void TsmiWriteRemote_Click(object sender, EventArgs e)
        {
            try
            {
                if (!HasConfig()) return;
                var settings = Properties.Settings.Default;
                using (var dlg = new FormWriteRemoteConfig())
                {
                    dlg.RemoteAddress = settings.RemoteAddress;
                    dlg.TimeoutMs = settings.RemoteTimeoutMs;
                    dlg.Encryption = settings.RemoteEncryption;
                    dlg.WriteAction = settings.WriteActionRemote;
                    dlg.OnlyChanged = settings.WriteOnlyChanged;
                    dlg.ChangedParams(ChangedParams());
                    if (!ShowPortDialog(dlg)) return;
                    settings.RemoteAddress = dlg.RemoteAddress;
                    settings.RemoteTimeoutMs = dlg.TimeoutMs;
                    settings.RemoteEncryption = dlg.Encryption;
                    settings.WriteActionRemote = dlg.WriteAction;
                    settings.WriteOnlyChanged = dlg.OnlyChanged;
                    settings.Save();
                    await WriteRemote(dlg.PortName, dlg.BaudRate, dlg.UseCtsRts,
                        dlg.RemoteAddress, dlg.TimeoutMs, dlg.Encryption, dlg.WriteAction, dlg.OnlyChanged);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private async void TsmiResetLocal_Click(object sender, EventArgs e)
        {
            try
            {
                var settings = Properties.Settings.Default;
                using (var dlg = new FormReset())
                {
                    // The stored reset action prefills the dialog and is written back only after
                    // OK.
                    dlg.ResetAction = settings.ResetActionLoacl;
                    if (!ShowPortDialog(dlg)) return;
                    settings.ResetActionLoacl = dlg.ResetAction;
                    settings.Save();
                    await ResetLocal(dlg.PortName, dlg.BaudRate, dlg.Limit9600, dlg.UseCtsRts, dlg.ResetAction);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private async void TsmiResetRemote_Click(object sender, EventArgs e)
        {
            try
            {
                var settings = Properties.Settings.Default;
                using (var dlg = new FormResetRemote())
                {
                    dlg.RemoteAddress = settings.RemoteAddress;
                    dlg.TimeoutMs = settings.RemoteTimeoutMs;
                    dlg.Encryption = settings.RemoteEncryption;
                    dlg.ResetAction = settings.ResetActionRemote;
                    // The remote fields are copied back only after OK, the same way as in
                    // TsmiWriteRemote_Click.
                    if (!ShowPortDialog(dlg)) return;
                    settings.RemoteAddress = dlg.RemoteAddress;
                    settings.RemoteTimeoutMs = dlg.TimeoutMs;
                    settings.RemoteEncryption = dlg.Encryption;
                    settings.ResetActionRemote = dlg.ResetAction;
                    settings.Save();
                    await ResetRemote(dlg.PortName, dlg.BaudRate, dlg.UseCtsRts,
                        dlg.RemoteAddress, dlg.TimeoutMs, dlg.Encryption, dlg.ResetAction);
                }
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        private void TsmiTerminal_Click(object sender, EventArgs e)
        {
            // The terminal is modeless, and the returned window is not kept here.
            OpenTerminal();
        }

        // work: each job from plain arguments, its failure ends in the status line...

        public void NewDefault(FwBoardId boardId)
        {
            RefreshStatus();
            // The caller picks the board, but the firmware version is always Build30.
            _config.Default(boardId, FwVersionId.Build30);
            RefreshSource();
        }

        public void OpenFile(string filePath)
        {
            RefreshStatus();
            try
            {
                // The file is parsed before _config is touched. If FromXml throws, the previous
                // config stays shown, and RefreshSource runs either way.
                var moduleConfig = ModuleConfig.FromXml(filePath);
                _config.Xml(filePath, moduleConfig);
            }
            catch (Exception exc)
            {
                // The message is prefixed with the shortened file name, so it reads as "<name>:
                // <error>".
                RefreshStatusError(FormHelper.CutFileName(filePath) + ": " + exc.Message);
            }
            RefreshSource();
        }

        public void SaveFile(string filePath)
        {
            RefreshStatus();
            try
            {
                // TsmiSaveAs_Click checks for null before calling here. A direct call with no
                // config throws inside the try, and that error lands in the status line.
                _config.ModuleConfig.Write(filePath);
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        public async Task ReadLocal(string portName, int baudRate, bool limit9600, bool useCtsRts)
        {
            RefreshStatus();
            try
            {
                // This is assigned on the worker thread and read after the await, when the method
                // has returned to the UI thread.
                IModuleConfig moduleConfig = null;
                await Task.Run(() =>
                {
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.AtCommand, limit9600))
                    {
                        moduleConfig = uart.ReadModuleConfig();
                        // The captured baudRate is overwritten with the port's own rate, so
                        // _config records the rate actually used. For example, 9600 is recorded
                        // when limit9600 was set, whatever the dialog held.
                        baudRate = uart.BaudRate;
                    }
                });
                // This runs after the await on the UI thread. If the read threw, it is skipped and
                // _config keeps the previous config.
                _config.Local(portName, baudRate, moduleConfig);
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
            RefreshSource();
        }

        public async Task ReadRemote(string portName, int baudRate, bool useCtsRts, ushort remoteAddress, int timeoutMs, bool encryption)
        {
            RefreshStatus();
            try
            {
                // The encryption flag picks RfOptionsAt.Encription or None; the timeout goes into
                // RemoteArgs as given.
                var ra = new RemoteArgs(remoteAddress, encryption ? RfOptionsAt.Encription : RfOptionsAt.None, timeoutMs);
                IModuleConfig moduleConfig = null;
                await Task.Run(() =>
                {
                    // Remote jobs open the local module in Packet mode and never apply the 9600
                    // limit.
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.Packet, false))
                    {
                        moduleConfig = uart.ReadModuleConfig(ra);
                        baudRate = uart.BaudRate;
                    }
                });
                _config.Remote(portName, baudRate, remoteAddress, moduleConfig);
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
            RefreshSource();
        }

        public async Task WriteLocal(string portName, int baudRate, bool limit9600, bool useCtsRts, string writeAction, bool onlyChanged)
        {
            RefreshStatus();
            try
            {
                // This throws inside the try, so a missing config ends as a status message rather
                // than an unhandled exception.
                var moduleConfig = _config.ModuleConfig ?? throw new InvalidOperationException(MSG_NO_CONFIG);
                await Task.Run(() =>
                {
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.AtCommand, limit9600))
                    {
                        // The last flag is true only when both hold. Example: onlyChanged true and
                        // Dirty false gives false; onlyChanged false always gives false.
                        uart.WriteModuleConfig(moduleConfig, new AtSupervised(writeAction), onlyChanged && moduleConfig.Dirty);
                    }
                });
                // The module now holds these values, so none of them is a change any more.
                moduleConfig.Flush();
                // Each presenter is handed the flushed config so its controls are refreshed from
                // it.
                foreach (var presenter in _presenters)
                    presenter.ModuleConfigChanged(moduleConfig);
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        public async Task WriteRemote(string portName, int baudRate, bool useCtsRts, ushort remoteAddress, int timeoutMs, bool encryption, string writeAction, bool onlyChanged)
        {
            RefreshStatus();
            try
            {
                var moduleConfig = _config.ModuleConfig ?? throw new InvalidOperationException(MSG_NO_CONFIG);
                var ra = new RemoteArgs(remoteAddress, encryption ? RfOptionsAt.Encription : RfOptionsAt.None, timeoutMs);
                await Task.Run(() =>
                {
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.Packet, false))
                    {
                        // This is the same write as WriteLocal, sent through RemoteArgs.
                        // Afterwards the config is not flushed and the presenters are not
                        // notified.
                        uart.WriteModuleConfig(moduleConfig, new AtSupervised(writeAction), onlyChanged && moduleConfig.Dirty, ra);
                    }
                });
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        public async Task ResetLocal(string portName, int baudRate, bool limit9600, bool useCtsRts, string resetAction)
        {
            RefreshStatus();
            try
            {
                await Task.Run(() =>
                {
                    // Exiting command mode enters no mode at all, because Unknown skips
                    // EnableMode, and only sends the "+++" sequence. Every other action first
                    // enters AT command mode and then sends the supervised command.
                    if (resetAction == FormReset.RESET_EXIT_CM)
                    {
                        // With Unknown, OpenUart's limit9600 would only change the rate, so the
                        // 9600 choice is made here and false is passed.
                        using (var uart = OpenUart(portName, limit9600 ? UartBase.DEFAULT_BAUD_RATE : baudRate, useCtsRts, UartMode.Unknown, false))
                            uart.Write3Plus();
                        return;
                    }
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.AtCommand, limit9600))
                    {
                        uart.WriteSupervised(new AtSupervised(resetAction));
                    }
                });
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        public async Task ResetRemote(string portName, int baudRate, bool useCtsRts, ushort remoteAddress, int timeoutMs, bool encryption, string resetAction)
        {
            RefreshStatus();
            try
            {
                var ra = new RemoteArgs(remoteAddress, encryption ? RfOptionsAt.Encription : RfOptionsAt.None, timeoutMs);
                await Task.Run(() =>
                {
                    using (var uart = OpenUart(portName, baudRate, useCtsRts, UartMode.Packet, false))
                    {
                        // The reset command goes to the remote address through RemoteArgs, with
                        // the same packet-mode link as the remote read and write.
                        uart.WriteSupervised(new AtSupervised(resetAction), ra);
                    }
                });
            }
            catch (Exception exc)
            {
                RefreshStatusError(exc.Message);
            }
        }

        public FormTerminal OpenTerminal()
        {
            var terminal = new FormTerminal();
            terminal.Show();
            return terminal;
        }

        // private...

        /// <summary>
        /// Opens the port and brings the module into the mode (Unknown: none). The HW Command Mode
        /// choice keeps the link at 9600 baud.
        /// </summary>
        private static UartTelvaNix OpenUart(string portName, int baudRate, bool useCtsRts, UartMode mode, bool limit9600)
        {
            // A null or empty port name fails before anything is opened, and the calling work
            // method shows MSG_NO_PORT.
            if (string.IsNullOrEmpty(portName))
                throw new InvalidOperationException(MSG_NO_PORT);
            var uart = new UartTelvaNix(portName, useCtsRts);
            try
            {
                // The rate is set only after Open, on the port that is now open.
                uart.Open();
                uart.BaudRate = limit9600 ? UartBase.DEFAULT_BAUD_RATE : baudRate;
                if (mode != UartMode.Unknown)
                {
                    if (limit9600)
                        uart.EnableMode(mode, new[] { UartBase.DEFAULT_BAUD_RATE });
                    else
                        uart.EnableMode(mode);
                }
                // On success the caller owns the port and disposes it through its using block.
                return uart;
            }
            catch
            {
                // If Open, the rate change or EnableMode throws, the port is disposed before the
                // rethrow, so it is not left open.
                uart.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Prefills the port choices from the settings and saves them back after Ok.
        /// </summary>
        private bool ShowPortDialog(FormSerialPortBase dlg)
        {
            // This clears the status, so a cancel ends with "Cancelled" and returns false, and the
            // caller then stops.
            RefreshStatus();
            var settings = Properties.Settings.Default;
            dlg.PortName = settings.PortName;
            dlg.BaudRate = settings.BaudRate;
            dlg.UseCtsRts = settings.UseCtsRts;
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                RefreshStatusError(MSG_CANCELLED);
                return false;
            }
            // A null port name keeps the stored one. The rate and CTS/RTS are always overwritten.
            if (dlg.PortName != null)
                settings.PortName = dlg.PortName;
            settings.BaudRate = dlg.BaudRate;
            settings.UseCtsRts = dlg.UseCtsRts;
            settings.Save();
            return true;
        }

        private bool HasConfig()
        {
            RefreshStatus();
            // This reads _config.ModuleConfig twice. The status and the return value agree because
            // nothing changes it in between.
            if (_config.ModuleConfig == null)
                RefreshStatusError(MSG_NO_CONFIG);
            return _config.ModuleConfig != null;
        }

        private IEnumerable<IAtConfigParameter> ChangedParams()
        {
            // ToList makes a snapshot for the dialog. The call needs a non-null ModuleConfig,
            // which HasConfig has already ensured.
            return _config.ModuleConfig.Items.Values.Where(x => x.Shadow.Dirty).ToList();
        }

        private void RefreshSource()
        {
            // The description, board and firmware are joined with three spaces each.
            lblSource.Text = string.Format("{0}   {1}   {2}", _config.Description, _config.Board, _config.FwVersion);
        }

        // override...

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parameter grid has 4 columns of 36/190/36/190 px and 12 rows of 28 px, in
        /// label/editor pairs. flpDM spans rows 0 to 2 of column 3, so the M1 to M4 and S* rows
        /// start at row 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefault20 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefault30 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModule = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiWriteLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWriteRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiResetLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.lblSource = new System.Windows.Forms.Label();
            this.tlpParams = new System.Windows.Forms.TableLayoutPanel();
            this.lblAP = new System.Windows.Forms.Label();
            this.cboAP = new System.Windows.Forms.ComboBox();
            this.lblPT = new System.Windows.Forms.Label();
            this.nudPT = new NumericUpDownEx();
            this.lblMY = new System.Windows.Forms.Label();
            this.nudMY = new NumericUpDownEx();
            this.lblID = new System.Windows.Forms.Label();
            this.flpID = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTX = new System.Windows.Forms.Label();
            this.nudTX = new NumericUpDownEx();
            this.lblUR = new System.Windows.Forms.Label();
            this.nudUR = new NumericUpDownEx();
            this.lblDR = new System.Windows.Forms.Label();
            this.nudDR = new NumericUpDownEx();
            this.lblNM = new System.Windows.Forms.Label();
            this.nudNM = new NumericUpDownEx();
            this.lblCH = new System.Windows.Forms.Label();
            this.cboCH = new System.Windows.Forms.ComboBox();
            this.lblCF = new System.Windows.Forms.Label();
            this.nudCF = new NumericUpDownEx();
            this.lblPL = new System.Windows.Forms.Label();
            this.cboPL = new System.Windows.Forms.ComboBox();
            this.lblRB = new System.Windows.Forms.Label();
            this.nudRB = new NumericUpDownEx();
            this.lblDM = new System.Windows.Forms.Label();
            this.flpDM = new System.Windows.Forms.FlowLayoutPanel();
            this.lblM1 = new System.Windows.Forms.Label();
            this.nudM1 = new NumericUpDownEx();
            this.lblM2 = new System.Windows.Forms.Label();
            this.nudM2 = new NumericUpDownEx();
            this.lblM3 = new System.Windows.Forms.Label();
            this.nudM3 = new NumericUpDownEx();
            this.lblM4 = new System.Windows.Forms.Label();
            this.nudM4 = new NumericUpDownEx();
            this.lblSM = new System.Windows.Forms.Label();
            this.nudSM = new NumericUpDownEx();
            this.lblSP = new System.Windows.Forms.Label();
            this.nudSP = new NumericUpDownEx();
            this.lblST = new System.Windows.Forms.Label();
            this.nudST = new NumericUpDownEx();
            this.lblSO = new System.Windows.Forms.Label();
            this.nudSO = new NumericUpDownEx();
            this.lblDS = new System.Windows.Forms.Label();
            this.nudDS = new NumericUpDownEx();
            this.nudIdNetwork = new NumericUpDownEx();
            this.nudIdSystem = new NumericUpDownEx();
            this.chkDmBroadcast = new System.Windows.Forms.CheckBox();
            this.chkDmAnalogRef = new System.Windows.Forms.CheckBox();
            this.chkDmRelay = new System.Windows.Forms.CheckBox();
            this.chkDmCca = new System.Windows.Forms.CheckBox();
            this.chkDmEncryption = new System.Windows.Forms.CheckBox();
            this.l36Pinout = new Sellezo.SerialStarSdk.WinForms.Label36HotControl();
            this.msMain.SuspendLayout();
            this.tlpParams.SuspendLayout();
            this.flpID.SuspendLayout();
            this.flpDM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdSystem)).BeginInit();
            this.SuspendLayout();
            // msMain
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiModule,
            this.tsmiTerminal});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(996, 24);
            this.msMain.TabIndex = 0;
            // tsmiFile
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefault20,
            this.tsmiDefault30,
            this.toolStripSeparator1,
            this.tsmiOpen,
            this.tsmiSaveAs});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Text = "File";
            // tsmiDefault20
            this.tsmiDefault20.Name = "tsmiDefault20";
            this.tsmiDefault20.Text = "New MB20 Default Config";
            // tsmiDefault30
            this.tsmiDefault30.Name = "tsmiDefault30";
            this.tsmiDefault30.Text = "New MB30 Default Config";
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // tsmiOpen
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Text = "Open...";
            // tsmiSaveAs
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Text = "Save As...";
            // tsmiModule
            this.tsmiModule.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiReadLocal,
            this.tsmiReadRemote,
            this.toolStripSeparator2,
            this.tsmiWriteLocal,
            this.tsmiWriteRemote,
            this.toolStripSeparator3,
            this.tsmiResetLocal,
            this.tsmiResetRemote});
            this.tsmiModule.Name = "tsmiModule";
            this.tsmiModule.Text = "Module";
            // tsmiReadLocal
            this.tsmiReadLocal.Name = "tsmiReadLocal";
            this.tsmiReadLocal.Text = "Read Local Module...";
            // tsmiReadRemote
            this.tsmiReadRemote.Name = "tsmiReadRemote";
            this.tsmiReadRemote.Text = "Read Remote Module...";
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // tsmiWriteLocal
            this.tsmiWriteLocal.Name = "tsmiWriteLocal";
            this.tsmiWriteLocal.Text = "Write Local Module...";
            // tsmiWriteRemote
            this.tsmiWriteRemote.Name = "tsmiWriteRemote";
            this.tsmiWriteRemote.Text = "Write Remote Module...";
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // tsmiResetLocal
            this.tsmiResetLocal.Name = "tsmiResetLocal";
            this.tsmiResetLocal.Text = "Reset Local Module...";
            // tsmiResetRemote
            this.tsmiResetRemote.Name = "tsmiResetRemote";
            this.tsmiResetRemote.Text = "Reset Remote Module...";
            // tsmiTerminal
            this.tsmiTerminal.Name = "tsmiTerminal";
            this.tsmiTerminal.Text = "Terminal";
            // lblSource
            this.lblSource.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSource.Location = new System.Drawing.Point(12, 28);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(972, 22);
            this.lblSource.TabIndex = 1;
            this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // tlpParams
            this.tlpParams.ColumnCount = 4;
            this.tlpParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpParams.Controls.Add(this.lblAP, 0, 0);
            this.tlpParams.Controls.Add(this.cboAP, 1, 0);
            this.tlpParams.Controls.Add(this.lblPT, 0, 1);
            this.tlpParams.Controls.Add(this.nudPT, 1, 1);
            this.tlpParams.Controls.Add(this.lblMY, 0, 2);
            this.tlpParams.Controls.Add(this.nudMY, 1, 2);
            this.tlpParams.Controls.Add(this.lblID, 0, 3);
            this.tlpParams.Controls.Add(this.flpID, 1, 3);
            this.tlpParams.Controls.Add(this.lblTX, 0, 4);
            this.tlpParams.Controls.Add(this.nudTX, 1, 4);
            this.tlpParams.Controls.Add(this.lblUR, 0, 5);
            this.tlpParams.Controls.Add(this.nudUR, 1, 5);
            this.tlpParams.Controls.Add(this.lblDR, 0, 6);
            this.tlpParams.Controls.Add(this.nudDR, 1, 6);
            this.tlpParams.Controls.Add(this.lblNM, 0, 7);
            this.tlpParams.Controls.Add(this.nudNM, 1, 7);
            this.tlpParams.Controls.Add(this.lblCH, 0, 8);
            this.tlpParams.Controls.Add(this.cboCH, 1, 8);
            this.tlpParams.Controls.Add(this.lblCF, 0, 9);
            this.tlpParams.Controls.Add(this.nudCF, 1, 9);
            this.tlpParams.Controls.Add(this.lblPL, 0, 10);
            this.tlpParams.Controls.Add(this.cboPL, 1, 10);
            this.tlpParams.Controls.Add(this.lblRB, 0, 11);
            this.tlpParams.Controls.Add(this.nudRB, 1, 11);
            this.tlpParams.Controls.Add(this.lblDM, 2, 0);
            this.tlpParams.Controls.Add(this.flpDM, 3, 0);
            this.tlpParams.Controls.Add(this.lblM1, 2, 3);
            this.tlpParams.Controls.Add(this.nudM1, 3, 3);
            this.tlpParams.Controls.Add(this.lblM2, 2, 4);
            this.tlpParams.Controls.Add(this.nudM2, 3, 4);
            this.tlpParams.Controls.Add(this.lblM3, 2, 5);
            this.tlpParams.Controls.Add(this.nudM3, 3, 5);
            this.tlpParams.Controls.Add(this.lblM4, 2, 6);
            this.tlpParams.Controls.Add(this.nudM4, 3, 6);
            this.tlpParams.Controls.Add(this.lblSM, 2, 7);
            this.tlpParams.Controls.Add(this.nudSM, 3, 7);
            this.tlpParams.Controls.Add(this.lblSP, 2, 8);
            this.tlpParams.Controls.Add(this.nudSP, 3, 8);
            this.tlpParams.Controls.Add(this.lblST, 2, 9);
            this.tlpParams.Controls.Add(this.nudST, 3, 9);
            this.tlpParams.Controls.Add(this.lblSO, 2, 10);
            this.tlpParams.Controls.Add(this.nudSO, 3, 10);
            this.tlpParams.Controls.Add(this.lblDS, 2, 11);
            this.tlpParams.Controls.Add(this.nudDS, 3, 11);
            this.tlpParams.Location = new System.Drawing.Point(12, 56);
            this.tlpParams.Name = "tlpParams";
            this.tlpParams.RowCount = 12;
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpParams.SetRowSpan(this.flpDM, 3);
            this.tlpParams.Size = new System.Drawing.Size(452, 336);
            this.tlpParams.TabIndex = 2;
            // lblAP
            this.lblAP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAP.AutoSize = true;
            this.lblAP.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblAP.Name = "lblAP";
            this.lblAP.TabIndex = 0;
            this.lblAP.Text = "AP";
            // cboAP
            this.cboAP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboAP.Size = new System.Drawing.Size(180, 22);
            this.cboAP.Name = "cboAP";
            this.cboAP.TabIndex = 1;
            // lblPT
            this.lblPT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPT.AutoSize = true;
            this.lblPT.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblPT.Name = "lblPT";
            this.lblPT.TabIndex = 2;
            this.lblPT.Text = "PT";
            // nudPT
            this.nudPT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudPT.Size = new System.Drawing.Size(120, 22);
            this.nudPT.Name = "nudPT";
            this.nudPT.TabIndex = 3;
            // lblMY
            this.lblMY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMY.AutoSize = true;
            this.lblMY.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblMY.Name = "lblMY";
            this.lblMY.TabIndex = 4;
            this.lblMY.Text = "MY";
            // nudMY
            this.nudMY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudMY.Size = new System.Drawing.Size(120, 22);
            this.nudMY.Name = "nudMY";
            this.nudMY.TabIndex = 5;
            // lblID
            this.lblID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblID.AutoSize = true;
            this.lblID.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblID.Name = "lblID";
            this.lblID.TabIndex = 6;
            this.lblID.Text = "ID";
            // flpID
            this.flpID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpID.Margin = new System.Windows.Forms.Padding(0);
            this.flpID.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.nudIdNetwork,
            this.nudIdSystem});
            this.flpID.Name = "flpID";
            this.flpID.TabIndex = 7;
            // lblTX
            this.lblTX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTX.AutoSize = true;
            this.lblTX.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTX.Name = "lblTX";
            this.lblTX.TabIndex = 8;
            this.lblTX.Text = "TX";
            // nudTX
            this.nudTX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudTX.Size = new System.Drawing.Size(120, 22);
            this.nudTX.Name = "nudTX";
            this.nudTX.TabIndex = 9;
            // lblUR
            this.lblUR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUR.AutoSize = true;
            this.lblUR.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblUR.Name = "lblUR";
            this.lblUR.TabIndex = 10;
            this.lblUR.Text = "UR";
            // nudUR
            this.nudUR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudUR.Size = new System.Drawing.Size(120, 22);
            this.nudUR.Name = "nudUR";
            this.nudUR.TabIndex = 11;
            // lblDR
            this.lblDR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDR.AutoSize = true;
            this.lblDR.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblDR.Name = "lblDR";
            this.lblDR.TabIndex = 12;
            this.lblDR.Text = "DR";
            // nudDR
            this.nudDR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudDR.Size = new System.Drawing.Size(120, 22);
            this.nudDR.Name = "nudDR";
            this.nudDR.TabIndex = 13;
            // lblNM
            this.lblNM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNM.AutoSize = true;
            this.lblNM.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblNM.Name = "lblNM";
            this.lblNM.TabIndex = 14;
            this.lblNM.Text = "NM";
            // nudNM
            this.nudNM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudNM.Size = new System.Drawing.Size(120, 22);
            this.nudNM.Name = "nudNM";
            this.nudNM.TabIndex = 15;
            // lblCH
            this.lblCH.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCH.AutoSize = true;
            this.lblCH.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblCH.Name = "lblCH";
            this.lblCH.TabIndex = 16;
            this.lblCH.Text = "CH";
            // cboCH
            this.cboCH.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCH.Size = new System.Drawing.Size(180, 22);
            this.cboCH.Name = "cboCH";
            this.cboCH.TabIndex = 17;
            // lblCF
            this.lblCF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCF.AutoSize = true;
            this.lblCF.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblCF.Name = "lblCF";
            this.lblCF.TabIndex = 18;
            this.lblCF.Text = "CF";
            // nudCF
            this.nudCF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudCF.Size = new System.Drawing.Size(120, 22);
            this.nudCF.Name = "nudCF";
            this.nudCF.TabIndex = 19;
            // lblPL
            this.lblPL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPL.AutoSize = true;
            this.lblPL.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblPL.Name = "lblPL";
            this.lblPL.TabIndex = 20;
            this.lblPL.Text = "PL";
            // cboPL
            this.cboPL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPL.Size = new System.Drawing.Size(180, 22);
            this.cboPL.Name = "cboPL";
            this.cboPL.TabIndex = 21;
            // lblRB
            this.lblRB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRB.AutoSize = true;
            this.lblRB.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblRB.Name = "lblRB";
            this.lblRB.TabIndex = 22;
            this.lblRB.Text = "RB";
            // nudRB
            this.nudRB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudRB.Size = new System.Drawing.Size(120, 22);
            this.nudRB.Name = "nudRB";
            this.nudRB.TabIndex = 23;
            // lblDM
            this.lblDM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDM.AutoSize = true;
            this.lblDM.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblDM.Name = "lblDM";
            this.lblDM.TabIndex = 24;
            this.lblDM.Text = "DM";
            // flpDM
            this.flpDM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDM.Margin = new System.Windows.Forms.Padding(0);
            this.flpDM.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chkDmBroadcast,
            this.chkDmAnalogRef,
            this.chkDmRelay,
            this.chkDmCca,
            this.chkDmEncryption});
            this.flpDM.Name = "flpDM";
            this.flpDM.TabIndex = 25;
            // lblM1
            this.lblM1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblM1.AutoSize = true;
            this.lblM1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblM1.Name = "lblM1";
            this.lblM1.TabIndex = 26;
            this.lblM1.Text = "M1";
            // nudM1
            this.nudM1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudM1.Size = new System.Drawing.Size(120, 22);
            this.nudM1.Name = "nudM1";
            this.nudM1.TabIndex = 27;
            // lblM2
            this.lblM2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblM2.AutoSize = true;
            this.lblM2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblM2.Name = "lblM2";
            this.lblM2.TabIndex = 28;
            this.lblM2.Text = "M2";
            // nudM2
            this.nudM2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudM2.Size = new System.Drawing.Size(120, 22);
            this.nudM2.Name = "nudM2";
            this.nudM2.TabIndex = 29;
            // lblM3
            this.lblM3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblM3.AutoSize = true;
            this.lblM3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblM3.Name = "lblM3";
            this.lblM3.TabIndex = 30;
            this.lblM3.Text = "M3";
            // nudM3
            this.nudM3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudM3.Size = new System.Drawing.Size(120, 22);
            this.nudM3.Name = "nudM3";
            this.nudM3.TabIndex = 31;
            // lblM4
            this.lblM4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblM4.AutoSize = true;
            this.lblM4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblM4.Name = "lblM4";
            this.lblM4.TabIndex = 32;
            this.lblM4.Text = "M4";
            // nudM4
            this.nudM4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudM4.Size = new System.Drawing.Size(120, 22);
            this.nudM4.Name = "nudM4";
            this.nudM4.TabIndex = 33;
            // lblSM
            this.lblSM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSM.AutoSize = true;
            this.lblSM.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSM.Name = "lblSM";
            this.lblSM.TabIndex = 34;
            this.lblSM.Text = "SM";
            // nudSM
            this.nudSM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudSM.Size = new System.Drawing.Size(120, 22);
            this.nudSM.Name = "nudSM";
            this.nudSM.TabIndex = 35;
            // lblSP
            this.lblSP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSP.AutoSize = true;
            this.lblSP.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSP.Name = "lblSP";
            this.lblSP.TabIndex = 36;
            this.lblSP.Text = "SP";
            // nudSP
            this.nudSP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudSP.Size = new System.Drawing.Size(120, 22);
            this.nudSP.Name = "nudSP";
            this.nudSP.TabIndex = 37;
            // lblST
            this.lblST.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblST.AutoSize = true;
            this.lblST.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblST.Name = "lblST";
            this.lblST.TabIndex = 38;
            this.lblST.Text = "ST";
            // nudST
            this.nudST.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudST.Size = new System.Drawing.Size(120, 22);
            this.nudST.Name = "nudST";
            this.nudST.TabIndex = 39;
            // lblSO
            this.lblSO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSO.AutoSize = true;
            this.lblSO.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSO.Name = "lblSO";
            this.lblSO.TabIndex = 40;
            this.lblSO.Text = "SO";
            // nudSO
            this.nudSO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudSO.Size = new System.Drawing.Size(120, 22);
            this.nudSO.Name = "nudSO";
            this.nudSO.TabIndex = 41;
            // lblDS
            this.lblDS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDS.AutoSize = true;
            this.lblDS.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblDS.Name = "lblDS";
            this.lblDS.TabIndex = 42;
            this.lblDS.Text = "DS";
            // nudDS
            this.nudDS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudDS.Size = new System.Drawing.Size(120, 22);
            this.nudDS.Name = "nudDS";
            this.nudDS.TabIndex = 43;
            // nudIdNetwork
            this.nudIdNetwork.Name = "nudIdNetwork";
            this.nudIdNetwork.Size = new System.Drawing.Size(50, 22);
            this.nudIdNetwork.TabIndex = 44;
            // nudIdSystem
            this.nudIdSystem.Name = "nudIdSystem";
            this.nudIdSystem.Size = new System.Drawing.Size(70, 22);
            this.nudIdSystem.TabIndex = 45;
            // chkDmBroadcast
            this.chkDmBroadcast.AutoSize = true;
            this.chkDmBroadcast.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkDmBroadcast.Name = "chkDmBroadcast";
            this.chkDmBroadcast.TabIndex = 46;
            this.chkDmBroadcast.Text = "Broadcast";
            // chkDmAnalogRef
            this.chkDmAnalogRef.AutoSize = true;
            this.chkDmAnalogRef.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkDmAnalogRef.Name = "chkDmAnalogRef";
            this.chkDmAnalogRef.TabIndex = 47;
            this.chkDmAnalogRef.Text = "AnalogRef";
            // chkDmRelay
            this.chkDmRelay.AutoSize = true;
            this.chkDmRelay.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkDmRelay.Name = "chkDmRelay";
            this.chkDmRelay.TabIndex = 48;
            this.chkDmRelay.Text = "Relay";
            // chkDmCca
            this.chkDmCca.AutoSize = true;
            this.chkDmCca.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkDmCca.Name = "chkDmCca";
            this.chkDmCca.TabIndex = 49;
            this.chkDmCca.Text = "CCA";
            // chkDmEncryption
            this.chkDmEncryption.AutoSize = true;
            this.chkDmEncryption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkDmEncryption.Name = "chkDmEncryption";
            this.chkDmEncryption.TabIndex = 50;
            this.chkDmEncryption.Text = "Encryption";
            // l36Pinout
            this.l36Pinout.Location = new System.Drawing.Point(476, 56);
            this.l36Pinout.Name = "l36Pinout";
            this.l36Pinout.Size = new System.Drawing.Size(540, 400);
            this.l36Pinout.TabIndex = 3;
            // FormModuleConfig
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(70)))));
            this.ClientSize = new System.Drawing.Size(1028, 490);
            this.Controls.Add(this.l36Pinout);
            this.Controls.Add(this.tlpParams);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "FormModuleConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MB Studio";
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudM4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdSystem)).EndInit();
            this.flpID.ResumeLayout(false);
            this.flpDM.ResumeLayout(false);
            this.flpDM.PerformLayout();
            this.tlpParams.ResumeLayout(false);
            this.tlpParams.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A terminal window that opens a serial port through a UartTelvaNix object, switches the attached
 * module between interface modes, and sends AT commands or test data frames to the local module or
 * to a remote address. The toolbar picks the port, baud rate and CTS/RTS flag. Open builds a new
 * port object and subscribes to its mode-change, frame-received and frame-corrupted events, whose
 * handlers post log lines back to the UI thread. The checked send-mode radio button decides which
 * inputs are enabled and which Send method the Send button calls. The RF option checkboxes combine
 * into one bitmask byte. Longer module queries run in Task.Run, and the port, baud rate, addresses
 * and CTS/RTS flag are reloaded from application settings and saved again on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Uart;

namespace Sellezo.MbStudio
{
	public class FormTerminal : FormBaseStatus
	{
		/// <summary>
		/// The open/close button's caption is also the connection state: TsbOpenClose_Click
		/// compares it with BTN_FACE_OPEN to decide whether to open or to close.
		/// </summary>
		private const string BTN_FACE_OPEN = "Open";
		private const string BTN_FACE_CLOSE = "Close";

		/// <summary>
		/// Null until the first Open, and replaced by a new instance on each Open; the menu
		/// handlers and send paths use it without a null check.
		/// </summary>
		private UartTelvaNix _serialStar;

		/// <summary>
		/// Maps a bit position to its checkbox. Only bits 0, 1, 2, 4, 5 and 6 have an entry, so
		/// bits 3 and 7 of RfOptions are never set.
		/// </summary>
		private Dictionary<int, CheckBox> _options;
		private List<RadioButton> _sendModes;

		private IContainer components = null;

		private Button btnSend;
		private LinkLabel llbClearInOutLog;
		private RichTextBox rtbInOutLog;
		private TextBox tbxCommand;
		private Button btn3Plus;
		private Label lblDelay;
		private NumericUpDown nud3PlusDelay;
		private Label label2;
		private ToolStrip tspMain;
		private ToolStripLabel tslblPort;
		private ToolStripComboBox tscboPort;
		private ToolStripButton tsbOpenClose;
		private ToolStripDropDownButton tsddbFunctions;
		private ToolStripMenuItem tsmiEnableMode2;
		private ToolStripMenuItem tsmiEnterCm;
		private ToolStripMenuItem tsmiExitCm;
		private ToolStripMenuItem tsmiReadConfig;
		private NumericUpDown nudFid;
		private ToolStripMenuItem tsmiEnableModeCm;
		private ToolStripMenuItem tsmiEnableMode0;
		private ToolStripMenuItem tsmiEnableMode1;
		private ToolStripLabel tslblBaud;
		private ToolStripComboBox tscboBaud;
		private NumericUpDown nudDid;
		private Label lblFid;
		private ContextMenuStrip cmsHexView;
		private ToolStripMenuItem cmiHexView;
		private Label lblOptionsTitle;
		private Label lblDid;
		private NumericUpDown nudTimeout;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsmiReadFirmware;
		private Label lblTimeout;
		private CheckBox chkBit0;
		private CheckBox chkBit1;
		private CheckBox chkBit2;
		private CheckBox chkBit6;
		private CheckBox chkBit5;
		private CheckBox chkBit4;
		private ToolStripMenuItem cmiGetMyId;
		private Panel pnlRfOptions;
		private Label lblDfLen;
		private NumericUpDown nudDfLen;
		private Label lblDfType;
		private ComboBox cboDf;
		private Panel pnlSendModes;
		private RadioButton rbnDataFrame;
		private RadioButton rbnRemoteManual;
		private RadioButton rbnLocalManual;
		private RadioButton rbnRemote;
		private RadioButton rbnLocal;
		private Label lblSend;
		private Panel pnlDataSend;
		private Label lblDataSend;
		private Panel pnlFidDid;
		private Label lblFidDidTitle;
		private Panel pnlSend;
		private Label lblCostsPerByte;

		/// <summary>
		/// Adds 1 &lt;&lt; bit for each checked box; for example, chkBit0 and chkBit4 checked give
		/// 1 + 16 = 17 = 0x11. The highest key is 6, so the sum always fits in a byte.
		/// </summary>
		private byte RfOptions
		{
			get
			{
				int result = 0;
				foreach(var entry in _options)
				{
					if(entry.Value.CheckState == CheckState.Checked)
						result += 1 << entry.Key;
				}
				return (byte)result;
			}
		}

		private ToolStripMenuItem tsmiReadIoData;
		private ToolStripButton tsbUseCtsRts;

		/// <summary>
		/// Returns the Name of the first checked radio button, or an empty string if none is
		/// checked; in that case BtnSend_Click matches no case and sends nothing.
		/// </summary>
		private string SendModeName
		{
			get
			{
				var result = string.Empty;
				foreach(var control in _sendModes)
				{
					if(control.Checked)
					{
						result = control.Name;
						break;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The combos are filled and the saved values selected before their SelectedIndexChanged
		/// handlers are attached, so loading settings does not touch the port. FillSendModes checks
		/// rbnLocal, which runs Rbns_CheckedChanged and sets the starting enabled state of the FID,
		/// DID and option inputs.
		/// </summary>
		public FormTerminal()
		{
			InitializeComponent();
			tsbOpenClose.Text = BTN_FACE_OPEN;
			FillBaudCombo();
			FillPortCombo();
			FillRfOptions();
			FillSendModes();
			cboDf.SelectedIndex = 0;
			tscboBaud.SelectedIndexChanged += TscboBaud_SelectedIndexChanged;
			tscboPort.SelectedIndexChanged += TscboPort_SelectedIndexChanged;
			tsbOpenClose.Click += TsbOpenClose_Click;
			tsmiEnableMode0.Click += TsmiEnableModeSequence_Click;
			tsmiEnableMode1.Click += TsmiEnableModeSequence_Click;
			tsmiEnableMode2.Click += TsmiEnableModeSequence_Click;
			tsmiEnableModeCm.Click += TsmiEnableModeSequence_Click;
			tsmiEnterCm.Click += TsmiEnterCm_Click;
			tsmiExitCm.Click += TsmiExitCm_Click;
			tsmiReadConfig.Click += TsmiReadConfig_Click;
			tsmiReadFirmware.Click += TsmiReadFirmware_Click;
			tsmiReadIoData.Click += TsmiReadIoData_Click;
			cmiHexView.Click += CmiHexView_Click;
			cmiGetMyId.Click += CmiGetMyId_Click;
			btn3Plus.Click += Btn3Plus_Click;
			btnSend.Click += BtnSend_Click;
			llbClearInOutLog.Click += ClearInOutLog_Click;
			EnableControls(false);
			// The remote dialogs also save address 0, which this spinner starts above.
			nudDid.Value = Math.Max(Properties.Settings.Default.RemoteAddress, nudDid.Minimum);
			nudFid.Value = Properties.Settings.Default.Fid;
			tsbUseCtsRts.Checked = Properties.Settings.Default.UseCtsRts;
		}

		/// <summary>
		/// The port and baud rate are stored only while a selection exists, so a blank combo keeps
		/// the previously saved value; settings and Properties.Settings.Default are the same
		/// object.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			var settings = Properties.Settings.Default;
			if(tscboPort.SelectedIndex > -1)
				settings.PortName = tscboPort.SelectedItem.ToString();
			if(tscboBaud.SelectedIndex > -1)
				settings.BaudRate = (int)tscboBaud.SelectedItem;
			Properties.Settings.Default.RemoteAddress = (ushort)nudDid.Value;
			Properties.Settings.Default.Fid = (byte)nudFid.Value;
			settings.UseCtsRts = tsbUseCtsRts.Checked;
			settings.Save();
		}

		// control events...

		private void TsbOpenClose_Click(object sender, EventArgs e)
		{
			// On Open, any earlier port object is disposed before a new one is created, and the
			// baud rate is applied after Open succeeds (the library default if none is selected).
			// On Close, the object is only closed and is kept until the next Open disposes it. If
			// any step throws, the caption is not changed and the error goes to the status bar.
			var ctrl = sender as ToolStripButton;
			RefreshStatus();
			try
			{
				if(ctrl.Text == BTN_FACE_OPEN)
				{
					if(tscboPort.SelectedIndex == -1) throw new InvalidOperationException("No Serial Port was selected");
					var portName = (string)tscboPort.SelectedItem;
					var baudRate = UartBase.DEFAULT_BAUD_RATE;
					if(tscboBaud.SelectedIndex > -1) baudRate = (int)tscboBaud.SelectedItem;
					var useCtsRts = tsbUseCtsRts.Checked;
					if(_serialStar != null)
						_serialStar.Dispose();
					_serialStar = new UartTelvaNix(portName, useCtsRts);
					_serialStar.Open();
					_serialStar.BaudRate = baudRate;
					_serialStar.InteractiveModeChanged += SerialStar_InteractiveModeChanged;
					_serialStar.FrameReceived += SerialStar_FrameReceived;
					_serialStar.FrameCorrupted += SerialStar_FrameCorrupted;
					ctrl.Text = BTN_FACE_CLOSE;
					EnableControls(true);
					RefreshPortTitle();
				}
				else
				{
					_serialStar?.Close();
					ctrl.Text = BTN_FACE_OPEN;
					EnableControls(false);
					RefreshPortTitle();
				}
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		private void TscboBaud_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no port object yet, the selected rate is only read at the next Open.
			if(tscboBaud.SelectedIndex > -1 && _serialStar != null)
				_serialStar.BaudRate = (int)tscboBaud.SelectedItem;
			RefreshPortTitle();
		}

		private void TscboPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			var portIsSelected = (sender as ToolStripComboBox).ComboBox.SelectedIndex > -1;
			tsbOpenClose.Enabled = portIsSelected;
			RefreshPortTitle();
		}

		/// <summary>
		/// The Tag strings "128", "0", "1" and "2" are parsed as UartMode values; NumberStyles.None
		/// accepts digits only. EnableMode runs off the UI thread and returns the baud rate it ends
		/// at. The combo's handler is detached while that rate is shown, so the rate is not written
		/// back to the port.
		/// </summary>
		private async void TsmiEnableModeSequence_Click(object sender, EventArgs e)
		{
			var tag = (sender as ToolStripMenuItem).Tag;
			var mode = (UartMode)int.Parse(tag.ToString(), NumberStyles.None);
			RefreshStatus();
			try
			{
				var baudRate = await Task.Run(() =>  _serialStar.EnableMode(mode));
				tscboBaud.SelectedIndexChanged -= TscboBaud_SelectedIndexChanged;
				tscboBaud.ComboBox.SelectedItem = baudRate;
				tscboBaud.SelectedIndexChanged += TscboBaud_SelectedIndexChanged;
				RefreshPortTitle();
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// Unlike the other functions, this runs synchronously on the UI thread.
		/// </summary>
		private void TsmiEnterCm_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				_serialStar.EnterCm();
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// Reads the AP parameter first so ExitCm knows which mode to continue in; if the read
		/// fails for any reason, UartMode.Unknown is passed instead.
		/// </summary>
		private async void TsmiExitCm_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				await Task
					.Run
					(
						() =>
						{
							var continueMode = UartMode.Unknown;
							try
							{
								var ap = new AtConfigParameter("AP");
								_serialStar.ReadParameter(ap, null);
								continueMode = (UartMode)ap.ParamValue;
							}
							catch { }
							_serialStar.ExitCm(continueMode);
						}
					);
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// nudDid.Enabled acts as the local/remote switch: Rbns_CheckedChanged enables it only in
		/// the remote modes, and a null RemoteArgs targets the local module.
		/// </summary>
		private async void TsmiReadConfig_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				RemoteArgs ra = null;
				if(nudDid.Enabled)
					ra = new RemoteArgs((ushort)nudDid.Value, (RfOptionsAt)RfOptions, (int)nudTimeout.Value);
				var config = await Task.Run(() => _serialStar.ReadModuleConfig(ra));
				rtbInOutLog.AppendText(string.Format("'ReadModuleConfig' done\r\n{0}\r\n", config));
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		private async void TsmiReadFirmware_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				RemoteArgs ra = null;
				if(nudDid.Enabled)
					ra = new RemoteArgs((ushort)nudDid.Value, (RfOptionsAt)RfOptions, (int)nudTimeout.Value);
				var fw = await Task.Run(() => _serialStar.ReadFirmware(ra));
				rtbInOutLog.AppendText(string.Format("'ReadFirmware' done\r\n{0}\r\n", fw));
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// Always builds RemoteArgs; the menu item is enabled only while a remote send mode is
		/// selected.
		/// </summary>
		private async void TsmiReadIoData_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				var ra = new RemoteArgs((ushort)nudDid.Value, (RfOptionsAt)RfOptions, (int)nudTimeout.Value);
				var data = await Task.Run(() => _serialStar.ReadIoData(ra));
				rtbInOutLog.AppendText(string.Format("'ReadIoData' (remote) done\r\n{0}\r\n", data));
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// The context menu belongs to pnlFidDid, and this item acts only when the menu was opened
		/// there. Both spinners switch together, and the title shows "(HEX)" while hex display is
		/// on.
		/// </summary>
		private void CmiHexView_Click(object sender, EventArgs e)
		{
			if(cmsHexView.SourceControl == pnlFidDid)
			{
				var hex = !nudDid.Hexadecimal;
				nudDid.Hexadecimal = hex;
				nudFid.Hexadecimal = hex;
				lblFidDidTitle.Text = hex ? "TUNE (HEX)" : "TUNE";
			}
		}

		/// <summary>
		/// MY, ID and NM are read in one ReadParameters call off the UI thread. The results are
		/// then formatted on the UI thread, with ID split into its Network and System fields by
		/// ID_Response.
		/// </summary>
		private async void CmiGetMyId_Click(object sender, EventArgs e)
		{
			if(!_serialStar.IsOpen)
			{
				RefreshStatusError("Port is closed");
				return;
			}
			var ats = new Dictionary<string, AtConfigParameter>()
			{
				{ "MY", new AtConfigParameter("MY") },
				{ "ID", new AtConfigParameter("ID") },
				{ "NM", new AtConfigParameter("NM") }
			};
			await Task.Run
			(
				() =>
				{
					try { _serialStar.ReadParameters(ats.Values, null); }
					catch(Exception exc) { RefreshStatusError(exc.Message); }
				}
			);
			var id = new ID_Response(ats["ID"].ParamValue);
			rtbInOutLog.AppendText(string.Format("MY:0x{0:X4} NM:0x{1:X4}\r\n", ats["MY"].ParamValue, ats["NM"].ParamValue));
			rtbInOutLog.AppendText(string.Format("ID.Net:0x{0:X2} ID.Sys:0x{1:X4}\r\n", id.Network, id.System));
		}

		/// <summary>
		/// The delay comes from a spinner limited to 1–1000.
		/// </summary>
		private void Btn3Plus_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				_serialStar.Write3Plus((int)nud3PlusDelay.Value);
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// FID and RemoteArgs are built for every mode, even Local, which ignores them. The
		/// dispatch matches radio button names as strings, so a renamed button must also be renamed
		/// here and in Rbns_CheckedChanged.
		/// </summary>
		private void BtnSend_Click(object sender, EventArgs e)
		{
			RefreshStatus();
			try
			{
				var fid = (byte)nudFid.Value;
				var ra = new RemoteArgs((ushort)nudDid.Value, (RfOptionsAt)RfOptions, (int)nudTimeout.Value);
				switch(SendModeName)
				{
					case "rbnLocal":
						Send(null);
						break;
					case "rbnRemote":
						Send(ra);
						break;
					case "rbnLocalManual":
						SendLocalManual(fid);
						break;
					case "rbnRemoteManual":
						SendRemoteManual(fid, ra);
						break;
					case "rbnDataFrame":
						SendDataFrame(fid, ra);
						break;
				}
			}
			catch(Exception exc)
			{
				RefreshStatusError(exc.Message);
			}
		}

		/// <summary>
		/// With the initial state (only chkBit4 checked) the title reads "Options = 0x10".
		/// </summary>
		private void RfOptions_CheckedChanged(object sender, EventArgs e)
		{
			lblOptionsTitle.Text = string.Format("Options = 0x{0:X2}", RfOptions);
		}

		private void ClearInOutLog_Click(object sender, EventArgs e)
		{
			rtbInOutLog.Clear();
		}

		/// <summary>
		/// Runs for every radio button whose Checked changes, including the one being unchecked,
		/// and sets the inputs from the sender's name alone. Local enables nothing. Remote enables
		/// DID and the RF options. LocalManual enables FID. RemoteManual adds DID, timeout and RF
		/// options. DataFrame enables all of these plus the data panel and locks the command box.
		/// </summary>
		private void Rbns_CheckedChanged(object sender, EventArgs e)
		{
			var ctrl = sender as RadioButton;
			bool sendDataFrame = false, sendManual = false, sendRemote = false, sendAck = false;
			switch(ctrl.Name)
			{
				case "rbnRemote":
					sendRemote = true;
					break;
				case "rbnLocalManual":
					sendManual = true;
					break;
				case "rbnRemoteManual":
					sendManual = true;
					sendRemote = true;
					sendAck = true;
					break;
				case "rbnDataFrame":
					sendDataFrame = true;
					sendManual = true;
					sendRemote = true;
					sendAck = true;
					break;
				default: break;
			}
			lblFid.Enabled = sendManual;
			nudFid.Enabled = sendManual;

			lblDid.Enabled = sendRemote;
			nudDid.Enabled = sendRemote;
			lblTimeout.Enabled = sendAck;
			nudTimeout.Enabled = sendAck;
			pnlRfOptions.Enabled = sendRemote;
			pnlDataSend.Enabled = sendDataFrame;
			tsmiReadIoData.Enabled = sendRemote;

			tbxCommand.Enabled = ctrl.Name != "rbnDataFrame";
		}

		// SerialStar events...

		private void SerialStar_InteractiveModeChanged(object sender, EventArgs e)
		{
			tspMain.BeginInvoke
			(
				(Action)(() =>
				{
					RefreshPortTitle();
					var packetMode = _serialStar.InteractiveMode == UartMode.Packet || _serialStar.InteractiveMode == UartMode.Packet_PacketESC;
					rbnDataFrame.Enabled = packetMode;
					rbnRemote.Enabled = packetMode;
					rbnRemoteManual.Enabled = packetMode;
					if(!packetMode && (rbnDataFrame.Checked || rbnRemote.Checked || rbnRemoteManual.Checked))
						rbnLocal.Checked = true;
				})
			);
		}

		private void SerialStar_FrameReceived(object sender, FrameReceivedEventArgs e)
		{
			// The text is built on the raising thread and only the append is posted;
			// BitConverter.ToString gives dash-separated hex such as "01-0A-FF".
			var msg = string.Format("{0} {1}\r\n", e.Frame.FrameType, BitConverter.ToString(e.Frame.Serialize()));
			tspMain.BeginInvoke((Action)(() => rtbInOutLog.AppendText(msg)));
		}

		private void SerialStar_FrameCorrupted(object sender, FrameCorruptedEventArgs e)
		{
			// A null Garbage is replaced by an empty array, which prints as an empty string.
			var msg = string.Format("{0} {1} {2}\r\n", e.Error.Message, e.Error.Inspection, BitConverter.ToString(e.Error.Garbage ?? new byte[0]));
			tspMain.BeginInvoke((Action)(() => rtbInOutLog.AppendText(msg)));
		}

		// private...

		private void FillBaudCombo()
		{
			var combo = tscboBaud.ComboBox;
			combo.Items.Clear();
			// Rates are added as boxed ints, so the saved int setting matches one by value; an
			// unknown rate leaves no selection.
			combo.Items.AddRange(UartBase.UART_BAUD_RATES.Cast<Object>().ToArray());
			combo.SelectedItem = Properties.Settings.Default.BaudRate;
		}

		/// <summary>
		/// The saved port is selected only if it is still among the current port names, and the
		/// Open button follows that selection.
		/// </summary>
		private void FillPortCombo()
		{
			try
			{
				var combo = tscboPort.ComboBox;
				var ports = SerialPort.GetPortNames();
				combo.Items.Clear();
				combo.Items.AddRange(ports);
				if(!string.IsNullOrEmpty(Properties.Settings.Default.PortName))
					combo.SelectedItem = Properties.Settings.Default.PortName;
				tsbOpenClose.Enabled = combo.SelectedIndex > -1;
			}
			catch(Win32Exception e)
			{
				RefreshStatusError(e);
			}
		}

		private void FillRfOptions()
		{
			_options = new Dictionary<int, CheckBox>()
			{
				{ 0, chkBit0 },
				{ 1, chkBit1 },
				{ 2, chkBit2 },
				{ 4, chkBit4 },
				{ 5, chkBit5 },
				{ 6, chkBit6 }
			};
			foreach(var cb in _options.Values)
			{
				cb.CheckedChanged += RfOptions_CheckedChanged;
			}
			// Called once directly so the title shows the starting mask before any box is clicked.
			RfOptions_CheckedChanged(null, EventArgs.Empty);
		}

		private void FillSendModes()
		{
			_sendModes = new List<RadioButton>()
			{
				rbnDataFrame, rbnLocal, rbnLocalManual, rbnRemote, rbnRemoteManual
			};
			foreach(var control in _sendModes)
			{
				// Every button is unchecked before its handler is attached, so only the following
				// rbnLocal.Checked raises Rbns_CheckedChanged.
				control.Checked = false;
				control.CheckedChanged += Rbns_CheckedChanged;
			}
			rbnLocal.Checked = true;
		}

		/// <summary>
		/// While open, the port choice and CTS/RTS flag are locked and the function menus are
		/// available; when closed, the reverse applies.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			tscboPort.Enabled = !enabled;
			tsbUseCtsRts.Enabled = !enabled;
			tsddbFunctions.Enabled = enabled;
			cmiGetMyId.Enabled = enabled;
		}

		private void RefreshPortTitle()
		{
			if(_serialStar == null || !_serialStar.IsOpen)
			{
				lblCostsPerByte.Text = "costs";
				lblSend.Text = "SEND";
				pnlSend.Enabled = false;
				return;
			}
			// 10000 / baud is the time of 10 bit periods in milliseconds. For example, 9600 gives
			// 1.0416…, shown as 1.04; 115200 gives 0.0868…, shown as 0.09.
			var msPerByte = 10000m / _serialStar.BaudRate;
			msPerByte = Math.Round(msPerByte, 2);
			lblCostsPerByte.Text = string.Format("{0} ms/Byte", msPerByte);
			lblSend.Text = string.Format("{0} {1} MODE:{2}", _serialStar.PortName, _serialStar.BaudRate, _serialStar.InteractiveMode);
			// Sending is allowed only once the interactive mode is known.
			pnlSend.Enabled = _serialStar.InteractiveMode != UartMode.Unknown;
		}

		/// <summary>
		/// The command text is parsed into a mnemonic and an optional number, and the box is
		/// rewritten in that normalized form. Supervised mnemonics ignore the number and are read
		/// if read-only, otherwise written. Other mnemonics are read when there is no number and
		/// written when there is one. A null ra targets the local module.
		/// </summary>
		private void Send(RemoteArgs ra)
		{
			int? param;
			var at = AtCommand.Parse(tbxCommand.Text, out param);
			tbxCommand.Text = at.Mnemonic + param;
			if(AtStaticLibrary.IsSupervised(at.Mnemonic))
			{
				var supervised = new AtSupervised(at.Mnemonic);
				if(supervised.Ability == Supervice.ReadOnly)
					_serialStar.ReadSupervised(supervised, ra);
				else
					_serialStar.WriteSupervised(supervised, ra);
			}
			else
			{
				if(!param.HasValue)
					_serialStar.ReadParameter(new AtConfigParameter(at.Mnemonic), ra);
				else
					_serialStar.WriteParameter(new AtConfigParameter(at.Mnemonic, param.Value), ra);
			}
		}

		/// <summary>
		/// In AtCommand mode, plain text is written, so mnemonic MY with no number sends "ATMY\r".
		/// In other modes, the command is packed into a P0x07 frame with the FID, and the value
		/// length is 0 when there is no number.
		/// </summary>
		private void SendLocalManual(byte fid)
		{
			int? param;
			var mnemonic = AtCommand.ParseMnemonic(tbxCommand.Text, out param);
			tbxCommand.Text = mnemonic + param;
			byte[] bytes;
			if(_serialStar.InteractiveMode != UartMode.AtCommand)
				bytes = new P0x07(fid, mnemonic, param, param.HasValue ? AtCommand.GetPackLength(mnemonic) : 0).Serialize();
			else
				bytes = UartBase.Encoding.GetBytes(string.Format("AT{0}{1}\r", mnemonic, param));
			_serialStar.Write(bytes);
		}

		/// <summary>
		/// Refused in AtCommand mode. Supervised mnemonics and commands without a number go out
		/// with no value and length 0; otherwise the value and pack length come from
		/// AtConfigParameter.
		/// </summary>
		private void SendRemoteManual(byte fid, RemoteArgs ra)
		{
			if(_serialStar.InteractiveMode == UartMode.AtCommand)
			{
				RefreshStatusError("Unable to send remote request in CommandMode");
				return;
			}
			int? param;
			var mnemonic = AtCommand.ParseMnemonic(tbxCommand.Text, out param);
			tbxCommand.Text = mnemonic + param;
			IPacket packet;
			if(AtStaticLibrary.IsSupervised(mnemonic) || !param.HasValue)
				packet = new P0x17(fid, ra.Did, ra.OptionsAt, mnemonic, null, 0);
			else
			{
				var p = new AtConfigParameter(mnemonic, param.Value);
				packet = new P0x17(fid, ra.Did, ra.OptionsAt, mnemonic, p.ParamValue, p.PackLength);
			}
			_serialStar.Write(packet.Serialize());
		}

		private void SendDataFrame(byte fid, RemoteArgs ra)
		{
			if(cboDf.SelectedIndex == -1)
			{
				RefreshStatusError("Data Frame type is not selected");
				return;
			}
			// The payload is 0, 1, 2, … up to the spinner length; the maximum of 160 keeps (byte)i
			// from wrapping, and a length of 0 sends an empty payload.
			var data = new byte[(int)nudDfLen.Value];
			for(var i = 0; i < data.Length; i++)
				data[i] = (byte)i;
			IPacket packet = null;
			// The items are "0x01", "0x10" and "0x0F"; Substring(2) drops "0x" and the rest is
			// parsed as hex. P0x0F takes no options byte.
			var dfType = int.Parse(((string)cboDf.SelectedItem).Substring(2), NumberStyles.HexNumber);
			switch(dfType)
			{
				case 0x01:
					packet = new P0x01(fid, ra.Did, (byte)ra.OptionsAt, data);
					break;
				case 0x10:
					packet = new P0x10(fid, ra.Did, (byte)ra.OptionsAt, data);
					break;
				case 0x0F:
					packet = new P0x0F(fid, ra.Did, data);
					break;
			}
			_serialStar.Write(packet.Serialize());
		}

		// override...

		protected override void Dispose(bool disposing)
		{
			// The port object is disposed with the form, whether it is open or only closed.
			if(disposing)
				_serialStar?.Dispose();
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The menu Tags "128", "0", "1" and "2" are parsed by TsmiEnableModeSequence_Click, and
		/// the cboDf item strings by SendDataFrame. The DID spinner's minimum of 1 is why the
		/// constructor clamps the saved address.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTerminal));
			this.lblDelay = new System.Windows.Forms.Label();
			this.nud3PlusDelay = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.tbxCommand = new System.Windows.Forms.TextBox();
			this.btn3Plus = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.llbClearInOutLog = new System.Windows.Forms.LinkLabel();
			this.rtbInOutLog = new System.Windows.Forms.RichTextBox();
			this.tspMain = new System.Windows.Forms.ToolStrip();
			this.tslblPort = new System.Windows.Forms.ToolStripLabel();
			this.tscboPort = new System.Windows.Forms.ToolStripComboBox();
			this.tslblBaud = new System.Windows.Forms.ToolStripLabel();
			this.tscboBaud = new System.Windows.Forms.ToolStripComboBox();
			this.tsbOpenClose = new System.Windows.Forms.ToolStripButton();
			this.tsddbFunctions = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiEnableModeCm = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableMode0 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableMode1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableMode2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnterCm = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExitCm = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiReadConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReadFirmware = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReadIoData = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsHexView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmiHexView = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiGetMyId = new System.Windows.Forms.ToolStripMenuItem();
			this.nudDid = new System.Windows.Forms.NumericUpDown();
			this.lblFid = new System.Windows.Forms.Label();
			this.nudFid = new System.Windows.Forms.NumericUpDown();
			this.lblOptionsTitle = new System.Windows.Forms.Label();
			this.lblDid = new System.Windows.Forms.Label();
			this.nudTimeout = new System.Windows.Forms.NumericUpDown();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.chkBit0 = new System.Windows.Forms.CheckBox();
			this.chkBit1 = new System.Windows.Forms.CheckBox();
			this.chkBit2 = new System.Windows.Forms.CheckBox();
			this.chkBit6 = new System.Windows.Forms.CheckBox();
			this.chkBit5 = new System.Windows.Forms.CheckBox();
			this.chkBit4 = new System.Windows.Forms.CheckBox();
			this.pnlRfOptions = new System.Windows.Forms.Panel();
			this.lblDfType = new System.Windows.Forms.Label();
			this.cboDf = new System.Windows.Forms.ComboBox();
			this.lblDfLen = new System.Windows.Forms.Label();
			this.nudDfLen = new System.Windows.Forms.NumericUpDown();
			this.pnlSendModes = new System.Windows.Forms.Panel();
			this.rbnDataFrame = new System.Windows.Forms.RadioButton();
			this.rbnRemoteManual = new System.Windows.Forms.RadioButton();
			this.rbnLocalManual = new System.Windows.Forms.RadioButton();
			this.rbnRemote = new System.Windows.Forms.RadioButton();
			this.rbnLocal = new System.Windows.Forms.RadioButton();
			this.lblSend = new System.Windows.Forms.Label();
			this.pnlDataSend = new System.Windows.Forms.Panel();
			this.lblDataSend = new System.Windows.Forms.Label();
			this.pnlFidDid = new System.Windows.Forms.Panel();
			this.lblFidDidTitle = new System.Windows.Forms.Label();
			this.pnlSend = new System.Windows.Forms.Panel();
			this.lblCostsPerByte = new System.Windows.Forms.Label();
			this.tsbUseCtsRts = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.nud3PlusDelay)).BeginInit();
			this.tspMain.SuspendLayout();
			this.cmsHexView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
			this.pnlRfOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDfLen)).BeginInit();
			this.pnlSendModes.SuspendLayout();
			this.pnlDataSend.SuspendLayout();
			this.pnlFidDid.SuspendLayout();
			this.pnlSend.SuspendLayout();
			this.SuspendLayout();
			// lblDelay
			this.lblDelay.AutoSize = true;
			this.lblDelay.Location = new System.Drawing.Point(35, 8);
			this.lblDelay.Name = "lblDelay";
			this.lblDelay.Size = new System.Drawing.Size(55, 14);
			this.lblDelay.TabIndex = 13;
			this.lblDelay.Text = "Delay ms";
			// nud3PlusDelay
			this.nud3PlusDelay.Location = new System.Drawing.Point(96, 4);
			this.nud3PlusDelay.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nud3PlusDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nud3PlusDelay.Name = "nud3PlusDelay";
			this.nud3PlusDelay.Size = new System.Drawing.Size(55, 22);
			this.nud3PlusDelay.TabIndex = 25;
			this.nud3PlusDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(39, 47);
			this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 14);
			this.label2.TabIndex = 10;
			this.label2.Text = "AT";
			// tbxCommand
			this.tbxCommand.Location = new System.Drawing.Point(64, 43);
			this.tbxCommand.MaxLength = 32;
			this.tbxCommand.Name = "tbxCommand";
			this.tbxCommand.Size = new System.Drawing.Size(87, 22);
			this.tbxCommand.TabIndex = 9;
			// btn3Plus
			this.btn3Plus.Location = new System.Drawing.Point(159, 3);
			this.btn3Plus.Name = "btn3Plus";
			this.btn3Plus.Size = new System.Drawing.Size(87, 25);
			this.btn3Plus.TabIndex = 10;
			this.btn3Plus.Text = "send +++";
			this.btn3Plus.UseVisualStyleBackColor = true;
			// btnSend
			this.btnSend.Location = new System.Drawing.Point(159, 42);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(87, 25);
			this.btnSend.TabIndex = 8;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			// llbClearInOutLog
			this.llbClearInOutLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.llbClearInOutLog.AutoSize = true;
			this.llbClearInOutLog.LinkColor = System.Drawing.Color.FromArgb(64, 64, 0);
			this.llbClearInOutLog.Location = new System.Drawing.Point(833, 206);
			this.llbClearInOutLog.Name = "llbClearInOutLog";
			this.llbClearInOutLog.Size = new System.Drawing.Size(33, 14);
			this.llbClearInOutLog.TabIndex = 18;
			this.llbClearInOutLog.TabStop = true;
			this.llbClearInOutLog.Text = "Clear";
			// rtbInOutLog
			this.rtbInOutLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtbInOutLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtbInOutLog.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rtbInOutLog.Location = new System.Drawing.Point(12, 223);
			this.rtbInOutLog.Name = "rtbInOutLog";
			this.rtbInOutLog.ReadOnly = true;
			this.rtbInOutLog.Size = new System.Drawing.Size(854, 221);
			this.rtbInOutLog.TabIndex = 17;
			this.rtbInOutLog.Text = "";
			// tspMain
			this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblPort,
            this.tscboPort,
            this.tslblBaud,
            this.tscboBaud,
            this.tsbUseCtsRts,
            this.tsbOpenClose,
            this.tsddbFunctions});
			this.tspMain.Location = new System.Drawing.Point(0, 0);
			this.tspMain.Name = "tspMain";
			this.tspMain.Size = new System.Drawing.Size(882, 25);
			this.tspMain.TabIndex = 21;
			this.tspMain.Text = "toolStrip1";
			// tslblPort
			this.tslblPort.Name = "tslblPort";
			this.tslblPort.Size = new System.Drawing.Size(29, 22);
			this.tslblPort.Text = "Port";
			// tscboPort
			this.tscboPort.Name = "tscboPort";
			this.tscboPort.Size = new System.Drawing.Size(96, 25);
			// tslblBaud
			this.tslblBaud.Name = "tslblBaud";
			this.tslblBaud.Size = new System.Drawing.Size(57, 22);
			this.tslblBaud.Text = "BaudRate";
			// tscboBaud
			this.tscboBaud.Name = "tscboBaud";
			this.tscboBaud.Size = new System.Drawing.Size(86, 25);
			// tsbOpenClose
			this.tsbOpenClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbOpenClose.Enabled = false;
			this.tsbOpenClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpenClose.Image")));
			this.tsbOpenClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpenClose.Name = "tsbOpenClose";
			this.tsbOpenClose.Size = new System.Drawing.Size(40, 22);
			this.tsbOpenClose.Text = "Open";
			// tsddbFunctions
			this.tsddbFunctions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsddbFunctions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEnableModeCm,
            this.tsmiEnableMode0,
            this.tsmiEnableMode1,
            this.tsmiEnableMode2,
            this.tsmiEnterCm,
            this.tsmiExitCm,
            this.toolStripSeparator1,
            this.tsmiReadConfig,
            this.tsmiReadFirmware,
            this.tsmiReadIoData});
			this.tsddbFunctions.Image = ((System.Drawing.Image)(resources.GetObject("tsddbFunctions.Image")));
			this.tsddbFunctions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddbFunctions.Name = "tsddbFunctions";
			this.tsddbFunctions.Size = new System.Drawing.Size(46, 22);
			this.tsddbFunctions.Text = "Func";
			// tsmiEnableModeCm
			this.tsmiEnableModeCm.Name = "tsmiEnableModeCm";
			this.tsmiEnableModeCm.Size = new System.Drawing.Size(268, 22);
			this.tsmiEnableModeCm.Tag = "128";
			this.tsmiEnableModeCm.Text = "Sequence: EnableMode Command";
			// tsmiEnableMode0
			this.tsmiEnableMode0.Name = "tsmiEnableMode0";
			this.tsmiEnableMode0.Size = new System.Drawing.Size(268, 22);
			this.tsmiEnableMode0.Tag = "0";
			this.tsmiEnableMode0.Text = "Sequence: EnableMode Transp #0";
			// tsmiEnableMode1
			this.tsmiEnableMode1.Name = "tsmiEnableMode1";
			this.tsmiEnableMode1.Size = new System.Drawing.Size(268, 22);
			this.tsmiEnableMode1.Tag = "1";
			this.tsmiEnableMode1.Text = "Sequence: EnableMode Packet #1";
			// tsmiEnableMode2
			this.tsmiEnableMode2.Name = "tsmiEnableMode2";
			this.tsmiEnableMode2.Size = new System.Drawing.Size(268, 22);
			this.tsmiEnableMode2.Tag = "2";
			this.tsmiEnableMode2.Text = "Sequence: EnableMode PacketEsc #2";
			// tsmiEnterCm
			this.tsmiEnterCm.Name = "tsmiEnterCm";
			this.tsmiEnterCm.Size = new System.Drawing.Size(268, 22);
			this.tsmiEnterCm.Text = "EnterCommandMode";
			// tsmiExitCm
			this.tsmiExitCm.Name = "tsmiExitCm";
			this.tsmiExitCm.Size = new System.Drawing.Size(268, 22);
			this.tsmiExitCm.Text = "ExitCommandMode";
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(265, 6);
			// tsmiReadConfig
			this.tsmiReadConfig.Name = "tsmiReadConfig";
			this.tsmiReadConfig.Size = new System.Drawing.Size(268, 22);
			this.tsmiReadConfig.Text = "ReadConfig";
			// tsmiReadFirmware
			this.tsmiReadFirmware.Name = "tsmiReadFirmware";
			this.tsmiReadFirmware.Size = new System.Drawing.Size(268, 22);
			this.tsmiReadFirmware.Text = "ReadFirmware";
			// tsmiReadIoData
			this.tsmiReadIoData.Name = "tsmiReadIoData";
			this.tsmiReadIoData.Size = new System.Drawing.Size(268, 22);
			this.tsmiReadIoData.Text = "ReadIoData";
			// cmsHexView
			this.cmsHexView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiHexView,
            this.cmiGetMyId});
			this.cmsHexView.Name = "cmsHexView";
			this.cmsHexView.Size = new System.Drawing.Size(128, 48);
			// cmiHexView
			this.cmiHexView.Name = "cmiHexView";
			this.cmiHexView.Size = new System.Drawing.Size(127, 22);
			this.cmiHexView.Text = "HexView";
			// cmiGetMyId
			this.cmiGetMyId.Name = "cmiGetMyId";
			this.cmiGetMyId.Size = new System.Drawing.Size(127, 22);
			this.cmiGetMyId.Text = "Get MY ID";
			// nudDid
			this.nudDid.Location = new System.Drawing.Point(70, 37);
			this.nudDid.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.nudDid.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudDid.Name = "nudDid";
			this.nudDid.Size = new System.Drawing.Size(55, 22);
			this.nudDid.TabIndex = 27;
			this.nudDid.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// lblFid
			this.lblFid.AutoSize = true;
			this.lblFid.Location = new System.Drawing.Point(15, 72);
			this.lblFid.Name = "lblFid";
			this.lblFid.Size = new System.Drawing.Size(25, 14);
			this.lblFid.TabIndex = 26;
			this.lblFid.Text = "FID";
			// nudFid
			this.nudFid.Location = new System.Drawing.Point(71, 65);
			this.nudFid.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nudFid.Name = "nudFid";
			this.nudFid.Size = new System.Drawing.Size(55, 22);
			this.nudFid.TabIndex = 25;
			this.nudFid.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// lblOptionsTitle
			this.lblOptionsTitle.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblOptionsTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOptionsTitle.Location = new System.Drawing.Point(0, 0);
			this.lblOptionsTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.lblOptionsTitle.Name = "lblOptionsTitle";
			this.lblOptionsTitle.Size = new System.Drawing.Size(251, 28);
			this.lblOptionsTitle.TabIndex = 32;
			this.lblOptionsTitle.Text = "RF";
			this.lblOptionsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// lblDid
			this.lblDid.AutoSize = true;
			this.lblDid.Location = new System.Drawing.Point(15, 42);
			this.lblDid.Name = "lblDid";
			this.lblDid.Size = new System.Drawing.Size(27, 14);
			this.lblDid.TabIndex = 31;
			this.lblDid.Text = "DID";
			// nudTimeout
			this.nudTimeout.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudTimeout.Location = new System.Drawing.Point(72, 92);
			this.nudTimeout.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.nudTimeout.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.nudTimeout.Name = "nudTimeout";
			this.nudTimeout.Size = new System.Drawing.Size(55, 22);
			this.nudTimeout.TabIndex = 33;
			this.nudTimeout.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// lblTimeout
			this.lblTimeout.AutoSize = true;
			this.lblTimeout.Location = new System.Drawing.Point(15, 98);
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.Size = new System.Drawing.Size(53, 14);
			this.lblTimeout.TabIndex = 34;
			this.lblTimeout.Text = "Timeout";
			// chkBit0
			this.chkBit0.AutoSize = true;
			this.chkBit0.Location = new System.Drawing.Point(8, 32);
			this.chkBit0.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit0.Name = "chkBit0";
			this.chkBit0.Size = new System.Drawing.Size(112, 18);
			this.chkBit0.TabIndex = 35;
			this.chkBit0.Tag = "0";
			this.chkBit0.Text = "Bit0 Disable Ack";
			this.chkBit0.UseVisualStyleBackColor = true;
			// chkBit1
			this.chkBit1.AutoSize = true;
			this.chkBit1.Location = new System.Drawing.Point(8, 54);
			this.chkBit1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit1.Name = "chkBit1";
			this.chkBit1.Size = new System.Drawing.Size(91, 18);
			this.chkBit1.TabIndex = 36;
			this.chkBit1.Tag = "1";
			this.chkBit1.Text = "Bit1 NvMem";
			this.chkBit1.UseVisualStyleBackColor = true;
			// chkBit2
			this.chkBit2.AutoSize = true;
			this.chkBit2.Location = new System.Drawing.Point(8, 76);
			this.chkBit2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit2.Name = "chkBit2";
			this.chkBit2.Size = new System.Drawing.Size(110, 18);
			this.chkBit2.TabIndex = 37;
			this.chkBit2.Tag = "2";
			this.chkBit2.Text = "Bit2 No NvMem";
			this.chkBit2.UseVisualStyleBackColor = true;
			// chkBit6
			this.chkBit6.AutoSize = true;
			this.chkBit6.Location = new System.Drawing.Point(136, 77);
			this.chkBit6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit6.Name = "chkBit6";
			this.chkBit6.Size = new System.Drawing.Size(100, 18);
			this.chkBit6.TabIndex = 40;
			this.chkBit6.Tag = "6";
			this.chkBit6.Text = "Bit6 Buffering";
			this.chkBit6.UseVisualStyleBackColor = true;
			// chkBit5
			this.chkBit5.AutoSize = true;
			this.chkBit5.Location = new System.Drawing.Point(136, 55);
			this.chkBit5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit5.Name = "chkBit5";
			this.chkBit5.Size = new System.Drawing.Size(105, 18);
			this.chkBit5.TabIndex = 39;
			this.chkBit5.Tag = "5";
			this.chkBit5.Text = "Bit5 Encription";
			this.chkBit5.UseVisualStyleBackColor = true;
			// chkBit4
			this.chkBit4.AutoSize = true;
			this.chkBit4.Checked = true;
			this.chkBit4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBit4.Location = new System.Drawing.Point(136, 32);
			this.chkBit4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkBit4.Name = "chkBit4";
			this.chkBit4.Size = new System.Drawing.Size(114, 18);
			this.chkBit4.TabIndex = 38;
			this.chkBit4.Tag = "4";
			this.chkBit4.Text = "Bit4 Disable CCA";
			this.chkBit4.UseVisualStyleBackColor = true;
			// pnlRfOptions
			this.pnlRfOptions.Controls.Add(this.lblOptionsTitle);
			this.pnlRfOptions.Controls.Add(this.chkBit0);
			this.pnlRfOptions.Controls.Add(this.chkBit1);
			this.pnlRfOptions.Controls.Add(this.chkBit2);
			this.pnlRfOptions.Controls.Add(this.chkBit6);
			this.pnlRfOptions.Controls.Add(this.chkBit4);
			this.pnlRfOptions.Controls.Add(this.chkBit5);
			this.pnlRfOptions.Location = new System.Drawing.Point(475, 39);
			this.pnlRfOptions.Name = "pnlRfOptions";
			this.pnlRfOptions.Size = new System.Drawing.Size(251, 105);
			this.pnlRfOptions.TabIndex = 29;
			// lblDfType
			this.lblDfType.AutoSize = true;
			this.lblDfType.Location = new System.Drawing.Point(12, 42);
			this.lblDfType.Name = "lblDfType";
			this.lblDfType.Size = new System.Drawing.Size(48, 14);
			this.lblDfType.TabIndex = 32;
			this.lblDfType.Text = "FrameT";
			// cboDf
			this.cboDf.FormattingEnabled = true;
			this.cboDf.Items.AddRange(new object[] {
            "0x01",
            "0x10",
            "0x0F"});
			this.cboDf.Location = new System.Drawing.Point(64, 37);
			this.cboDf.Name = "cboDf";
			this.cboDf.Size = new System.Drawing.Size(55, 22);
			this.cboDf.TabIndex = 31;
			// lblDfLen
			this.lblDfLen.AutoSize = true;
			this.lblDfLen.Location = new System.Drawing.Point(12, 68);
			this.lblDfLen.Name = "lblDfLen";
			this.lblDfLen.Size = new System.Drawing.Size(46, 14);
			this.lblDfLen.TabIndex = 30;
			this.lblDfLen.Text = "Length";
			// nudDfLen
			this.nudDfLen.Location = new System.Drawing.Point(64, 65);
			this.nudDfLen.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
			this.nudDfLen.Name = "nudDfLen";
			this.nudDfLen.Size = new System.Drawing.Size(55, 22);
			this.nudDfLen.TabIndex = 30;
			this.nudDfLen.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
			// pnlSendModes
			this.pnlSendModes.Controls.Add(this.rbnDataFrame);
			this.pnlSendModes.Controls.Add(this.rbnRemoteManual);
			this.pnlSendModes.Controls.Add(this.rbnLocalManual);
			this.pnlSendModes.Controls.Add(this.rbnRemote);
			this.pnlSendModes.Controls.Add(this.rbnLocal);
			this.pnlSendModes.Controls.Add(this.lblSend);
			this.pnlSendModes.Location = new System.Drawing.Point(12, 39);
			this.pnlSendModes.Name = "pnlSendModes";
			this.pnlSendModes.Size = new System.Drawing.Size(309, 87);
			this.pnlSendModes.TabIndex = 35;
			// rbnDataFrame
			this.rbnDataFrame.AutoSize = true;
			this.rbnDataFrame.Location = new System.Drawing.Point(213, 40);
			this.rbnDataFrame.Name = "rbnDataFrame";
			this.rbnDataFrame.Size = new System.Drawing.Size(87, 18);
			this.rbnDataFrame.TabIndex = 37;
			this.rbnDataFrame.Text = "Data Frame";
			this.rbnDataFrame.UseVisualStyleBackColor = true;
			// rbnRemoteManual
			this.rbnRemoteManual.AutoSize = true;
			this.rbnRemoteManual.Location = new System.Drawing.Point(96, 64);
			this.rbnRemoteManual.Name = "rbnRemoteManual";
			this.rbnRemoteManual.Size = new System.Drawing.Size(109, 18);
			this.rbnRemoteManual.TabIndex = 36;
			this.rbnRemoteManual.Text = "Remote Manual";
			this.rbnRemoteManual.UseVisualStyleBackColor = true;
			// rbnLocalManual
			this.rbnLocalManual.AutoSize = true;
			this.rbnLocalManual.Location = new System.Drawing.Point(96, 40);
			this.rbnLocalManual.Name = "rbnLocalManual";
			this.rbnLocalManual.Size = new System.Drawing.Size(93, 18);
			this.rbnLocalManual.TabIndex = 35;
			this.rbnLocalManual.Text = "Local Manual";
			this.rbnLocalManual.UseVisualStyleBackColor = true;
			// rbnRemote
			this.rbnRemote.AutoSize = true;
			this.rbnRemote.Location = new System.Drawing.Point(11, 64);
			this.rbnRemote.Name = "rbnRemote";
			this.rbnRemote.Size = new System.Drawing.Size(68, 18);
			this.rbnRemote.TabIndex = 34;
			this.rbnRemote.Text = "Remote";
			this.rbnRemote.UseVisualStyleBackColor = true;
			// rbnLocal
			this.rbnLocal.AutoSize = true;
			this.rbnLocal.Location = new System.Drawing.Point(11, 40);
			this.rbnLocal.Name = "rbnLocal";
			this.rbnLocal.Size = new System.Drawing.Size(52, 18);
			this.rbnLocal.TabIndex = 33;
			this.rbnLocal.Text = "Local";
			this.rbnLocal.UseVisualStyleBackColor = true;
			// lblSend
			this.lblSend.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblSend.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSend.Location = new System.Drawing.Point(0, 0);
			this.lblSend.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.lblSend.Name = "lblSend";
			this.lblSend.Size = new System.Drawing.Size(309, 28);
			this.lblSend.TabIndex = 32;
			this.lblSend.Text = "SEND";
			this.lblSend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// pnlDataSend
			this.pnlDataSend.Controls.Add(this.lblDataSend);
			this.pnlDataSend.Controls.Add(this.cboDf);
			this.pnlDataSend.Controls.Add(this.lblDfType);
			this.pnlDataSend.Controls.Add(this.lblDfLen);
			this.pnlDataSend.Controls.Add(this.nudDfLen);
			this.pnlDataSend.Location = new System.Drawing.Point(732, 39);
			this.pnlDataSend.Name = "pnlDataSend";
			this.pnlDataSend.Size = new System.Drawing.Size(142, 105);
			this.pnlDataSend.TabIndex = 36;
			// lblDataSend
			this.lblDataSend.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblDataSend.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDataSend.Location = new System.Drawing.Point(0, 0);
			this.lblDataSend.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.lblDataSend.Name = "lblDataSend";
			this.lblDataSend.Size = new System.Drawing.Size(142, 28);
			this.lblDataSend.TabIndex = 32;
			this.lblDataSend.Text = "DATA Send";
			this.lblDataSend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// pnlFidDid
			this.pnlFidDid.ContextMenuStrip = this.cmsHexView;
			this.pnlFidDid.Controls.Add(this.lblFidDidTitle);
			this.pnlFidDid.Controls.Add(this.lblDid);
			this.pnlFidDid.Controls.Add(this.lblTimeout);
			this.pnlFidDid.Controls.Add(this.nudFid);
			this.pnlFidDid.Controls.Add(this.nudDid);
			this.pnlFidDid.Controls.Add(this.nudTimeout);
			this.pnlFidDid.Controls.Add(this.lblFid);
			this.pnlFidDid.Location = new System.Drawing.Point(327, 39);
			this.pnlFidDid.Name = "pnlFidDid";
			this.pnlFidDid.Size = new System.Drawing.Size(142, 163);
			this.pnlFidDid.TabIndex = 37;
			// lblFidDidTitle
			this.lblFidDidTitle.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblFidDidTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFidDidTitle.Location = new System.Drawing.Point(0, 0);
			this.lblFidDidTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.lblFidDidTitle.Name = "lblFidDidTitle";
			this.lblFidDidTitle.Size = new System.Drawing.Size(142, 28);
			this.lblFidDidTitle.TabIndex = 32;
			this.lblFidDidTitle.Text = "TUNE";
			this.lblFidDidTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// pnlSend
			this.pnlSend.Controls.Add(this.btn3Plus);
			this.pnlSend.Controls.Add(this.nud3PlusDelay);
			this.pnlSend.Controls.Add(this.lblDelay);
			this.pnlSend.Controls.Add(this.tbxCommand);
			this.pnlSend.Controls.Add(this.label2);
			this.pnlSend.Controls.Add(this.btnSend);
			this.pnlSend.Location = new System.Drawing.Point(12, 131);
			this.pnlSend.Name = "pnlSend";
			this.pnlSend.Size = new System.Drawing.Size(309, 71);
			this.pnlSend.TabIndex = 37;
			// lblCostsPerByte
			this.lblCostsPerByte.AutoSize = true;
			this.lblCostsPerByte.BackColor = System.Drawing.Color.Transparent;
			this.lblCostsPerByte.ForeColor = System.Drawing.SystemColors.ButtonShadow;
			this.lblCostsPerByte.Location = new System.Drawing.Point(194, 25);
			this.lblCostsPerByte.Name = "lblCostsPerByte";
			this.lblCostsPerByte.Size = new System.Drawing.Size(35, 14);
			this.lblCostsPerByte.TabIndex = 38;
			this.lblCostsPerByte.Text = "costs";
			// tsbUseCtsRts
			this.tsbUseCtsRts.CheckOnClick = true;
			this.tsbUseCtsRts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbUseCtsRts.Image = ((System.Drawing.Image)(resources.GetObject("tsbUseCtsRts.Image")));
			this.tsbUseCtsRts.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUseCtsRts.Name = "tsbUseCtsRts";
			this.tsbUseCtsRts.Size = new System.Drawing.Size(63, 22);
			this.tsbUseCtsRts.Text = "UseCtsRts";
			// FormTerminal
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(882, 469);
			this.Controls.Add(this.lblCostsPerByte);
			this.Controls.Add(this.pnlSend);
			this.Controls.Add(this.pnlFidDid);
			this.Controls.Add(this.pnlDataSend);
			this.Controls.Add(this.pnlSendModes);
			this.Controls.Add(this.pnlRfOptions);
			this.Controls.Add(this.tspMain);
			this.Controls.Add(this.llbClearInOutLog);
			this.Controls.Add(this.rtbInOutLog);
			this.Name = "FormTerminal";
			this.Text = "UART listener";
			this.Controls.SetChildIndex(this.rtbInOutLog, 0);
			this.Controls.SetChildIndex(this.llbClearInOutLog, 0);
			this.Controls.SetChildIndex(this.tspMain, 0);
			this.Controls.SetChildIndex(this.pnlRfOptions, 0);
			this.Controls.SetChildIndex(this.pnlSendModes, 0);
			this.Controls.SetChildIndex(this.pnlDataSend, 0);
			this.Controls.SetChildIndex(this.pnlFidDid, 0);
			this.Controls.SetChildIndex(this.pnlSend, 0);
			this.Controls.SetChildIndex(this.lblCostsPerByte, 0);
			((System.ComponentModel.ISupportInitialize)(this.nud3PlusDelay)).EndInit();
			this.tspMain.ResumeLayout(false);
			this.tspMain.PerformLayout();
			this.cmsHexView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
			this.pnlRfOptions.ResumeLayout(false);
			this.pnlRfOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDfLen)).EndInit();
			this.pnlSendModes.ResumeLayout(false);
			this.pnlSendModes.PerformLayout();
			this.pnlDataSend.ResumeLayout(false);
			this.pnlDataSend.PerformLayout();
			this.pnlFidDid.ResumeLayout(false);
			this.pnlFidDid.PerformLayout();
			this.pnlSend.ResumeLayout(false);
			this.pnlSend.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

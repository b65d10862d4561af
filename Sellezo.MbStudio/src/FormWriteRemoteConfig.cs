/*
 * Collects the options for writing a configuration to a remote module on top of the serial-port
 * base form: target address, timeout, encryption, whether to send only changed parameters, and one
 * of three write actions. Callers set and read each option through a property that maps directly
 * onto its control. The write action is passed as the key "AC", "AI" or "CN", and each key selects
 * one radio button. ChangedParams enables the changed-only checkbox and previews the pending
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sellezo.SerialStarSdk;

namespace Sellezo.MbStudio
{
  public class FormWriteRemoteConfig : FormSerialPortBase
  {
    /// <summary>
    /// Maps each action key to its radio button, so WriteAction can translate in both directions.
    /// </summary>
    private readonly ReadOnlyDictionary<String, RadioButton> _writeAction;
    private Container components = null;
    private TableLayoutPanel tlpOptions;
    private RadioButton rbnCn;
    private Label lblCnDescription;
    private RadioButton rbnAc;
    private Label lblAcDescription;
    private RadioButton rbnAi;
    private Label lblOptionsTitle;
    private Label lblAiDescription;
    private Label lblCN;
    private Label lblAC;
    private Label lblAI;
    private Label lblTimeout;
    private Label lblDid;
    private NumericUpDown nudDid;
    private NumericUpDown nudTimeoutMs;
    private CheckBox chkOnlyChanged;
    private Label lblOnlyChanged;
    private Label lblEncryption;
    private CheckBox chkEncryption;

    public FormWriteRemoteConfig()
    {
      InitializeComponent();
      chk9600.Visible = false;
      var writeAction = new Dictionary<String, RadioButton>{{"AC", rbnAc}, {"AI", rbnAi}, {"CN", rbnCn}};
      _writeAction = new ReadOnlyDictionary<string, RadioButton>(writeAction);
    }

    public Boolean OnlyChanged
    {
      get { return chkOnlyChanged.Checked; }
      set { chkOnlyChanged.Checked = value; }
    }

    public UInt16 RemoteAddress
    {
      // The spinner is hexadecimal and capped at 65534, so the cast to UInt16 cannot overflow.
      // The terminal's broadcast 0xFFFF is shown as the cap.
      get { return (UInt16)nudDid.Value; }
      set { nudDid.Value = Math.Min(value, nudDid.Maximum); }
    }

    public Int32 TimeoutMs
    {
      get { return (Int32)nudTimeoutMs.Value; }
      // The NumericUpDown setter throws ArgumentOutOfRangeException for values outside 0 to 10000.
      set { nudTimeoutMs.Value = value; }
    }

    public Boolean Encryption
    {
      get { return chkEncryption.Checked; }
      set { chkEncryption.Checked = value; }
    }

    public String WriteAction
    {
      // Single throws unless exactly one radio is checked. The three radios share tlpOptions, so
      // checking one clears the others, and rbnAi starts checked.
      get { return _writeAction.Single(x => x.Value.Checked).Key; }
      // A key other than AC, AI or CN throws KeyNotFoundException.
      set { _writeAction[value].Checked = true; }
    }

    public void ChangedParams(IEnumerable<IAtConfigParameter> changes)
    {
      // Disabling the checkbox does not change its Checked state, so OnlyChanged still returns the
      // last value.
      if (changes == null || changes.Count() == 0)
      {
        chkOnlyChanged.Enabled = false;
        lblOnlyChanged.Text = "";
        return;
      }
      chkOnlyChanged.Enabled = true;
      // With changes A, B, C and D the label reads "A,B,C...". The ellipsis is added even when
      // there is only one change.
      var mnemonics = String.Join(",", changes.Select(x => x.Mnemonic).Take(3) );
      lblOnlyChanged.Text = mnemonics + "...";
    }

    /// <summary>
    /// The empty override leaves the baud-rate controls visible, which matches EnableBaudSelection
    /// being set to true.
    /// </summary>
    protected override void HideBaudRate()
    {
      // Do nothing.
    }

    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {              
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
      this.lblOnlyChanged = new System.Windows.Forms.Label();
      this.lblTimeout = new System.Windows.Forms.Label();
      this.lblDid = new System.Windows.Forms.Label();
      this.nudDid = new System.Windows.Forms.NumericUpDown();
      this.nudTimeoutMs = new System.Windows.Forms.NumericUpDown();
      this.lblCN = new System.Windows.Forms.Label();
      this.lblAC = new System.Windows.Forms.Label();
      this.lblAI = new System.Windows.Forms.Label();
      this.rbnCn = new System.Windows.Forms.RadioButton();
      this.lblCnDescription = new System.Windows.Forms.Label();
      this.rbnAc = new System.Windows.Forms.RadioButton();
      this.rbnAi = new System.Windows.Forms.RadioButton();
      this.lblOptionsTitle = new System.Windows.Forms.Label();
      this.lblAiDescription = new System.Windows.Forms.Label();
      this.lblAcDescription = new System.Windows.Forms.Label();
      this.chkOnlyChanged = new System.Windows.Forms.CheckBox();
      this.lblEncryption = new System.Windows.Forms.Label();
      this.chkEncryption = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).BeginInit();
      this.pnlLocal.SuspendLayout();
      this.tlpOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudDid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudTimeoutMs)).BeginInit();
      this.SuspendLayout();
			
			// 
      // lblPortName
      // 
      this.lblPortName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
			
			// 
      // cboPort
      // 
      this.cboPort.Size = new System.Drawing.Size(95, 22);
			
			// 
      // btnCancel
      // 
      this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
      this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(120)))), ((int)(((byte)(170)))));
      this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.btnCancel.Location = new System.Drawing.Point(24, 258);
			
			// 
      // btnOk
      // 
      this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
      this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(120)))), ((int)(((byte)(170)))));
      this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.btnOk.Location = new System.Drawing.Point(119, 258);
			
			// 
      // lblBaudRate
      // 
      this.lblBaudRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
			
			// 
      // cboBaud
      // 
      this.cboBaud.Size = new System.Drawing.Size(95, 22);
			
			// 
      // lblLocalTitle
      // 
      this.lblLocalTitle.BackColor = System.Drawing.Color.SteelBlue;
			
			// 
      // pnlLocal
      // 
      this.pnlLocal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(110)))), ((int)(((byte)(160)))));
      this.pnlLocal.Size = new System.Drawing.Size(200, 214);
			
			// 
      // chk9600
      // 
      this.chk9600.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
			
			// 
      // lblFormTitle
      // 
      this.lblFormTitle.BackColor = System.Drawing.Color.LightSkyBlue;
      this.lblFormTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblFormTitle.Size = new System.Drawing.Size(603, 24);
      this.lblFormTitle.Text = "Write Configuration to Remote Module";
			
			// 
      // chkUseCtsRts
      // 
      this.chkUseCtsRts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
			
			// 
      // tlpOptions
      // 
      this.tlpOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(110)))), ((int)(((byte)(160)))));
      this.tlpOptions.ColumnCount = 3;
      this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
      this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOptions.Controls.Add(this.lblEncryption, 1, 3);
      this.tlpOptions.Controls.Add(this.chkEncryption, 2, 3);
      this.tlpOptions.Controls.Add(this.lblOnlyChanged, 2, 4);
      this.tlpOptions.Controls.Add(this.lblTimeout, 1, 2);
      this.tlpOptions.Controls.Add(this.lblDid, 1, 1);
      this.tlpOptions.Controls.Add(this.nudDid, 2, 1);
      this.tlpOptions.Controls.Add(this.nudTimeoutMs, 2, 2);
      this.tlpOptions.Controls.Add(this.lblCN, 0, 7);
      this.tlpOptions.Controls.Add(this.lblAC, 0, 6);
      this.tlpOptions.Controls.Add(this.lblAI, 0, 5);
      this.tlpOptions.Controls.Add(this.rbnCn, 1, 7);
      this.tlpOptions.Controls.Add(this.lblCnDescription, 2, 7);
      this.tlpOptions.Controls.Add(this.rbnAc, 1, 6);
      this.tlpOptions.Controls.Add(this.rbnAi, 1, 5);
      this.tlpOptions.Controls.Add(this.lblOptionsTitle, 0, 0);
      this.tlpOptions.Controls.Add(this.lblAiDescription, 2, 5);
      this.tlpOptions.Controls.Add(this.lblAcDescription, 2, 6);
      this.tlpOptions.Controls.Add(this.chkOnlyChanged, 1, 4);
      this.tlpOptions.Location = new System.Drawing.Point(221, 36);
      this.tlpOptions.Name = "tlpOptions";
      this.tlpOptions.RowCount = 9;
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpOptions.Size = new System.Drawing.Size(367, 248);
      this.tlpOptions.TabIndex = 13;
			
			// 
      // lblOnlyChanged
      // 
      this.lblOnlyChanged.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblOnlyChanged.AutoSize = true;
      this.lblOnlyChanged.BackColor = System.Drawing.Color.Transparent;
      this.lblOnlyChanged.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblOnlyChanged.Location = new System.Drawing.Point(199, 128);
      this.lblOnlyChanged.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblOnlyChanged.Name = "lblOnlyChanged";
      this.lblOnlyChanged.Size = new System.Drawing.Size(96, 14);
      this.lblOnlyChanged.TabIndex = 25;
      this.lblOnlyChanged.Text = "changed params";
			
			// 
      // lblTimeout
      // 
      this.lblTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblTimeout.AutoSize = true;
      this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
      this.lblTimeout.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblTimeout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(214)))), ((int)(((byte)(234)))));
      this.lblTimeout.Location = new System.Drawing.Point(50, 69);
      this.lblTimeout.Margin = new System.Windows.Forms.Padding(18, 3, 3, 0);
      this.lblTimeout.Name = "lblTimeout";
      this.lblTimeout.Size = new System.Drawing.Size(72, 14);
      this.lblTimeout.TabIndex = 36;
      this.lblTimeout.Text = "Timeout ms";
      this.lblTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			// 
      // lblDid
      // 
      this.lblDid.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblDid.AutoSize = true;
      this.lblDid.BackColor = System.Drawing.Color.Transparent;
      this.lblDid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblDid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(214)))), ((int)(((byte)(234)))));
      this.lblDid.Location = new System.Drawing.Point(50, 39);
      this.lblDid.Margin = new System.Windows.Forms.Padding(18, 3, 3, 0);
      this.lblDid.Name = "lblDid";
      this.lblDid.Size = new System.Drawing.Size(50, 14);
      this.lblDid.TabIndex = 33;
      this.lblDid.Text = "Address";
      this.lblDid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			// 
      // nudDid
      // 
      this.nudDid.Hexadecimal = true;
      this.nudDid.Location = new System.Drawing.Point(202, 33);
      this.nudDid.Maximum = new decimal(new int[] {65534, 0, 0, 0});
      this.nudDid.Name = "nudDid";
      this.nudDid.Size = new System.Drawing.Size(69, 22);
      this.nudDid.TabIndex = 15;
      this.nudDid.Value = new decimal(new int[] {43707, 0, 0, 0});
			
			// 
      // nudTimeoutMs
      // 
      this.nudTimeoutMs.Increment = new decimal(new int[] {100, 0, 0, 0});
      this.nudTimeoutMs.Location = new System.Drawing.Point(202, 63);
      this.nudTimeoutMs.Maximum = new decimal(new int[] {10000, 0, 0, 0});
      this.nudTimeoutMs.Name = "nudTimeoutMs";
      this.nudTimeoutMs.Size = new System.Drawing.Size(69, 22);
      this.nudTimeoutMs.TabIndex = 35;
      this.nudTimeoutMs.Value = new decimal(new int[] {100, 0, 0, 0});
			
			// 
      // lblCN
      // 
      this.lblCN.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblCN.AutoSize = true;
      this.lblCN.BackColor = System.Drawing.Color.Transparent;
      this.lblCN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblCN.Location = new System.Drawing.Point(3, 218);
      this.lblCN.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblCN.Name = "lblCN";
      this.lblCN.Size = new System.Drawing.Size(22, 14);
      this.lblCN.TabIndex = 21;
      this.lblCN.Text = "CN";
      this.lblCN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			// 
      // lblAC
      // 
      this.lblAC.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblAC.AutoSize = true;
      this.lblAC.BackColor = System.Drawing.Color.Transparent;
      this.lblAC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblAC.Location = new System.Drawing.Point(3, 188);
      this.lblAC.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblAC.Name = "lblAC";
      this.lblAC.Size = new System.Drawing.Size(22, 14);
      this.lblAC.TabIndex = 20;
      this.lblAC.Text = "AC";
      this.lblAC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			// 
      // lblAI
      // 
      this.lblAI.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblAI.AutoSize = true;
      this.lblAI.BackColor = System.Drawing.Color.Transparent;
      this.lblAI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblAI.Location = new System.Drawing.Point(5, 158);
      this.lblAI.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblAI.Name = "lblAI";
      this.lblAI.Size = new System.Drawing.Size(19, 14);
      this.lblAI.TabIndex = 19;
      this.lblAI.Text = "AI";
      this.lblAI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			// 
      // rbnCn
      // 
      this.rbnCn.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbnCn.AutoSize = true;
      this.rbnCn.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.rbnCn.Location = new System.Drawing.Point(35, 216);
      this.rbnCn.Name = "rbnCn";
      this.rbnCn.Size = new System.Drawing.Size(140, 18);
      this.rbnCn.TabIndex = 16;
      this.rbnCn.Text = "Save to NV-MEMORY";
      this.rbnCn.UseVisualStyleBackColor = true;
			
			// 
      // lblCnDescription
      // 
      this.lblCnDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCnDescription.AutoSize = true;
      this.lblCnDescription.BackColor = System.Drawing.Color.Transparent;
      this.lblCnDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblCnDescription.Location = new System.Drawing.Point(199, 218);
      this.lblCnDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblCnDescription.Name = "lblCnDescription";
      this.lblCnDescription.Size = new System.Drawing.Size(156, 14);
      this.lblCnDescription.TabIndex = 16;
      this.lblCnDescription.Text = "(automatic module reboot)";
			
			// 
      // rbnAc
      // 
      this.rbnAc.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbnAc.AutoSize = true;
      this.rbnAc.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.rbnAc.Location = new System.Drawing.Point(35, 186);
      this.rbnAc.Name = "rbnAc";
      this.rbnAc.Size = new System.Drawing.Size(140, 18);
      this.rbnAc.TabIndex = 15;
      this.rbnAc.Text = "Save to NV-MEMORY";
      this.rbnAc.UseVisualStyleBackColor = true;
			
			// 
      // rbnAi
      // 
      this.rbnAi.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbnAi.AutoSize = true;
      this.rbnAi.Checked = true;
      this.rbnAi.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.rbnAi.Location = new System.Drawing.Point(35, 156);
      this.rbnAi.Name = "rbnAi";
      this.rbnAi.Size = new System.Drawing.Size(139, 18);
      this.rbnAi.TabIndex = 14;
      this.rbnAi.TabStop = true;
      this.rbnAi.Text = "Apply without saving";
      this.rbnAi.UseVisualStyleBackColor = true;
			
			// 
      // lblOptionsTitle
      // 
      this.lblOptionsTitle.AutoSize = true;
      this.lblOptionsTitle.BackColor = System.Drawing.Color.SteelBlue;
      this.tlpOptions.SetColumnSpan(this.lblOptionsTitle, 3);
      this.lblOptionsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblOptionsTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblOptionsTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblOptionsTitle.Location = new System.Drawing.Point(3, 3);
      this.lblOptionsTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.lblOptionsTitle.Name = "lblOptionsTitle";
      this.lblOptionsTitle.Size = new System.Drawing.Size(361, 27);
      this.lblOptionsTitle.TabIndex = 14;
      this.lblOptionsTitle.Text = "Write Options";
      this.lblOptionsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			// 
      // lblAiDescription
      // 
      this.lblAiDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblAiDescription.AutoSize = true;
      this.lblAiDescription.BackColor = System.Drawing.Color.Transparent;
      this.lblAiDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblAiDescription.Location = new System.Drawing.Point(199, 158);
      this.lblAiDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblAiDescription.Name = "lblAiDescription";
      this.lblAiDescription.Size = new System.Drawing.Size(100, 14);
      this.lblAiDescription.TabIndex = 18;
      this.lblAiDescription.Text = "(can be undone)";
			
			// 
      // lblAcDescription
      // 
      this.lblAcDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblAcDescription.AutoSize = true;
      this.lblAcDescription.BackColor = System.Drawing.Color.Transparent;
      this.lblAcDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
      this.lblAcDescription.Location = new System.Drawing.Point(199, 188);
      this.lblAcDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblAcDescription.Name = "lblAcDescription";
      this.lblAcDescription.Size = new System.Drawing.Size(145, 14);
      this.lblAcDescription.TabIndex = 15;
      this.lblAcDescription.Text = "(without module reboot)";
			
			// 
      // chkOnlyChanged
      // 
      this.chkOnlyChanged.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.chkOnlyChanged.AutoSize = true;
      this.chkOnlyChanged.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.chkOnlyChanged.Location = new System.Drawing.Point(35, 126);
      this.chkOnlyChanged.Name = "chkOnlyChanged";
      this.chkOnlyChanged.Size = new System.Drawing.Size(102, 18);
      this.chkOnlyChanged.TabIndex = 24;
      this.chkOnlyChanged.Text = "Changed Only";
      this.chkOnlyChanged.UseVisualStyleBackColor = true;
			
			// 
      // lblEncryption
      // 
      this.lblEncryption.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblEncryption.AutoSize = true;
      this.lblEncryption.BackColor = System.Drawing.Color.Transparent;
      this.lblEncryption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblEncryption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(214)))), ((int)(((byte)(234)))));
      this.lblEncryption.Location = new System.Drawing.Point(50, 99);
      this.lblEncryption.Margin = new System.Windows.Forms.Padding(18, 3, 3, 0);
      this.lblEncryption.Name = "lblEncryption";
      this.lblEncryption.Size = new System.Drawing.Size(65, 14);
      this.lblEncryption.TabIndex = 39;
      this.lblEncryption.Text = "Encryption";
      this.lblEncryption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			// 
      // chkEncryption
      // 
      this.chkEncryption.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.chkEncryption.AutoSize = true;
      this.chkEncryption.Location = new System.Drawing.Point(202, 98);
      this.chkEncryption.Name = "chkEncryption";
      this.chkEncryption.Size = new System.Drawing.Size(15, 14);
      this.chkEncryption.TabIndex = 40;
      this.chkEncryption.UseVisualStyleBackColor = true;
			
			// 
      // FormWriteRemoteConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.SteelBlue;
      this.ClientSize = new System.Drawing.Size(603, 292);
      this.Controls.Add(this.tlpOptions);
      this.EnableBaudSelection = true;
      this.Name = "FormWriteRemoteConfig";
      this.Text = "FormWriteRemoteConfig";
      this.Controls.SetChildIndex(this.tlpOptions, 0);
      this.Controls.SetChildIndex(this.pnlLocal, 0);
      this.Controls.SetChildIndex(this.btnCancel, 0);
      this.Controls.SetChildIndex(this.btnOk, 0);
      this.Controls.SetChildIndex(this.lblFormTitle, 0);
      ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).EndInit();
      this.pnlLocal.ResumeLayout(false);
      this.pnlLocal.PerformLayout();
      this.tlpOptions.ResumeLayout(false);
      this.tlpOptions.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudDid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudTimeoutMs)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

/*
 * A WinForms dialog built on the serial-port base form that collects settings for a remote module
 * reset: an address, a timeout in milliseconds, an encryption flag and one of three actions.
 * Callers preset and read these through the four public properties. The action is passed as a
 * two-letter code that is mapped to a radio button. The baud-rate selector stays visible, and the
 * base form's chk9600 box is hidden.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Sellezo.MbStudio
{
    public class FormResetRemote : FormSerialPortBase
    {
        /// <summary>
        /// Maps the codes "DC", "FR" and "RE" to their radio buttons. It is built once in the
        /// constructor and cannot change afterward.
        /// </summary>
        private readonly ReadOnlyDictionary<string, System.Windows.Forms.RadioButton> _resetAction;

        public FormResetRemote() : base()
        {
            InitializeComponent();
            chk9600.Visible = false;
            var resetAction = new Dictionary<string, System.Windows.Forms.RadioButton>
            {
                ["DC"] = rbnDc,
                ["FR"] = rbnFr,
                ["RE"] = rbnRe
            };
            _resetAction = new ReadOnlyDictionary<string, System.Windows.Forms.RadioButton>(resetAction);
        }

        public string ResetAction
        {
            // Single throws unless exactly one button is checked; rbnDc starts checked.
            get => _resetAction.Single(x => x.Value.Checked).Key;
            // An unknown code throws KeyNotFoundException. Checking one button unchecks its
            // siblings in the same table.
            set => _resetAction[value].Checked = true;
        }

        public ushort RemoteAddress
        {
            // The spinner is hexadecimal and capped at 65534, so the cast never overflows; the
            // default 43707 appears as AABB. The terminal's broadcast 0xFFFF is shown as the cap.
            get => (ushort)nudDid.Value;
            // Without the clamp, NumericUpDown would throw ArgumentOutOfRangeException for 65535.
            set => nudDid.Value = System.Math.Min(value, nudDid.Maximum);
        }

        public int TimeoutMs
        {
            get => (int)nudTimeoutMs.Value;
            // Unlike RemoteAddress this is not clamped, so values outside 0 to 10000 throw.
            set => nudTimeoutMs.Value = value;
        }

        public bool Encryption
        {
            get => chkEncryption.Checked;
            set => chkEncryption.Checked = value;
        }

        /// <summary>
        /// The empty override keeps the base form's baud-rate controls on screen.
        /// </summary>
        protected override void HideBaudRate()
        {
            // Do not hide it
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private System.Windows.Forms.RadioButton rbnRe;
        private System.Windows.Forms.Label lblReDescription;
        private System.Windows.Forms.RadioButton rbnFr;
        private System.Windows.Forms.Label lblFrDescription;
        private System.Windows.Forms.RadioButton rbnDc;
        private System.Windows.Forms.Label lblOptionsTitle;
        private System.Windows.Forms.Label lblDcDescription;
        private System.Windows.Forms.Label lblRe;
        private System.Windows.Forms.Label lblFr;
        private System.Windows.Forms.Label lblDc;
        private System.Windows.Forms.Label lblDid;
        private System.Windows.Forms.Label lblTimeoutMs;
        private System.Windows.Forms.NumericUpDown nudTimeoutMs;
        private System.Windows.Forms.NumericUpDown nudDid;
        private System.Windows.Forms.Label lblEncryption;
        private System.Windows.Forms.CheckBox chkEncryption;

        /// <summary>
        /// Recolors the inherited controls, then lays out address, timeout and encryption rows
        /// above the three action rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.nudTimeoutMs = new System.Windows.Forms.NumericUpDown();
            this.nudDid = new System.Windows.Forms.NumericUpDown();
            this.lblTimeoutMs = new System.Windows.Forms.Label();
            this.lblDid = new System.Windows.Forms.Label();
            this.lblOptionsTitle = new System.Windows.Forms.Label();
            this.rbnDc = new System.Windows.Forms.RadioButton();
            this.lblDc = new System.Windows.Forms.Label();
            this.lblDcDescription = new System.Windows.Forms.Label();
            this.rbnFr = new System.Windows.Forms.RadioButton();
            this.lblFrDescription = new System.Windows.Forms.Label();
            this.lblReDescription = new System.Windows.Forms.Label();
            this.rbnRe = new System.Windows.Forms.RadioButton();
            this.lblFr = new System.Windows.Forms.Label();
            this.lblRe = new System.Windows.Forms.Label();
            this.lblEncryption = new System.Windows.Forms.Label();
            this.chkEncryption = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).BeginInit();
            this.pnlLocal.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeoutMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDid)).BeginInit();
            this.SuspendLayout();
            // 
            // Form base overrides
            // 
            this.lblPortName.BackColor = System.Drawing.Color.Transparent;
            this.lblPortName.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.cboPort.Size = new System.Drawing.Size(95, 22);
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(80)))),
                ((int)(((byte)(70)))),
                ((int)(((byte)(82)))));
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(100)))),
                ((int)(((byte)(90)))),
                ((int)(((byte)(102)))));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(80)))),
                ((int)(((byte)(70)))),
                ((int)(((byte)(82)))));
            this.btnCancel.Location = new System.Drawing.Point(22, 223);
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(80)))),
                ((int)(((byte)(70)))),
                ((int)(((byte)(82)))));
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(100)))),
                ((int)(((byte)(90)))),
                ((int)(((byte)(102)))));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(80)))),
                ((int)(((byte)(70)))),
                ((int)(((byte)(82)))));
            this.btnOk.Location = new System.Drawing.Point(117, 223);
            this.lblBaudRate.BackColor = System.Drawing.Color.Transparent;
            this.lblBaudRate.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.cboBaud.Size = new System.Drawing.Size(95, 22);
            this.lblLocalTitle.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(130)))),
                ((int)(((byte)(120)))),
                ((int)(((byte)(132)))));
            this.pnlLocal.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(100)))),
                ((int)(((byte)(90)))),
                ((int)(((byte)(102)))));
            this.chk9600.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblFormTitle.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(100)))),
                ((int)(((byte)(90)))),
                ((int)(((byte)(102)))));
            this.lblFormTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblFormTitle.Size = new System.Drawing.Size(622, 24);
            this.lblFormTitle.Text = "Reset / Restore of Remote Module Configuration";
            this.chkUseCtsRts.ForeColor = System.Drawing.Color.WhiteSmoke;

            // 
            // tlpOptions
            // 
            this.tlpOptions.BackColor = System.Drawing.Color.FromArgb(100, 90, 102);
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32f));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpOptions.Controls.Add(this.chkEncryption, 2, 3);
            this.tlpOptions.Controls.Add(this.lblEncryption, 1, 3);
            this.tlpOptions.Controls.Add(this.nudTimeoutMs, 2, 2);
            this.tlpOptions.Controls.Add(this.nudDid, 2, 1);
            this.tlpOptions.Controls.Add(this.lblTimeoutMs, 1, 2);
            this.tlpOptions.Controls.Add(this.lblDid, 1, 1);
            this.tlpOptions.Controls.Add(this.lblOptionsTitle, 0, 0);
            this.tlpOptions.Controls.Add(this.rbnDc, 1, 4);
            this.tlpOptions.Controls.Add(this.lblDc, 0, 4);
            this.tlpOptions.Controls.Add(this.lblDcDescription, 2, 4);
            this.tlpOptions.Controls.Add(this.rbnFr, 1, 5);
            this.tlpOptions.Controls.Add(this.lblFrDescription, 2, 5);
            this.tlpOptions.Controls.Add(this.lblReDescription, 2, 6);
            this.tlpOptions.Controls.Add(this.rbnRe, 1, 6);
            this.tlpOptions.Controls.Add(this.lblFr, 0, 5);
            this.tlpOptions.Controls.Add(this.lblRe, 0, 6);
            this.tlpOptions.Location = new System.Drawing.Point(225, 36);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 8;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.tlpOptions.Size = new System.Drawing.Size(385, 206);
            this.tlpOptions.TabIndex = 13;
            // 
            // nudTimeoutMs
            // 
            this.nudTimeoutMs.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudTimeoutMs.Location = new System.Drawing.Point(211, 63);
            this.nudTimeoutMs.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudTimeoutMs.Name = "nudTimeoutMs";
            this.nudTimeoutMs.Size = new System.Drawing.Size(69, 22);
            this.nudTimeoutMs.TabIndex = 37;
            this.nudTimeoutMs.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // nudDid
            // 
            this.nudDid.Hexadecimal = true;
            this.nudDid.Location = new System.Drawing.Point(211, 33);
            this.nudDid.Maximum = new decimal(new int[] {
            65534,
            0,
            0,
            0});
            this.nudDid.Name = "nudDid";
            this.nudDid.Size = new System.Drawing.Size(69, 22);
            this.nudDid.TabIndex = 36;
            this.nudDid.Value = new decimal(new int[] {
            43707,
            0,
            0,
            0});
            // 
            // lblTimeoutMs
            // 
            this.lblTimeoutMs.AutoSize = true;
            this.lblTimeoutMs.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeoutMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTimeoutMs.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTimeoutMs.Location = new System.Drawing.Point(35, 63);
            this.lblTimeoutMs.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTimeoutMs.Name = "lblTimeoutMs";
            this.lblTimeoutMs.Size = new System.Drawing.Size(72, 14);
            this.lblTimeoutMs.TabIndex = 37;
            this.lblTimeoutMs.Text = "Timeout ms";
            this.lblTimeoutMs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDid
            // 
            this.lblDid.AutoSize = true;
            this.lblDid.BackColor = System.Drawing.Color.Transparent;
            this.lblDid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDid.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblDid.Location = new System.Drawing.Point(35, 33);
            this.lblDid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblDid.Name = "lblDid";
            this.lblDid.Size = new System.Drawing.Size(50, 14);
            this.lblDid.TabIndex = 34;
            this.lblDid.Text = "Address";
            this.lblDid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOptionsTitle
            // 
            this.lblOptionsTitle.AutoSize = true;
            this.lblOptionsTitle.BackColor = System.Drawing.Color.FromArgb(130, 120, 132);
            this.tlpOptions.SetColumnSpan(this.lblOptionsTitle, 3);
            this.lblOptionsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOptionsTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOptionsTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblOptionsTitle.Location = new System.Drawing.Point(3, 3);
            this.lblOptionsTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblOptionsTitle.Name = "lblOptionsTitle";
            this.lblOptionsTitle.Size = new System.Drawing.Size(379, 27);
            this.lblOptionsTitle.TabIndex = 14;
            this.lblOptionsTitle.Text = "Reset Options";
            this.lblOptionsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbnDc
            // 
            this.rbnDc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnDc.AutoSize = true;
            this.rbnDc.Checked = true;
            this.rbnDc.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnDc.Location = new System.Drawing.Point(35, 126);
            this.rbnDc.Name = "rbnDc";
            this.rbnDc.Size = new System.Drawing.Size(112, 18);
            this.rbnDc.TabIndex = 14;
            this.rbnDc.TabStop = true;
            this.rbnDc.Text = "Discard changes";
            this.rbnDc.UseVisualStyleBackColor = true;
            // 
            // lblDc
            // 
            this.lblDc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDc.AutoSize = true;
            this.lblDc.BackColor = System.Drawing.Color.Transparent;
            this.lblDc.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblDc.Location = new System.Drawing.Point(3, 128);
            this.lblDc.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblDc.Name = "lblDc";
            this.lblDc.Size = new System.Drawing.Size(22, 14);
            this.lblDc.TabIndex = 19;
            this.lblDc.Text = "DC";
            this.lblDc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDcDescription
            // 
            this.lblDcDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDcDescription.AutoSize = true;
            this.lblDcDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDcDescription.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblDcDescription.Location = new System.Drawing.Point(208, 128);
            this.lblDcDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblDcDescription.Name = "lblDcDescription";
            this.lblDcDescription.Size = new System.Drawing.Size(77, 14);
            this.lblDcDescription.TabIndex = 18;
            this.lblDcDescription.Text = "(do nothing)";
            // 
            // rbnFr
            // 
            this.rbnFr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnFr.AutoSize = true;
            this.rbnFr.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnFr.Location = new System.Drawing.Point(35, 156);
            this.rbnFr.Name = "rbnFr";
            this.rbnFr.Size = new System.Drawing.Size(108, 18);
            this.rbnFr.TabIndex = 15;
            this.rbnFr.Text = "Restart module";
            this.rbnFr.UseVisualStyleBackColor = true;
            // 
            // lblFrDescription
            // 
            this.lblFrDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFrDescription.AutoSize = true;
            this.lblFrDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblFrDescription.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblFrDescription.Location = new System.Drawing.Point(208, 158);
            this.lblFrDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblFrDescription.Name = "lblFrDescription";
            this.lblFrDescription.Size = new System.Drawing.Size(150, 14);
            this.lblFrDescription.TabIndex = 15;
            this.lblFrDescription.Text = "(software module reboot)";
            // 
            // lblReDescription
            // 
            this.lblReDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblReDescription.AutoSize = true;
            this.lblReDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblReDescription.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblReDescription.Location = new System.Drawing.Point(208, 188);
            this.lblReDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblReDescription.Name = "lblReDescription";
            this.lblReDescription.Size = new System.Drawing.Size(171, 14);
            this.lblReDescription.TabIndex = 16;
            this.lblReDescription.Text = "(equ 4x press system button)";
            // 
            // rbnRe
            // 
            this.rbnRe.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnRe.AutoSize = true;
            this.rbnRe.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnRe.Location = new System.Drawing.Point(35, 186);
            this.rbnRe.Name = "rbnRe";
            this.rbnRe.Size = new System.Drawing.Size(156, 18);
            this.rbnRe.TabIndex = 16;
            this.rbnRe.Text = "Restore factory settings";
            this.rbnRe.UseVisualStyleBackColor = true;
            // 
            // lblFr
            // 
            this.lblFr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFr.AutoSize = true;
            this.lblFr.BackColor = System.Drawing.Color.Transparent;
            this.lblFr.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblFr.Location = new System.Drawing.Point(4, 158);
            this.lblFr.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblFr.Name = "lblFr";
            this.lblFr.Size = new System.Drawing.Size(20, 14);
            this.lblFr.TabIndex = 20;
            this.lblFr.Text = "FR";
            this.lblFr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRe
            // 
            this.lblRe.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRe.AutoSize = true;
            this.lblRe.BackColor = System.Drawing.Color.Transparent;
            this.lblRe.ForeColor = System.Drawing.Color.FromArgb(220, 210, 228);
            this.lblRe.Location = new System.Drawing.Point(4, 188);
            this.lblRe.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblRe.Name = "lblRe";
            this.lblRe.Size = new System.Drawing.Size(21, 14);
            this.lblRe.TabIndex = 21;
            this.lblRe.Text = "RE";
            this.lblRe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblEncryption
            //
            this.lblEncryption.AutoSize = true;
            this.lblEncryption.BackColor = System.Drawing.Color.Transparent;
            this.lblEncryption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEncryption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblEncryption.Location = new System.Drawing.Point(35, 93);
            this.lblEncryption.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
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
            this.chkEncryption.Location = new System.Drawing.Point(211, 98);
            this.chkEncryption.Name = "chkEncryption";
            this.chkEncryption.Size = new System.Drawing.Size(15, 14);
            this.chkEncryption.TabIndex = 40;
            this.chkEncryption.UseVisualStyleBackColor = true;
            // 
            // FormResetRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(140)))),
                ((int)(((byte)(130)))),
                ((int)(((byte)(148)))));
            this.ClientSize = new System.Drawing.Size(622, 254);
            this.Controls.Add(this.tlpOptions);
            this.EnableBaudSelection = true;
            this.Name = "FormResetRemote";
            this.Text = "FormReset";
            this.Controls.SetChildIndex(this.pnlLocal, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.tlpOptions, 0);
            this.Controls.SetChildIndex(this.lblFormTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).EndInit();
            this.pnlLocal.ResumeLayout(false);
            this.pnlLocal.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeoutMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

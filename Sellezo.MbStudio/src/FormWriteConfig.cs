/*
 * Shows a serial-port dialog where the user picks one of four write modes, each keyed by a
 * two-letter code, and whether to write only changed parameters. The WriteAction property maps
 * between that code and the checked radio button through a fixed dictionary. ChangedParams is
 * called by the owner to enable or disable the "Changed Only" box and fill in its hint label.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    public class FormWriteConfig : FormSerialPortBase
    {
        private readonly ReadOnlyDictionary<string, RadioButton> _writeAction;

        public FormWriteConfig()
        {
            InitializeComponent();

            var writeAction = new Dictionary<string, RadioButton>()
            {
                ["AC"] = this.rbnAc,
                ["AI"] = this.rbnAi,
                ["CN"] = this.rbnCn,
                ["WR"] = this.rbnWr,
            };

            // Built after InitializeComponent, since the radio button fields are only assigned
            // there.
            _writeAction = new ReadOnlyDictionary<string, RadioButton>(writeAction);
        }

        public bool OnlyChanged
        {
            get { return this.chkOnlyChanged.Checked; }
            set { this.chkOnlyChanged.Checked = value; }
        }


        public string WriteAction
        {
            // Single throws if no button or more than one is checked; the designer checks rbnAi,
            // so "AI" is the default.
            get { return _writeAction.Single(x => x.Value.Checked).Key; }
            // An unknown code throws KeyNotFoundException; checking one button unchecks its
            // siblings in the same panel.
            set { _writeAction[value].Checked = true; }
        }

        /// <summary>
        /// Changes with mnemonics M1, M2, M3, M4 give "M1,M2,M3..."; a single change still gets
        /// "...". Null or empty only disables the box and leaves its checked state as it was.
        /// </summary>
        public void ChangedParams(IEnumerable<SerialStarSdk.IAtConfigParameter> changes)
        {
            // No changes?
            if (changes == null || changes.Count() == 0)
            {
                this.chkOnlyChanged.Enabled = false;
                this.lblOnlyChanged.Text = "";
            }
            else
            {
                this.chkOnlyChanged.Enabled = true;
                var mnNames = string.Join(",", changes.Select(x => x.Mnemonic).Take(3));

                this.lblOnlyChanged.Text = mnNames + "...";
            }
        }

        /// <summary>
        /// The empty override skips the base step for this form, which sets EnableBaudSelection to
        /// true.
        /// </summary>
        protected override void HideBaudRate()
        {
            // no base call
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.lblWr = new System.Windows.Forms.Label();
            this.lblCN = new System.Windows.Forms.Label();
            this.lblAC = new System.Windows.Forms.Label();
            this.lblAI = new System.Windows.Forms.Label();
            this.rbnWr = new System.Windows.Forms.RadioButton();
            this.lblWrDescription = new System.Windows.Forms.Label();
            this.rbnCn = new System.Windows.Forms.RadioButton();
            this.lblCnDescription = new System.Windows.Forms.Label();
            this.rbnAc = new System.Windows.Forms.RadioButton();
            this.rbnAi = new System.Windows.Forms.RadioButton();
            this.lblOptionsTitle = new System.Windows.Forms.Label();
            this.lblAiDescription = new System.Windows.Forms.Label();
            this.lblAcDescription = new System.Windows.Forms.Label();
            this.chkOnlyChanged = new System.Windows.Forms.CheckBox();
            this.lblOnlyChanged = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).BeginInit();
            this.pnlLocal.SuspendLayout();
            this.tlpOptions.SuspendLayout();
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
            this.btnCancel.Location = new System.Drawing.Point(24, 225);
            // 
            // btnOk
            // 
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(120)))), ((int)(((byte)(170)))));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.btnOk.Location = new System.Drawing.Point(119, 225);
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
            // 
            // chk9600
            // 
            this.chk9600.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            // 
            // lblFormTitle
            // 
            this.lblFormTitle.BackColor = System.Drawing.Color.LightSkyBlue;
            this.lblFormTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblFormTitle.Size = new System.Drawing.Size(606, 24);
            this.lblFormTitle.Text = "Write Local Module Configuration";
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
            this.tlpOptions.Controls.Add(this.lblWr, 0, 5);
            this.tlpOptions.Controls.Add(this.lblCN, 0, 4);
            this.tlpOptions.Controls.Add(this.lblAC, 0, 3);
            this.tlpOptions.Controls.Add(this.lblAI, 0, 2);
            this.tlpOptions.Controls.Add(this.rbnWr, 1, 5);
            this.tlpOptions.Controls.Add(this.lblWrDescription, 2, 5);
            this.tlpOptions.Controls.Add(this.rbnCn, 1, 4);
            this.tlpOptions.Controls.Add(this.lblCnDescription, 2, 4);
            this.tlpOptions.Controls.Add(this.rbnAc, 1, 3);
            this.tlpOptions.Controls.Add(this.rbnAi, 1, 2);
            this.tlpOptions.Controls.Add(this.lblOptionsTitle, 0, 0);
            this.tlpOptions.Controls.Add(this.lblAiDescription, 2, 2);
            this.tlpOptions.Controls.Add(this.lblAcDescription, 2, 3);
            this.tlpOptions.Controls.Add(this.chkOnlyChanged, 1, 1);
            this.tlpOptions.Controls.Add(this.lblOnlyChanged, 2, 1);
            this.tlpOptions.Location = new System.Drawing.Point(223, 36);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 7;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Size = new System.Drawing.Size(367, 182);
            this.tlpOptions.TabIndex = 13;
            // 
            // lblWr
            // 
            this.lblWr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblWr.AutoSize = true;
            this.lblWr.BackColor = System.Drawing.Color.Transparent;
            this.lblWr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.lblWr.Location = new System.Drawing.Point(1, 158);
            this.lblWr.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblWr.Name = "lblWr";
            this.lblWr.Size = new System.Drawing.Size(26, 14);
            this.lblWr.TabIndex = 22;
            this.lblWr.Text = "WR";
            this.lblWr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCN
            // 
            this.lblCN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCN.AutoSize = true;
            this.lblCN.BackColor = System.Drawing.Color.Transparent;
            this.lblCN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.lblCN.Location = new System.Drawing.Point(3, 128);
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
            this.lblAC.Location = new System.Drawing.Point(3, 98);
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
            this.lblAI.Location = new System.Drawing.Point(5, 68);
            this.lblAI.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblAI.Name = "lblAI";
            this.lblAI.Size = new System.Drawing.Size(19, 14);
            this.lblAI.TabIndex = 19;
            this.lblAI.Text = "AI";
            this.lblAI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbnWr
            // 
            this.rbnWr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnWr.AutoSize = true;
            this.rbnWr.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnWr.Location = new System.Drawing.Point(35, 156);
            this.rbnWr.Name = "rbnWr";
            this.rbnWr.Size = new System.Drawing.Size(140, 18);
            this.rbnWr.TabIndex = 17;
            this.rbnWr.Text = "Save to NV-MEMORY";
            this.rbnWr.UseVisualStyleBackColor = true;
            // 
            // lblWrDescription
            // 
            this.lblWrDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWrDescription.AutoSize = true;
            this.lblWrDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblWrDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.lblWrDescription.Location = new System.Drawing.Point(199, 158);
            this.lblWrDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblWrDescription.Name = "lblWrDescription";
            this.lblWrDescription.Size = new System.Drawing.Size(140, 14);
            this.lblWrDescription.TabIndex = 17;
            this.lblWrDescription.Text = "(manual module reboot)";
            // 
            // rbnCn
            // 
            this.rbnCn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnCn.AutoSize = true;
            this.rbnCn.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnCn.Location = new System.Drawing.Point(35, 126);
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
            this.lblCnDescription.Location = new System.Drawing.Point(199, 128);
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
            this.rbnAc.Location = new System.Drawing.Point(35, 96);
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
            this.rbnAi.Location = new System.Drawing.Point(35, 66);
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
            this.lblAiDescription.Location = new System.Drawing.Point(199, 68);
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
            this.lblAcDescription.Location = new System.Drawing.Point(199, 98);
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
            this.chkOnlyChanged.Location = new System.Drawing.Point(35, 36);
            this.chkOnlyChanged.Name = "chkOnlyChanged";
            this.chkOnlyChanged.Size = new System.Drawing.Size(102, 18);
            this.chkOnlyChanged.TabIndex = 23;
            this.chkOnlyChanged.Text = "Changed Only";
            this.chkOnlyChanged.UseVisualStyleBackColor = true;
            // 
            // lblOnlyChanged
            // 
            this.lblOnlyChanged.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOnlyChanged.AutoSize = true;
            this.lblOnlyChanged.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlyChanged.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(194)))), ((int)(((byte)(214)))));
            this.lblOnlyChanged.Location = new System.Drawing.Point(199, 38);
            this.lblOnlyChanged.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblOnlyChanged.Name = "lblOnlyChanged";
            this.lblOnlyChanged.Size = new System.Drawing.Size(96, 14);
            this.lblOnlyChanged.TabIndex = 24;
            this.lblOnlyChanged.Text = "changed params";
            // 
            // FormWriteConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(606, 258);
            this.Controls.Add(this.tlpOptions);
            this.EnableBaudSelection = true;
            this.Name = "FormWriteConfig";
            this.Text = "FormWriteConfig";
            this.Controls.SetChildIndex(this.pnlLocal, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.lblFormTitle, 0);
            this.Controls.SetChildIndex(this.tlpOptions, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).EndInit();
            this.pnlLocal.ResumeLayout(false);
            this.pnlLocal.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tlpOptions;
        private Label lblWr;
        private Label lblCN;
        private Label lblAC;
        private Label lblAI;
        private RadioButton rbnWr;
        private Label lblWrDescription;
        private RadioButton rbnCn;
        private Label lblCnDescription;
        private RadioButton rbnAc;
        private RadioButton rbnAi;
        private Label lblOptionsTitle;
        private Label lblAiDescription;
        private Label lblAcDescription;
        private CheckBox chkOnlyChanged;
        private Label lblOnlyChanged;
    }
}

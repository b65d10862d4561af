namespace Sellezo.MbStudio
{
    partial class FormReset
    {
        #region Windows Form Designer generated code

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
            this.rbnExitCm = new System.Windows.Forms.RadioButton();
            this.lblP3Description = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPort)).BeginInit();
            this.pnlLocal.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPortName
            // 
            this.lblPortName.ForeColor = System.Drawing.Color.WhiteSmoke;
            // 
            // cboPort
            // 
            this.cboPort.Size = new System.Drawing.Size(95, 22);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(70)))), ((int)(((byte)(82)))));
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(90)))), ((int)(((byte)(102)))));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(70)))), ((int)(((byte)(82)))));
            this.btnCancel.Location = new System.Drawing.Point(24, 225);
            // 
            // btnOk
            // 
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(70)))), ((int)(((byte)(82)))));
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SlateGray;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(90)))), ((int)(((byte)(102)))));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(70)))), ((int)(((byte)(82)))));
            this.btnOk.Location = new System.Drawing.Point(119, 225);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.ForeColor = System.Drawing.Color.WhiteSmoke;
            // 
            // cboBaud
            // 
            this.cboBaud.Size = new System.Drawing.Size(95, 22);
            // 
            // lblLocalTitle
            // 
            this.lblLocalTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(120)))), ((int)(((byte)(132)))));
            // 
            // pnlLocal
            // 
            this.pnlLocal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(90)))), ((int)(((byte)(102)))));
            // 
            // chk9600
            // 
            this.chk9600.ForeColor = System.Drawing.Color.WhiteSmoke;
            // 
            // lblFormTitle
            // 
            this.lblFormTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(90)))), ((int)(((byte)(102)))));
            this.lblFormTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblFormTitle.Size = new System.Drawing.Size(622, 24);
            this.lblFormTitle.Text = "Reset / Restore Module Configuration";
            // 
            // chkUseCtsRts
            // 
            this.chkUseCtsRts.ForeColor = System.Drawing.Color.WhiteSmoke;
            // 
            // tlpOptions
            // 
            this.tlpOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(90)))), ((int)(((byte)(102)))));
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptions.Controls.Add(this.lblOptionsTitle, 0, 0);
            this.tlpOptions.Controls.Add(this.rbnDc, 1, 1);
            this.tlpOptions.Controls.Add(this.lblDc, 0, 1);
            this.tlpOptions.Controls.Add(this.lblDcDescription, 2, 1);
            this.tlpOptions.Controls.Add(this.rbnFr, 1, 2);
            this.tlpOptions.Controls.Add(this.lblFrDescription, 2, 2);
            this.tlpOptions.Controls.Add(this.lblReDescription, 2, 3);
            this.tlpOptions.Controls.Add(this.rbnRe, 1, 3);
            this.tlpOptions.Controls.Add(this.lblFr, 0, 2);
            this.tlpOptions.Controls.Add(this.lblRe, 0, 3);
            this.tlpOptions.Controls.Add(this.rbnExitCm, 1, 4);
            this.tlpOptions.Controls.Add(this.lblP3Description, 2, 4);
            this.tlpOptions.Location = new System.Drawing.Point(224, 36);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 6;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Size = new System.Drawing.Size(385, 155);
            this.tlpOptions.TabIndex = 13;
            // 
            // lblOptionsTitle
            // 
            this.lblOptionsTitle.AutoSize = true;
            this.lblOptionsTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(120)))), ((int)(((byte)(132)))));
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
            this.rbnDc.Location = new System.Drawing.Point(35, 36);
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
            this.lblDc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblDc.Location = new System.Drawing.Point(3, 38);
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
            this.lblDcDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblDcDescription.Location = new System.Drawing.Point(208, 38);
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
            this.rbnFr.Location = new System.Drawing.Point(35, 66);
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
            this.lblFrDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblFrDescription.Location = new System.Drawing.Point(208, 68);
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
            this.lblReDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblReDescription.Location = new System.Drawing.Point(208, 98);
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
            this.rbnRe.Location = new System.Drawing.Point(35, 96);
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
            this.lblFr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblFr.Location = new System.Drawing.Point(4, 68);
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
            this.lblRe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblRe.Location = new System.Drawing.Point(4, 98);
            this.lblRe.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblRe.Name = "lblRe";
            this.lblRe.Size = new System.Drawing.Size(21, 14);
            this.lblRe.TabIndex = 21;
            this.lblRe.Text = "RE";
            this.lblRe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbnExitCm
            // 
            this.rbnExitCm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbnExitCm.AutoSize = true;
            this.rbnExitCm.Enabled = false;
            this.rbnExitCm.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rbnExitCm.Location = new System.Drawing.Point(35, 126);
            this.rbnExitCm.Name = "rbnExitCm";
            this.rbnExitCm.Size = new System.Drawing.Size(154, 18);
            this.rbnExitCm.TabIndex = 23;
            this.rbnExitCm.Text = "Command Mode Switch";
            this.rbnExitCm.UseVisualStyleBackColor = true;
            // 
            // lblP3Description
            // 
            this.lblP3Description.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblP3Description.AutoSize = true;
            this.lblP3Description.BackColor = System.Drawing.Color.Transparent;
            this.lblP3Description.Enabled = false;
            this.lblP3Description.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(228)))));
            this.lblP3Description.Location = new System.Drawing.Point(208, 128);
            this.lblP3Description.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblP3Description.Name = "lblP3Description";
            this.lblP3Description.Size = new System.Drawing.Size(71, 14);
            this.lblP3Description.TabIndex = 22;
            this.lblP3Description.Text = "(send +++)";
            // 
            // FormReset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(130)))), ((int)(((byte)(148)))));
            this.ClientSize = new System.Drawing.Size(622, 258);
            this.Controls.Add(this.tlpOptions);
            this.EnableBaudSelection = true;
            this.Name = "FormReset";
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private System.Windows.Forms.RadioButton rbnRe;
        private System.Windows.Forms.Label lblReDescription;
        private System.Windows.Forms.RadioButton rbnFr;
        private System.Windows.Forms.Label lblFrDescription;
        private System.Windows.Forms.RadioButton rbnDc;
        private System.Windows.Forms.Label lblDcDescription;
        private System.Windows.Forms.Label lblRe;
        private System.Windows.Forms.Label lblFr;
        private System.Windows.Forms.Label lblDc;
        private System.Windows.Forms.Label lblP3Description;
        private System.Windows.Forms.RadioButton rbnExitCm;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label lblOptionsTitle;
    }
}

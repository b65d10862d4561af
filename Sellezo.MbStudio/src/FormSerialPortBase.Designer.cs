using System.Drawing;
using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    partial class FormSerialPortBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblFormTitle = new Label();
            lblPortName = new Label();
            cboPort = new ComboBox();
            btnCancel = new Button();
            btnOk = new Button();
            lblBaudRate = new Label();
            cboBaud = new ComboBox();
            lblLocalTitle = new Label();
            pnlLocal = new Panel();
            chkUseCtsRts = new CheckBox();
            chk9600 = new CheckBox();
            pbxPort = new PictureBox();
            toolTip1 = new ToolTip(components);
            pnlLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbxPort).BeginInit();
            SuspendLayout();
            // 
            // lblFormTitle
            // 
            lblFormTitle.BackColor = Color.FromArgb(105, 127, 67);
            lblFormTitle.Dock = DockStyle.Top;
            lblFormTitle.Location = new Point(0, 0);
            lblFormTitle.Name = "lblFormTitle";
            lblFormTitle.Padding = new Padding(0, 3, 0, 3);
            lblFormTitle.Size = new Size(220, 24);
            lblFormTitle.TabIndex = 6;
            lblFormTitle.Text = "Form Title";
            lblFormTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPortName
            // 
            lblPortName.AutoSize = true;
            lblPortName.ForeColor = Color.FromArgb(194, 214, 194);
            lblPortName.Location = new Point(6, 43);
            lblPortName.Name = "lblPortName";
            lblPortName.Size = new Size(59, 14);
            lblPortName.TabIndex = 10;
            lblPortName.Text = "COM Port";
            // 
            // cboPort
            // 
            cboPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPort.FormattingEnabled = true;
            cboPort.Location = new Point(6, 60);
            cboPort.Name = "cboPort";
            cboPort.Size = new Size(95, 22);
            cboPort.TabIndex = 7;
            // 
            // btnCancel
            // 
            btnCancel.AutoSize = true;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderColor = Color.FromArgb(194, 214, 194);
            btnCancel.FlatAppearance.MouseDownBackColor = Color.SlateGray;
            btnCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(105, 127, 67);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = Color.FromArgb(194, 214, 194);
            btnCancel.Location = new Point(24, 224);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(77, 26);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.AutoSize = true;
            btnOk.Cursor = Cursors.Hand;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.FlatAppearance.BorderColor = Color.FromArgb(194, 214, 194);
            btnOk.FlatAppearance.MouseDownBackColor = Color.SlateGray;
            btnOk.FlatAppearance.MouseOverBackColor = Color.FromArgb(105, 127, 67);
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.ForeColor = Color.FromArgb(194, 214, 194);
            btnOk.Location = new Point(119, 224);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(77, 26);
            btnOk.TabIndex = 8;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // lblBaudRate
            // 
            lblBaudRate.AutoSize = true;
            lblBaudRate.ForeColor = Color.FromArgb(194, 214, 194);
            lblBaudRate.Location = new Point(6, 136);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Size = new Size(91, 14);
            lblBaudRate.TabIndex = 13;
            lblBaudRate.Text = "Initial BaudRate";
            // 
            // cboBaud
            // 
            cboBaud.FormattingEnabled = true;
            cboBaud.Location = new Point(6, 154);
            cboBaud.Name = "cboBaud";
            cboBaud.Size = new Size(95, 22);
            cboBaud.TabIndex = 12;
            // 
            // lblLocalTitle
            // 
            lblLocalTitle.BackColor = Color.FromArgb(105, 127, 77);
            lblLocalTitle.Dock = DockStyle.Top;
            lblLocalTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblLocalTitle.ForeColor = Color.WhiteSmoke;
            lblLocalTitle.Location = new Point(3, 3);
            lblLocalTitle.Margin = new Padding(0);
            lblLocalTitle.Name = "lblLocalTitle";
            lblLocalTitle.Padding = new Padding(3, 0, 0, 0);
            lblLocalTitle.Size = new Size(194, 27);
            lblLocalTitle.TabIndex = 15;
            lblLocalTitle.Text = "Local Node";
            lblLocalTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlLocal
            // 
            pnlLocal.BackColor = Color.FromArgb(75, 97, 37);
            pnlLocal.Controls.Add(chkUseCtsRts);
            pnlLocal.Controls.Add(chk9600);
            pnlLocal.Controls.Add(cboBaud);
            pnlLocal.Controls.Add(lblPortName);
            pnlLocal.Controls.Add(lblLocalTitle);
            pnlLocal.Controls.Add(pbxPort);
            pnlLocal.Controls.Add(cboPort);
            pnlLocal.Controls.Add(lblBaudRate);
            pnlLocal.Location = new Point(10, 36);
            pnlLocal.MinimumSize = new Size(200, 100);
            pnlLocal.Name = "pnlLocal";
            pnlLocal.Padding = new Padding(3);
            pnlLocal.Size = new Size(200, 182);
            pnlLocal.TabIndex = 15;
            // 
            // chkUseCtsRts
            // 
            chkUseCtsRts.AutoSize = true;
            chkUseCtsRts.BackColor = Color.Transparent;
            chkUseCtsRts.ForeColor = Color.FromArgb(194, 214, 194);
            chkUseCtsRts.Location = new Point(6, 88);
            chkUseCtsRts.Name = "chkUseCtsRts";
            chkUseCtsRts.Size = new Size(75, 18);
            chkUseCtsRts.TabIndex = 17;
            chkUseCtsRts.Text = "CTS/RTS";
            chkUseCtsRts.UseVisualStyleBackColor = false;
            // 
            // chk9600
            // 
            chk9600.AutoSize = true;
            chk9600.BackColor = Color.Transparent;
            chk9600.ForeColor = Color.FromArgb(194, 214, 194);
            chk9600.Location = new Point(6, 112);
            chk9600.Name = "chk9600";
            chk9600.Size = new Size(138, 18);
            chk9600.TabIndex = 16;
            chk9600.Text = "HW Command Mode";
            toolTip1.SetToolTip(chk9600, "Don't change the baudrate and the operating mode");
            chk9600.UseVisualStyleBackColor = false;
            // 
            // pbxPort
            // 
            pbxPort.BackColor = Color.Transparent;
            pbxPort.Image = Properties.Resources.port_green_64x64;
            pbxPort.InitialImage = null;
            pbxPort.Location = new Point(122, 40);
            pbxPort.Name = "pbxPort";
            pbxPort.Size = new Size(64, 64);
            pbxPort.SizeMode = PictureBoxSizeMode.CenterImage;
            pbxPort.TabIndex = 11;
            pbxPort.TabStop = false;
            // 
            // FormSerialPortBase
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImageLayout = ImageLayout.None;
            CancelButton = btnCancel;
            CausesValidation = false;
            ClientSize = new Size(220, 258);
            ControlBox = false;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(pnlLocal);
            Controls.Add(lblFormTitle);
            Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(220, 200);
            Name = "FormSerialPortBase";
            ShowIcon = false;
            StartPosition = FormStartPosition.Manual;
            Text = "FormSerialPortBase";
            pnlLocal.ResumeLayout(false);
            pnlLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbxPort).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion




        protected System.Windows.Forms.PictureBox pbxPort;
        protected System.Windows.Forms.Label lblPortName;
        protected System.Windows.Forms.ComboBox cboPort;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Label lblBaudRate;
        protected System.Windows.Forms.ComboBox cboBaud;
        protected System.Windows.Forms.Label lblLocalTitle;
        protected System.Windows.Forms.Panel pnlLocal;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.CheckBox chk9600;
        public System.Windows.Forms.Label lblFormTitle;
        protected System.Windows.Forms.CheckBox chkUseCtsRts;
    }
}

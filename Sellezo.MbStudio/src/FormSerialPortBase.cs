/*
 * A borderless dialog for picking a local serial port, an initial baud rate and CTS/RTS flow
 * control, with a checkbox that locks the baud choice. The constructor fills the baud list from
 * the UART library's rate table and the port list from the ports the system reports. It then wires
 * handlers that enable Ok only while a port is selected. Callers use InitialLocation before
 * showing the form so OnLoad can place it beside a control, and the title label acts as a drag
 * handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Uart;

namespace Sellezo.MbStudio
{
    public partial class FormSerialPortBase : Form
    {
        //Allow to drag the form
        private const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Reporting a click as on the caption makes Windows move the borderless form itself.
        /// </summary>
        private const int HT_CAPTION = 0x2;
        private const string LOCAL_TITLE = "Local Node";

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        private void FormTitleControl(Control lbl)
        {
            lbl.MouseDown += DragForm_MouseDown;
        }

        /// <summary>
        /// SendMessage runs the system move loop, so the following Y check sees where the form was
        /// dropped and maximizes it at the screen's top edge.
        /// </summary>
        private void DragForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                if (Location.Y == 0)
                {
                    WindowState = FormWindowState.Maximized;
                }
            }
        }
        public FormSerialPortBase()
        {
            InitializeComponent();

            lblLocalTitle.Text = LOCAL_TITLE;
            FormTitleControl(lblFormTitle);
            FillBaudCombo();
            FillPortCombo();
            btnCancel.Click += BtnCancel_Click;
            cboPort.SelectedIndexChanged += CboPort_SelectedIndexChanged;
            chk9600.CheckedChanged += Chk9600_CheckedChanged;
        }

        /// <summary>
        /// Stays at (0,0) unless InitialLocation was called before the form loads.
        /// </summary>
        Point _initialLocation;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (StartPosition == FormStartPosition.Manual)
            {
                this.Location = _initialLocation;
            }
        }

        /// <summary>
        /// Setting false also shrinks the layout through HideBaudRate; setting true again only
        /// shows the controls and does not restore the height.
        /// </summary>
        public bool EnableBaudSelection
        {
            get { return cboBaud.Visible; }
            set
            {
                cboBaud.Visible = value;
                lblBaudRate.Visible = value;
                if (!value)
                {
                    HideBaudRate();
                }
                CenterButtons();
            }
        }
        public bool Limit9600
        {
            get { return chk9600.Checked; }
            set { chk9600.Checked = value; }
        }
        /// <summary>
        /// Falls back to UartBase.DEFAULT_BAUD_RATE with no selection; the setter throws for any
        /// rate not already in the list, compared by boxed int value.
        /// </summary>
        public int BaudRate
        {
            get
            {
                int r = UartBase.DEFAULT_BAUD_RATE;
                if (cboBaud.SelectedIndex > -1)
                {
                    r = (int)cboBaud.SelectedItem;
                }
                return r;
            }
            set
            {
                if (cboBaud.Items.Contains(value))
                {
                    cboBaud.SelectedItem = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException(nameof(BaudRate));
                }
            }
        }
        /// <summary>
        /// Returns null with no selection; the setter ignores null, empty or unlisted names, so a
        /// saved port that is no longer present leaves the selection as it was.
        /// </summary>
        public string PortName
        {
            get
            {
                string r = null;
                if (cboPort.SelectedIndex > -1)
                {
                    r = (string)cboPort.SelectedItem;
                }
                return r;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (cboPort.Items.Contains(value))
                    {
                        cboPort.SelectedItem = value;
                    }
                }
            }
        }
        public bool UseCtsRts
        {
            get { return chkUseCtsRts.Checked; }
            set { chkUseCtsRts.Checked = value; }
        }

        /// <summary>
        /// Offsets from the parent's screen location: parent at (100,50), near at Left 10, Width
        /// 80, Top 20, Height 24 gives (190, 106).
        /// </summary>
        internal void InitialLocation(Form parent, Control near)
        {
            _initialLocation = new Point(
                parent.Location.X + near.Left + near.Width,
                parent.Location.Y + near.Top + (int)(near.Height * 1.5)
            );
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CboPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = cboPort.SelectedIndex > -1;
        }

        /// <summary>
        /// Checking disables the baud combo, swaps the port image and marks the title as limited;
        /// unchecking restores all three.
        /// </summary>
        private void Chk9600_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk.Checked)
            {
                pbxPort.Image = Properties.Resources.port_hand_64x64;
            }
            else
            {
                pbxPort.Image = Properties.Resources.port_green_64x64;
            }
            cboBaud.Enabled = !chk.Checked;
            lblLocalTitle.Text = chk.Checked ? "Local Node (9600 Limited)" : LOCAL_TITLE;
        }

        private void FillBaudCombo()
        {
            cboBaud.Items.Clear();
            cboBaud.Items.AddRange(UartBase.UART_BAUD_RATES.Cast<object>().ToArray());
            cboBaud.SelectedIndex = 0;
        }
        /// <summary>
        /// Nothing is selected after AddRange, so the last line leaves Ok disabled until a port is
        /// picked; a Win32Exception shows "Error" in the title and disables port selection.
        /// </summary>
        private void FillPortCombo()
        {
            try
            {
                cboPort.Items.Clear();
                var ports = SerialPort.GetPortNames();
                bool hasPorts = ports.Length > 0;
                btnOk.Enabled = hasPorts;
                cboPort.Enabled = hasPorts;
                if(hasPorts)
                {
                    cboPort.Items.AddRange(ports);
                }
                btnOk.Enabled = cboPort.SelectedIndex > -1;
            }
            catch(Win32Exception)
            {
                lblFormTitle.Text = "Error";
                btnOk.Enabled = false;
                cboPort.Enabled = false;
            }
        }

        /// <summary>
        /// Cuts the panel off at the top of the baud label and shrinks the form by the same amount;
        /// a panel height of 182 with the label at 136 removes 46 pixels.
        /// </summary>
        protected virtual void HideBaudRate()
        {//Adjust size
            int deltaHeight = pnlLocal.Height - lblBaudRate.Top;
            pnlLocal.Height -= deltaHeight;
            this.Height -= deltaHeight;
        }

        /// <summary>
        /// Centres both buttons vertically in the gap between the panel's bottom and the form's
        /// bottom.
        /// </summary>
        protected void CenterButtons()
        {
            int panelBottom = pnlLocal.Top + pnlLocal.Height;
            int y = panelBottom + (this.Height - panelBottom - btnOk.Height) / 2;
            btnCancel.Top = y;
            btnOk.Top = y;
        }
    }
}

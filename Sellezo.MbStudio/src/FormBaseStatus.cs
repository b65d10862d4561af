/*
 * Keeps a one-line status label at the bottom of the form, which derived forms drive with two
 * calls. RefreshStatus resets the label to "Ready" in the normal text color. RefreshStatusError
 * then puts a failure message in red, and the Win32Exception overload builds that message from the
 * exception. Every update goes through ShowStatus, which moves the call onto the UI thread when
 * needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    /// <summary>
    /// Base form with a status line at the bottom: RefreshStatus clears it before an action, the
    /// RefreshStatusError overloads show why the action failed.
    /// </summary>
    public class FormBaseStatus : Form
    {
        private const string STATUS_READY = "Ready";

        private IContainer components = null;
        private StatusStrip ssStatus;
        private ToolStripStatusLabel tsslStatus;

        public FormBaseStatus()
        {
            InitializeComponent();
            // Setting the status here means the label never starts out blank, before any action
            // has run.
            RefreshStatus();
        }

        protected void RefreshStatus()
        {
            ShowStatus(STATUS_READY, SystemColors.ControlText);
        }

        protected void RefreshStatusError(string message)
        {
            ShowStatus(message, Color.Firebrick);
        }

        protected void RefreshStatusError(Win32Exception e)
        {
            // Example: Message "M" with NativeErrorCode 2 becomes "M (error 2)".
            RefreshStatusError(string.Format("{0} (error {1})", e.Message, e.NativeErrorCode));
        }

        private void ShowStatus(string text, Color color)
        {
            // Handlers also report from worker threads (inside Task.Run), so the update is moved to
            // the UI thread once the window exists.
            if (IsHandleCreated && InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once. The repeated call then runs on
                // the UI thread, where InvokeRequired is false, so it sets the label directly.
                // Before the handle exists, the label is written directly on the calling thread.
                BeginInvoke((Action)(() => ShowStatus(text, color)));
                return;
            }
            tsslStatus.ForeColor = color;
            tsslStatus.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // ssStatus
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            this.ssStatus.Location = new System.Drawing.Point(0, 447);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(882, 22);
            this.ssStatus.TabIndex = 0;
            // tsslStatus
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // FormBaseStatus
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 469);
            this.Controls.Add(this.ssStatus);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FormBaseStatus";
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

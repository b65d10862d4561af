/*
 * Adds pin hit-testing and a pin assignment panel on top of the pinout drawing from
 * Label36Control. Mouse events go to a HotMachine, which tracks hover and selection. The result of
 * each left-button release raises PinSelected or SelectionUndone and fills or clears the panel.
 * Hot areas are rebuilt from the pinout config whenever the config changes or the resizer
 * recomputes. Picking a mode in the combo runs a conflict check, and _conflict keeps that result
 * until Accept keeps it or Cancel undoes it.
 */
using Sellezo.SerialStarSdk.Config;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config.Pinout;

namespace Sellezo.SerialStarSdk.WinForms
{
    public class Label36HotControl : Label36Control
    {
        /// <summary>
        /// Maps pin number to its hit-test path. It stays null until PerformHotAreas first runs
        /// with a config. The paths are owned here and disposed when rebuilt and in Dispose.
        /// </summary>
        private ReadOnlyDictionary<int, GraphicsPath> _hotAreas;

        /// <summary>
        /// Holds hover and selection; its SelectedPin and HoverPin are used directly as keys into
        /// _pinoutConfig.Pins.
        /// </summary>
        private HotMachine _hm = new HotMachine();

        /// <summary>
        /// Set by a combo change and read by BtnCancel_Click, which calls Undo on it; Accept,
        /// Cancel and PinSelectedNone reset it to null.
        /// </summary>
        private PinoutConfig.Conflict _conflict;

        private IContainer components;

        private TableLayoutPanel tlpPas;

        private Label lblPasNumber;

        private Label lblPas;

        private Label lblPasMnemonic;

        private ComboBoxKnobbly cboPinAssignment;

        private Label lblPasStatus;

        private Button btnAcceptConflict;

        private Button btnCancelConflict;

        private Label lblWarningTitle;

        public event EventHandler<PinSelectedEventArgs> PinSelected;

        public event EventHandler<EventArgs> SelectionUndone;

        public Label36HotControl()
            : base()
        {
            // Handlers are hooked only after InitializeComponent, because the controls do not
            // exist before it; the panel stays hidden until a pin is selected.
            this.InitializeComponent();
            this.cboPinAssignment.SelectedIndexChanged += this.Cbo_SelectedIndexChanged;
            this.btnAcceptConflict.Click += this.BtnAccept_Click;
            this.btnCancelConflict.Click += this.BtnCancel_Click;
            this.tlpPas.Visible = false;
        }

        public override void ModuleConfigChanged(IModuleConfig moduleConfig)
        {
            // Selection and panel are cleared before the base applies the new config, so no pin
            // number left from the old config is used as a key into the new Pins.
            this._hm.Clear();
            this.ClearAssignment();
            base.ModuleConfigChanged(moduleConfig);
            if (this._pinoutConfig != null)
            {
                PerformHotAreas();
            }
        }

        private void EnableAssignment(IPin selectedPin)
        {
            // Offers every assignment whose access flags lack GPIO; the third argument is whether
            // the selected pin number lies within that assignment's PinNumberRange.
            var items = PinAssignmentTelvaNix868.Items
                .Where(x => !x.Value.Pacs.HasFlag(PinAccessibilities.GPIO))
                .Select(item => new KnobblyItem((int)item.Key, item.Value.Label, item.Value.PinNumberRange.WithinRange(selectedPin.PinNumber)))
                .ToArray();

            // The handler is detached while the data source and current mode are loaded, so
            // filling the list is not taken as a user choice that would run the conflict check.
            this.cboPinAssignment.SelectedIndexChanged -= this.Cbo_SelectedIndexChanged;
            this.cboPinAssignment.DataSource = new BindingSource(items, null);
            this.cboPinAssignment.DisplayMember = "Value";
            this.cboPinAssignment.ValueMember = "Key";
            this.cboPinAssignment.SelectedValue = (int)selectedPin.PinMode;
            this.cboPinAssignment.SelectedIndexChanged += this.Cbo_SelectedIndexChanged;
            // Assumes the pin is a PinConfigurable; the number is shown in brackets, so pin 7
            // gives "[7]".
            this.RefreshAssignment(true, (selectedPin as PinConfigurable).At.Mnemonic, $"[{selectedPin.PinNumber}]", "Pinout Assignment");
            this.tlpPas.Visible = true;
        }

        private void PinSelectedNone()
        {
            this._conflict = null;
            this.ClearAssignment();
        }

        private void Cbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBoxKnobbly cbo && cbo.SelectedIndex > -1)
            {
                var pinMode = (PinMode)cbo.SelectedValue;
                this._conflict = this._pinoutConfig.CheckConflict(this._pinoutConfig.Pins[this._hm.SelectedPin], pinMode);
                if (this._conflict.Victim != null)
                {
                    // The victim's label is read before Permit is called, so the message uses the
                    // label as it stood before Permit.
                    var label = this._conflict.Victim.Assignment.Label;
                    this._conflict.Permit();
                    var message = $"Line #{this._conflict.Victim.PinNumber} disabled by \r'{label}' is reassigned \rto Line #{this._hm.SelectedPin}";
                    // Shows Accept and Cancel and disables the combo, so only one choice is
                    // pending at a time.
                    this.RefreshConflictStatus(message, true);
                }
                else
                {
                    // With no victim the chosen mode is written to the pin at once and the panel
                    // closes.
                    this._pinoutConfig.Pins[this._hm.SelectedPin].PinMode = (PinMode)cbo.SelectedValue;
                    this.HideSelection();
                }
            }
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            this._conflict = null;
            this.RefreshConflictStatus(string.Empty, false);
            this.HideSelection();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Only reachable while the buttons are visible, which RefreshConflictStatus allows
            // only after a conflict was stored.
            this._conflict.Undo();
            this._conflict = null;
            this.RefreshConflictStatus(string.Empty, false);
            this.HideSelection();
        }

        private void ClearAssignment()
        {
            if (this.cboPinAssignment != null)
            {
                // Unhooked as in EnableAssignment: under Mono a bound combo set to -1 moves to
                // item 0, which would run the handler with no pin selected.
                this.cboPinAssignment.SelectedIndexChanged -= this.Cbo_SelectedIndexChanged;
                // Index -1 leaves the combo showing no item.
                this.cboPinAssignment.SelectedIndex = -1;
                this.cboPinAssignment.SelectedIndexChanged += this.Cbo_SelectedIndexChanged;
                this.RefreshAssignment(false, string.Empty, string.Empty, "No pin selected");
                this.RefreshConflictStatus(string.Empty, false);
            }
        }

        private void RefreshAssignment(bool visible, string mnemonic, string pinNumber, string title = "Pinout Assignment")
        {
            this.tlpPas.Visible = visible;
            this.lblPas.Text = title;
            this.lblPasNumber.Text = pinNumber;
            this.lblPasMnemonic.Text = mnemonic;
        }

        private void RefreshConflictStatus(string status, bool enabled)
        {
            // An empty status hides the warning title along with it; enabled shows both buttons
            // and locks the combo.
            this.lblPasStatus.Visible = !string.IsNullOrEmpty(status);
            this.lblWarningTitle.Visible = this.lblPasStatus.Visible;
            this.lblPasStatus.Text = status;
            this.btnAcceptConflict.Visible = enabled;
            this.btnCancelConflict.Visible = enabled;
            this.cboPinAssignment.Enabled = !enabled;
        }

        public void HideSelection()
        {
            this._hm.HideSelection();
            this.tlpPas.Visible = false;
            // Refresh repaints at once instead of waiting for an Invalidate.
            this.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The selection is painted first and the hover on top, but the hover is skipped on the
            // selected pin so its selected colors stay. A hovered pin whose shadow is dirty gets
            // DirtyOver colors.
            if (this._hm.HasSelection)
            {
                var pin = this._pinoutConfig.Pins[this._hm.SelectedPin];
                var colors = ColorSkin.Dark.Selected;
                this.Draw(e.Graphics, pin, colors);
            }
            if (this._hm.HasHover && this._hm.HoverPin != this._hm.SelectedPin)
            {
                var pin = this._pinoutConfig.Pins[this._hm.HoverPin];
                var colors = (pin as PinConfigurable).At.Shadow.Dirty ? ColorSkin.Dark.DirtyOver : ColorSkin.Dark.MouseOver;
                this.Draw(e.Graphics, pin, colors);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                this._hm.MouseDown();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                // Results other than Selected and Undone need no action here.
                switch (this._hm.MouseUp())
                {
                    case HotMachine.Result.Selected:
                        var pin = this._pinoutConfig.Pins[this._hm.SelectedPin];
                        // Listeners get the pin before the panel is filled with it.
                        this.PinSelected?.Invoke(this, new PinSelectedEventArgs(pin));
                        this.EnableAssignment(pin);
                        this.Invalidate();
                        break;
                    case HotMachine.Result.Undone:
                        this.SelectionUndone?.Invoke(this, EventArgs.Empty);
                        this.PinSelectedNone();
                        this.Invalidate();
                        break;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Gets -1 when the pointer is over no hot area. MouseMove reports whether hover
            // changed, so the control repaints only then.
            var pinNumber = this.GetHotPinNumber(e.Location);
            if (this._hm.MouseMove(pinNumber))
            {
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this._hm.MouseLeave())
            {
                this.Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // tlpPas is null until InitializeComponent runs, so a resize raised earlier is
            // skipped.
            if (this.tlpPas != null)
            {
                RectangleF insideArea = this._resizer.GetInsideArea();
                var area = Rectangle.Round(insideArea);
                // Centers the panel in the inside area with integer division. For an area at X 10
                // with width 400 and the panel width 179, x is 10 + 221 / 2 = 120.
                int x = area.X + (area.Width - this.tlpPas.Width) / 2;
                int y = area.Y + (area.Height - this.tlpPas.Height) / 2;
                this.tlpPas.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// The first path containing the point wins, in dictionary enumeration order.
        /// </summary>
        private int GetHotPinNumber(Point point)
        {
            var pinNumber = -1;
            foreach (var hotArea in this._hotAreas)
            {
                if (hotArea.Value.IsVisible(point))
                {
                    pinNumber = hotArea.Key;
                    break;
                }
            }
            return pinNumber;
        }

        /// <summary>
        /// Only pins flagged true get an entry. Each path joins the pin's number and label
        /// rectangles, so a point in either one counts as a hit.
        /// </summary>
        private Dictionary<int, GraphicsPath> GetPointsOfInterest(Dictionary<int, bool> pinStates)
        {
            var result = new Dictionary<int, GraphicsPath>();
            foreach (var item in pinStates)
            {
                if (item.Value)
                {
                    var pointsOfInterest = new RectangleF[]
                    {
                        this._resizer.GetNumberRect(item.Key),
                        this._resizer.GetLabelRect(item.Key),
                    };
                    var path = new GraphicsPath();
                    path.AddRectangles(pointsOfInterest);
                    result.Add(item.Key, path);
                }
            }
            return result;
        }

        protected override void PerformResizer()
        {
            // The resizer's rectangles may have changed, so the paths built from them are rebuilt.
            base.PerformResizer();
            this.PerformHotAreas();
        }

        private void PerformHotAreas()
        {
            if (this._pinoutConfig == null)
            {
                return;
            }
            // The old paths are disposed before the dictionary is replaced, since nothing else
            // holds them.
            if (this._hotAreas != null)
            {
                foreach (var item in this._hotAreas)
                {
                    item.Value.Dispose();
                }
            }
            // A pin is hot when its current assignment lacks the GPIO flag; ToDictionary throws if
            // two pins share a PinNumber.
            var pinStates = this._pinoutConfig.Pins.Values
                .Select(x => new { x.PinNumber, Available = !x.Assignment.Pacs.HasFlag(PinAccessibilities.GPIO) })
                .ToDictionary(d => d.PinNumber, d => d.Available);
            this._hotAreas = new ReadOnlyDictionary<int, GraphicsPath>(this.GetPointsOfInterest(pinStates));
        }

        protected override void Dispose(bool disposing)
        {
            // The paths are freed and the field is nulled so a second Dispose does not free them
            // again.
            if (disposing && this._hotAreas != null)
            {
                foreach (var item in this._hotAreas)
                {
                    item.Value.Dispose();
                }
                this._hotAreas = null;
            }
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is a 3-column, 6-row grid: title, combo, mnemonic and number, warning title, a
        /// status row filling the leftover height, and a button row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpPas = new TableLayoutPanel();
            this.btnCancelConflict = new Button();
            this.lblPasNumber = new Label();
            this.lblPas = new Label();
            this.lblPasMnemonic = new Label();
            this.cboPinAssignment = new ComboBoxKnobbly();
            this.lblPasStatus = new Label();
            this.btnAcceptConflict = new Button();
            this.lblWarningTitle = new Label();
            this.tlpPas.SuspendLayout();
            base.SuspendLayout();
            this.tlpPas.BackColor = Color.FromArgb(120, 46, 46, 50);
            this.tlpPas.ColumnCount = 3;
            this.tlpPas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.67039f));
            this.tlpPas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40.78212f));
            this.tlpPas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38.54749f));
            this.tlpPas.Controls.Add(this.lblWarningTitle, 0, 3);
            this.tlpPas.Controls.Add(this.btnCancelConflict, 2, 5);
            this.tlpPas.Controls.Add(this.lblPasNumber, 2, 2);
            this.tlpPas.Controls.Add(this.lblPas, 0, 0);
            this.tlpPas.Controls.Add(this.lblPasMnemonic, 0, 2);
            this.tlpPas.Controls.Add(this.cboPinAssignment, 0, 1);
            this.tlpPas.Controls.Add(this.lblPasStatus, 0, 4);
            this.tlpPas.Controls.Add(this.btnAcceptConflict, 1, 5);
            this.tlpPas.Location = new Point(180, 34);
            this.tlpPas.Name = "tlpPas";
            this.tlpPas.RowCount = 6;
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpPas.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.tlpPas.Size = new Size(179, 225);
            this.tlpPas.TabIndex = 27;
            this.btnCancelConflict.AutoSize = true;
            this.btnCancelConflict.Cursor = Cursors.Hand;
            this.btnCancelConflict.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnCancelConflict.FlatAppearance.BorderSize = 0;
            this.btnCancelConflict.FlatAppearance.MouseDownBackColor = Color.SlateGray;
            this.btnCancelConflict.FlatAppearance.MouseOverBackColor = Color.Gray;
            this.btnCancelConflict.FlatStyle = FlatStyle.Flat;
            this.btnCancelConflict.Location = new Point(111, 196);
            this.btnCancelConflict.Name = "btnCancelConflict";
            this.btnCancelConflict.Size = new Size(52, 24);
            this.btnCancelConflict.TabIndex = 32;
            this.btnCancelConflict.Text = "Cancel";
            this.btnCancelConflict.UseVisualStyleBackColor = true;
            this.lblPasNumber.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.lblPasNumber.AutoSize = true;
            this.lblPasNumber.Location = new Point(145, 56);
            this.lblPasNumber.Name = "lblPasNumber";
            this.lblPasNumber.Size = new Size(31, 14);
            this.lblPasNumber.TabIndex = 31;
            this.lblPasNumber.Text = "[36]";
            this.lblPasNumber.TextAlign = ContentAlignment.MiddleRight;
            this.lblPas.BackColor = Color.FromArgb(36, 36, 40);
            this.tlpPas.SetColumnSpan(this.lblPas, 3);
            this.lblPas.Dock = DockStyle.Fill;
            this.lblPas.ForeColor = Color.WhiteSmoke;
            this.lblPas.Location = new Point(0, 0);
            this.lblPas.Margin = new Padding(0);
            this.lblPas.Name = "lblPas";
            this.lblPas.Padding = new Padding(3);
            this.lblPas.Size = new Size(179, 28);
            this.lblPas.TabIndex = 6;
            this.lblPas.Text = "Pinout Assignment";
            this.lblPas.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPasMnemonic.AutoSize = true;
            this.lblPasMnemonic.Location = new Point(3, 56);
            this.lblPasMnemonic.Name = "lblPasMnemonic";
            this.lblPasMnemonic.Size = new Size(23, 14);
            this.lblPasMnemonic.TabIndex = 30;
            this.lblPasMnemonic.Text = "AT";
            this.lblPasMnemonic.TextAlign = ContentAlignment.MiddleRight;
            this.tlpPas.SetColumnSpan(this.cboPinAssignment, 3);
            this.cboPinAssignment.DisplayMember = "Value";
            this.cboPinAssignment.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboPinAssignment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPinAssignment.DropDownWidth = 180;
            this.cboPinAssignment.FormattingEnabled = true;
            this.cboPinAssignment.Location = new Point(3, 31);
            this.cboPinAssignment.Name = "cboPinAssignment";
            this.cboPinAssignment.Size = new Size(173, 23);
            this.cboPinAssignment.TabIndex = 5;
            this.cboPinAssignment.ValueMember = "Key";
            this.lblPasStatus.AutoSize = true;
            this.lblPasStatus.BackColor = Color.FromArgb(180, 46, 46, 50);
            this.tlpPas.SetColumnSpan(this.lblPasStatus, 3);
            this.lblPasStatus.Dock = DockStyle.Fill;
            this.lblPasStatus.Location = new Point(3, 112);
            this.lblPasStatus.Name = "lblPasStatus";
            this.lblPasStatus.Size = new Size(173, 81);
            this.lblPasStatus.TabIndex = 32;
            this.lblPasStatus.Text = "label1";
            this.lblPasStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAcceptConflict.AutoSize = true;
            this.btnAcceptConflict.Cursor = Cursors.Hand;
            this.btnAcceptConflict.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnAcceptConflict.FlatAppearance.BorderSize = 0;
            this.btnAcceptConflict.FlatAppearance.MouseDownBackColor = Color.SlateGray;
            this.btnAcceptConflict.FlatAppearance.MouseOverBackColor = Color.Gray;
            this.btnAcceptConflict.FlatStyle = FlatStyle.Flat;
            this.btnAcceptConflict.Location = new Point(39, 196);
            this.btnAcceptConflict.Name = "btnAcceptConflict";
            this.btnAcceptConflict.Size = new Size(56, 24);
            this.btnAcceptConflict.TabIndex = 31;
            this.btnAcceptConflict.Text = "Accept";
            this.btnAcceptConflict.UseVisualStyleBackColor = true;
            this.lblWarningTitle.BackColor = Color.FromArgb(66, 36, 40);
            this.tlpPas.SetColumnSpan(this.lblWarningTitle, 3);
            this.lblWarningTitle.Dock = DockStyle.Fill;
            this.lblWarningTitle.ForeColor = Color.WhiteSmoke;
            this.lblWarningTitle.Location = new Point(0, 84);
            this.lblWarningTitle.Margin = new Padding(0);
            this.lblWarningTitle.Name = "lblWarningTitle";
            this.lblWarningTitle.Padding = new Padding(3);
            this.lblWarningTitle.Size = new Size(179, 28);
            this.lblWarningTitle.TabIndex = 28;
            this.lblWarningTitle.Text = "Warning";
            this.lblWarningTitle.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tlpPas);
            base.Name = "Label36HotControl";
            this.tlpPas.ResumeLayout(false);
            this.tlpPas.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}

/*
 * Checks the WinForms presenters and the pin diagram against a ModuleConfig, with the controls
 * sitting on a form that is shown in the constructor and disposed after each test. A presenter
 * gets its config through ModuleConfigChanged, either directly or from a ConfigPresenter. The
 * tests then change item values to see the controls follow, or change the controls to see values
 * written back into the items and marked dirty. The pin diagram's geometry and inner controls are
 * private, so helpers reach them by member name through reflection, and drawn results are read
 * pixel by pixel from a bitmap of the control. HotControl exposes the protected mouse handlers so
 * a test can click a pin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.Config.Pinout;
using Sellezo.SerialStarSdk.WinForms;
using Xunit;

namespace Sellezo.Tests.WinForms
{
    /// <summary>
    /// Presenters and pin diagram of Sellezo.SerialStarSdk.WinForms on a shown form (run under
    /// xvfb-run). One collection, so the controls are never touched from two threads.
    /// </summary>
    [Collection("WinForms")]
    public class WinFormsTests : IDisposable
    {
        /// <summary>
        /// Reaches the private instance members of the pin controls through reflection.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The label fore colour a presenter sets once its parameter has been edited.
        /// </summary>
        private static readonly Color Dirty = Color.FromArgb(160, 255, 190);

        private readonly Form _form = new Form { Size = new Size(800, 600) };
        /// <summary>
        /// The config that single-presenter tests bind to and then mutate, to watch the controls
        /// follow.
        /// </summary>
        private readonly IModuleConfig _config = ModuleConfig.Default_TelvaNix868_30;

        /// <summary>
        /// The form is shown, not just created, so its controls get handles and can draw.
        /// </summary>
        public WinFormsTests() => _form.Show();

        public void Dispose() => _form.Dispose();

        /// <summary>
        /// Puts a control on the shown form before a presenter binds to it.
        /// </summary>
        private T Host<T>(T control) where T : Control
        {
            _form.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// A default 868_30 config with MY replaced, so the value a ConfigPresenter source brings
        /// tells the sources apart.
        /// </summary>
        private static IModuleConfig Config(int my)
        {
            var config = ModuleConfig.Default_TelvaNix868_30;
            config.Items["MY"].ParamValue = my;
            return config;
        }

        [Fact]
        public void ConfigPresenter_HandsEveryConfigChangeToItsPresenters()
        {
            var nud = Host(new NumericUpDownEx());
            var presenter = new ConfigPresenter(new IModulePresenter[] { new AtppNumericUpDown("MY", Host(new Label()), nud, true) });

            // Default on Build30 shows MY as 1 with the box enabled. Each later source shows its
            // own MY, and Empty disables the box.
            presenter.Default(FwBoardId.TelvaNix868_30, FwVersionId.Build30);
            Assert.Equal((1m, true), (nud.Value, nud.Enabled));
            presenter.Xml("module.xml", Config(0x10));
            Assert.Equal(0x10, nud.Value);
            presenter.Local("/dev/ttyUSB0", 9600, Config(0x20));
            Assert.Equal(0x20, nud.Value);
            presenter.Remote("/dev/ttyUSB0", 9600, 0x0A, Config(0x30));
            Assert.Equal(0x30, nud.Value);
            presenter.Empty();
            Assert.False(nud.Enabled);
        }

        [Fact]
        public void AtppNumericUpDown_ShowsItsParameterInHex()
        {
            var nud = Host(new NumericUpDownEx());
            new AtppNumericUpDown("MY", Host(new Label()), nud, true).ModuleConfigChanged(_config);
            // MY is shown in hex, so 1 reads "1" and 0xAB reads "AB", while Value stays the
            // number.
            Assert.Equal("1", nud.Text);

            // Changing the item after binding updates the control without another
            // ModuleConfigChanged call.
            _config.Items["MY"].ParamValue = 0xAB;
            Assert.Equal(("AB", (decimal)0xAB), (nud.Text, nud.Value));
        }

        [Fact]
        public void AtppComboBox_SelectsTheItemOfItsParameter()
        {
            var cbo = Host(new ComboBox());
            // Each AP value from 0 to 6 is paired with a text; SelectedValue is the key.
            var items = Enumerable.Range(0, 7).Select(i => new KeyValuePair<int, string>(i, "mode " + i)).ToList();
            new AtppComboBox("AP", Host(new Label()), cbo, items).ModuleConfigChanged(_config);
            Assert.Equal(0, cbo.SelectedValue);

            _config.Items["AP"].ParamValue = 3;
            Assert.Equal((3, "mode 3"), (cbo.SelectedValue, cbo.Text));
        }

        [Fact]
        public void AtppCheckBoxBits_ChecksTheSetBits()
        {
            // Boxes exist for bits 0, 1, 2, 4 and 5 only.
            var boxes = new[] { 0, 1, 2, 4, 5 }.ToDictionary(b => b, b => Host(new CheckBox()));
            new AtppCheckBoxBits("DM", Host(new Label()), boxes).ModuleConfigChanged(_config);

            // 0b100101 is 37 = 1 + 4 + 32, which sets bits 0, 2 and 5. Those boxes check, while 1
            // and 4 stay clear.
            _config.Items["DM"].ParamValue = 0b100101;
            Assert.Equal(new[] { 0, 2, 5 }, boxes.Where(x => x.Value.Checked).Select(x => x.Key));
        }

        [Fact]
        public void Atpp_ID_SplitsIdIntoNetworkAndSystemParts()
        {
            NumericUpDownEx net = Host(new NumericUpDownEx()), sys = Host(new NumericUpDownEx());
            new Atpp_ID(Host(new Label()), net, sys).ModuleConfigChanged(_config);
            // The default ID shows as 1 in both boxes.
            Assert.Equal(("1", "1"), (net.Text, sys.Text));

            // 0xAB1234 splits into 0xAB above the low 16 bits and 0x1234 within them. Editing the
            // network box to 0xCD below rebuilds the ID as 0xCD1234.
            _config.Items["ID"].ParamValue = 0xAB1234;
            Assert.Equal(((decimal)0xAB, (decimal)0x1234), (net.Value, sys.Value));

            net.Value = 0xCD;
            Assert.Equal(0xCD1234, _config.Items["ID"].ParamValue);
        }

        [Fact]
        public void Atpp_CF_CH_AChannelShowsItsFrequencyAndCfDirectlyShowsCf()
        {
            var nud = Host(new NumericUpDownEx());
            var cbo = Host(new ComboBox());
            _config.Items["CF"].ParamValue = 868500000;
            // With a channel selected, the frequency box shows that channel's frequency and is
            // disabled. Only channel 0 shows CF itself and lets it be edited.
            new Atpp_CF_CH(Host(new Label()), nud, Host(new Label()), cbo).ModuleConfigChanged(_config);
            Assert.Equal((1, 868749756m, false), (cbo.SelectedIndex, nud.Value, nud.Enabled));

            // Picking channel 3 writes CH 3 and leaves CF at 868500000, while the box moves to
            // 868949707.
            cbo.SelectedIndex = 3;
            Assert.Equal((3, 868500000), (_config.Items["CH"].ParamValue, _config.Items["CF"].ParamValue));
            Assert.Equal((868949707m, false), (nud.Value, nud.Enabled));

            cbo.SelectedIndex = 0;
            Assert.Equal((0, 868500000m, true), (_config.Items["CH"].ParamValue, nud.Value, nud.Enabled));
        }

        [Fact]
        public void Atpp_PL_ListsTheBoardsPowerTable()
        {
            var cbo = Host(new ComboBox());
            // The combo holds one item per entry of the board's PL table, keyed by tbi, and
            // selects the item of the current PL.
            new Atpp_PL(Host(new Label()), cbo).ModuleConfigChanged(_config);

            var keys = cbo.Items.Cast<KeyValuePair<int, string>>().Select(x => x.Key);
            Assert.Equal(_config.PlDescriptor.Table.Select(x => (int)x.tbi), keys);
            Assert.Equal(_config.Items["PL"].ParamValue, cbo.SelectedValue);
        }

        [Fact]
        public void Atpp_Pwm_EnablesAPwmOnlyWhileAPinIsAssignedToIt()
        {
            // Four PWM boxes, each with its own label.
            var nuds = Enumerable.Range(0, 4).Select(i => Host(new NumericUpDownEx())).ToArray();
            new Atpp_Pwm(nuds.Select(x => Host(new Label())).ToArray(), nuds).ModuleConfigChanged(_config);
            Assert.DoesNotContain(nuds, x => x.Enabled);

            // Assigning Pwm2 to pin L0 enables only the second box; setting L0 back to Disabled
            // turns it off again.
            _config.Items["L0"].ParamValue = (int)PinMode.Pwm2;
            Assert.Equal(new[] { false, true, false, false }, nuds.Select(x => x.Enabled));

            _config.Items["L0"].ParamValue = (int)PinMode.Disabled;
            Assert.DoesNotContain(nuds, x => x.Enabled);
        }

        [Fact]
        public void AnEditIsWrittenBackAndMarkedDirty_AClearedConfigDisablesTheControls()
        {
            Label lblMy = Host(new Label()), lblAp = Host(new Label()), lblDm = Host(new Label());
            var nud = Host(new NumericUpDownEx());
            var cbo = Host(new ComboBox());
            var bit = Host(new CheckBox());
            var items = Enumerable.Range(0, 7).Select(i => new KeyValuePair<int, string>(i, "mode " + i)).ToList();
            var presenter = new ConfigPresenter(new IModulePresenter[]
            {
                new AtppNumericUpDown("MY", lblMy, nud, true),
                new AtppComboBox("AP", lblAp, cbo, items),
                new AtppCheckBoxBits("DM", lblDm, new Dictionary<int, CheckBox> { { 4, bit } }),
            });
            presenter.Default(FwBoardId.TelvaNix868_30, FwVersionId.Build30);
            var at = presenter.ModuleConfig.Items;

            // Each edit goes through the control: MY becomes 0x20, AP becomes 2, and checking bit
            // 4 sets DM to 0x10, which is 16.
            nud.Value = 0x20;
            cbo.SelectedIndex = 2;
            bit.Checked = true;
            Assert.Equal((0x20, 2, 0x10), (at["MY"].ParamValue, at["AP"].ParamValue, at["DM"].ParamValue));
            // Every edited parameter's Shadow goes dirty, and its label takes the Dirty colour.
            Assert.True(at["MY"].Shadow.Dirty && at["AP"].Shadow.Dirty && at["DM"].Shadow.Dirty);
            Assert.Equal(new[] { Dirty, Dirty, Dirty }, new[] { lblMy.ForeColor, lblAp.ForeColor, lblDm.ForeColor });

            // Empty disables the controls and their labels and clears the check box.
            presenter.Empty();
            Assert.DoesNotContain(new Control[] { nud, cbo, bit, lblMy, lblAp, lblDm }, x => x.Enabled);
            Assert.False(bit.Checked);
        }

        [Fact]
        public void AParameterThatAnOlderFirmwareLacksDisablesItsPresenter()
        {
            NumericUpDownEx pt = Host(new NumericUpDownEx()), my = Host(new NumericUpDownEx());
            var presenter = new ConfigPresenter(new IModulePresenter[]
            {
                new AtppNumericUpDown("PT", Host(new Label()), pt, true),
                new AtppNumericUpDown("MY", Host(new Label()), my, true),
            });
            // The same presenters receive a second default config, now for unknown firmware. PT is
            // absent there, so only its box is disabled, while MY stays enabled.
            presenter.Default(FwBoardId.TelvaNix868_30, FwVersionId.Build30);
            presenter.Default(FwBoardId.TelvaNix868_30, FwVersionId.Unknown);
            Assert.Equal((false, true), (pt.Enabled, my.Enabled));
        }

        // ---- pin diagram ----

        private static RectangleF Rect(Label36Control control, string name, int pin)
        {
            // Gets the control's private _resizer and calls one of its methods by name with the
            // pin number. The rectangle is used in the control's own coordinates by Fill, HasText
            // and ClickPin.
            var resizer = typeof(Label36Control).GetField("_resizer", Any).GetValue(control);
            return (RectangleF)resizer.GetType().GetMethod(name, Any).Invoke(resizer, new object[] { pin });
        }

        /// <summary>
        /// Reads a private field of Label36HotControl, such as one of its inner controls.
        /// </summary>
        private static T Field<T>(Label36HotControl control, string name) => (T)typeof(Label36HotControl).GetField(name, Any).GetValue(control);

        private static Bitmap Draw(Control control)
        {
            // The whole control is rendered at its own size, so pin rectangles index the bitmap
            // directly.
            var bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
            return bmp;
        }

        /// <summary>The fill of the pin number box: one pixel inside its corner.</summary>
        private static Color Fill(Bitmap bmp, Label36Control control, int pin)
        {
            // Rounding first makes the pixel read land on whole coordinates.
            var r = Rectangle.Round(Rect(control, "GetNumberRect", pin));
            return bmp.GetPixel(r.X + 1, r.Y + 1);
        }

        /// <summary>Whether the rectangle holds a pixel near the text colour (glyphs are antialiased).</summary>
        private static bool HasText(Bitmap bmp, RectangleF rect, Color text)
        {
            var r = Rectangle.Round(rect);
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    var p = bmp.GetPixel(x, y);
                    // A sum of channel differences under 24 counts as text. For example, a pixel
                    // (150, 140, 150) against (144, 144, 144) gives 6 + 4 + 6 = 16.
                    if (Math.Abs(p.R - text.R) + Math.Abs(p.G - text.G) + Math.Abs(p.B - text.B) < 24) return true;
                }
            return false;
        }

        /// <summary>
        /// Subclassed only to reach the protected mouse handlers.
        /// </summary>
        private class HotControl : Label36HotControl
        {
            internal void ClickPin(int pin)
            {
                var r = Rect(this, "GetNumberRect", pin);
                // Aims at the centre of the pin number box, rounded to a whole pixel.
                var p = Point.Round(new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
                // Move, press and release are sent in the order a real pointer sends them.
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        [Theory]
        [InlineData(typeof(Label36Control))]
        [InlineData(typeof(Label36HotControl))]
        public void Label36_DrawsThePinsOfTheConfig(Type type)
        {
            // Fill colours for a pin that can take functions and for one that cannot.
            Color normal = Color.FromArgb(38, 42, 42), unavailable = Color.FromArgb(42, 44, 44);
            var control = Host((Label36Control)Activator.CreateInstance(type));
            // Before any config is bound, pin 2 draws as unavailable.
            using (var bmp = Draw(control))
                Assert.Equal(unavailable, Fill(bmp, control, 2));

            control.ModuleConfigChanged(_config);
            _config.Items["L1"].ParamValue = (int)PinMode.DigitalInput;
            using (var bmp = Draw(control))
            {
                // Once bound, pin 1 stays unavailable, pin 2 fills normal, and its label text is
                // drawn in grey.
                Assert.Equal((unavailable, normal), (Fill(bmp, control, 1), Fill(bmp, control, 2)));
                Assert.True(HasText(bmp, Rect(control, "GetLabelRect", 2), Color.FromArgb(144, 144, 144)));
                // Pin 3 (L1) was edited, so its number is drawn in the dirty colour.
                Assert.True(HasText(bmp, Rect(control, "GetNumberRect", 3), Color.FromArgb(140, 235, 170)));
            }
        }

        [Fact]
        public void Label36Hot_ClickingAPinSelectsItAndOffersItsFunctions()
        {
            var control = Host(new HotControl());
            control.ModuleConfigChanged(_config);
            var selected = new List<int>();
            control.PinSelected += (s, e) => selected.Add(e.Pin.PinNumber);

            control.ClickPin(1); // VDD is fixed: no selection.
            control.ClickPin(3);
            // Only the click on pin 3 raised PinSelected.
            Assert.Equal(new[] { 3 }, selected);

            // The inner combo lists the functions on offer for the selected pin, keyed by PinMode;
            // pin 3 currently holds UartRx.
            var cbo = Field<ComboBoxKnobbly>(control, "cboPinAssignment");
            var items = cbo.Items.Cast<KnobblyItem>().ToDictionary(x => (PinMode)x.Key);
            Assert.Equal((int)PinMode.UartRx, cbo.SelectedValue);
            Assert.True(cbo.Visible);
            Assert.DoesNotContain(PinMode.Vdd, items.Keys);
            // Out-of-range functions stay listed but carry InRange false, as ADC does here; Vdd is
            // not offered at all.
            Assert.Equal((true, false), (items[PinMode.DigitalInput].InRange, items[PinMode.ADC].InRange));
            // The selected pin's number box is drawn in a highlight fill.
            using (var bmp = Draw(control))
                Assert.Equal(Color.FromArgb(240, 220, 180), Fill(bmp, control, 3));

            // A function out of the pin's range is not taken: the pin keeps its own.
            cbo.SelectedValue = (int)PinMode.ADC;
            Assert.Equal(((int)PinMode.UartRx, PinMode.UartRx), (cbo.SelectedValue, _config.PinoutConfig.Pins[3].PinMode));

            // A second click on the selected pin undoes the selection.
            var undone = 0;
            control.SelectionUndone += (s, e) => undone++;
            control.ClickPin(3);
            // SelectionUndone fires once, and the combo is hidden.
            Assert.Equal((1, false), (undone, cbo.Visible));
        }

        [Fact]
        public void Label36Hot_AFunctionNoOtherPinHoldsIsAssignedAtOnce()
        {
            var control = Host(new HotControl());
            control.ModuleConfigChanged(_config);
            control.ClickPin(3);

            // No other pin holds DigitalOutputHight, so pin 3 takes it at once, its L1 item goes
            // dirty, and the conflict panel tlpPas stays hidden.
            Field<ComboBoxKnobbly>(control, "cboPinAssignment").SelectedValue = (int)PinMode.DigitalOutputHight;
            Assert.Equal(PinMode.DigitalOutputHight, _config.PinoutConfig.Pins[3].PinMode);
            Assert.True(_config.Items["L1"].Shadow.Dirty);
            Assert.False(Field<TableLayoutPanel>(control, "tlpPas").Visible);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Label36Hot_APickedHeldFunctionReportsTheConflict_AcceptKeepsCancelUndoes(bool accept)
        {
            var control = Host(new HotControl());
            control.ModuleConfigChanged(_config);
            var pins = _config.PinoutConfig.Pins;
            control.ClickPin(3);

            // UartTx belongs to pin 2, so picking it for pin 3 moves it provisionally: pin 2 drops
            // to Disabled, pin 3 holds UartTx, and the status names Line #2.
            Field<ComboBoxKnobbly>(control, "cboPinAssignment").SelectedValue = (int)PinMode.UartTx;
            Assert.Contains("Line #2", Field<Label>(control, "lblPasStatus").Text);
            Assert.Equal((PinMode.Disabled, PinMode.UartTx), (pins[2].PinMode, pins[3].PinMode));

            // Accept keeps that move, while Cancel restores pin 2 to UartTx and pin 3 to UartRx;
            // either way the conflict panel closes.
            Field<Button>(control, accept ? "btnAcceptConflict" : "btnCancelConflict").PerformClick();
            var expected = accept ? (PinMode.Disabled, PinMode.UartTx) : (PinMode.UartTx, PinMode.UartRx);
            Assert.Equal(expected, (pins[2].PinMode, pins[3].PinMode));
            Assert.False(Field<TableLayoutPanel>(control, "tlpPas").Visible);
        }
    }
}

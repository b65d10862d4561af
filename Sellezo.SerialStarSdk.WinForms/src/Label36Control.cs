/*
 * Paints a 36-pin diagram as a WinForms user control. Each pin gets a numbered box and, if it has
 * a usable label, a label box, placed by a Label36Resizer that is rebuilt from the font and client
 * size on each resize. ModuleConfigChanged swaps in a module's pinout and disables the control
 * when there is none. OnPaintBackground does all the painting, picking each pin's colours from the
 * Dark skin: Unavailable for absent pins, DirtyNormal for pins with a dirty shadow, Normal
 * otherwise.
 */
namespace Sellezo.SerialStarSdk.WinForms
{
  using Sellezo.SerialStarSdk;
  using Sellezo.SerialStarSdk.Config;
  using Sellezo.SerialStarSdk.Config.Pinout;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>Draw Pinout diagram for legacy microprocessor chip on Star board.</summary>
  public class Label36Control : UserControl, IModulePresenter
  {
    private const int PIN_COUNT = 36;
    protected IPinoutConfig _pinoutConfig;
    internal Label36Resizer _resizer;
    private IContainer components = null;

    public Label36Control()
    {
      InitializeComponent();
      DoubleBuffered = true;
      // Starts with no pinout, so the control is disabled and shows only grey pin numbers until a
      // config arrives.
      ModuleConfigChanged(null);
      // Builds the layout here if no resize has already built one, so painting always has a
      // resizer.
      if(_resizer == null) PerformResizer();
    }

    public virtual void ModuleConfigChanged(IModuleConfig moduleConfig)
    {
      _pinoutConfig = moduleConfig?.PinoutConfig;
      // A null config or a config without a pinout both disable the control.
      Enabled = _pinoutConfig != null;
      Refresh();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      Color borderDesignColor = Color.FromArgb(102, 224, 124);
      Color borderRuntimeColor = Color.FromArgb(54, 54, 54);
      using (Pen pen = new Pen(DesignTimeExtension.InDesignMode(this,null) ? borderDesignColor : borderRuntimeColor))
      {
        // Width and height are reduced by one because DrawRectangle paints one pixel past the
        // given size, which would clip the right and bottom edges.
        Rectangle border = new Rectangle(ClientRectangle.Location, new Size(ClientRectangle.Width - 1, ClientRectangle.Height - 1));
        e.Graphics.DrawRectangle(pen, border);
      }

      // With no pinout, numbers 1 to 36 are drawn in Unavailable colours and no labels are drawn.
      if (_pinoutConfig == null)
      {
        for (int pinNumber = 1; pinNumber <= PIN_COUNT; pinNumber++)
        {
          DrawPinNumber(e.Graphics, pinNumber, ColorSkin.Dark.Unavailable.PinNumber);
        }
        return;
      }

      foreach (IPin pin in _pinoutConfig.Pins.Values)
      {
        Status status = ColorSkin.Dark.Normal;
        // HasFlag matches any Pacs value containing Absent. Pins that are not absent are read as
        // PinConfigurable to check whether their shadow is dirty.
        if (pin.Assignment.Pacs.HasFlag(PinAccessibilities.Absent))
        {
          status = ColorSkin.Dark.Unavailable;
        }
        else if ((pin as PinConfigurable).At.Shadow.Dirty)
        {
          status = ColorSkin.Dark.DirtyNormal;
        }
        Draw(e.Graphics, pin, status);
      }
    }

    protected void DrawBgndImage(Graphics g)
    {
      Bitmap img = Label36HotResources.star_chip;
      Rectangle area = System.Drawing.Rectangle.Round(_resizer.GetInsideArea());
      // Centres the image in the inside area: an area at x 20 with width 100 and an image 60 wide
      // gives x = 20 + (100 - 60) / 2 = 40.
      int x = area.X + (area.Width - img.Width) / 2;
      int y = area.Y + (area.Height - img.Height) / 2;
      g.DrawImage(img, x, y);
    }

      protected void Draw(Graphics g, IPin pin, Status colors)
    {
      DrawPinNumber(g, pin.PinNumber, colors.PinNumber);
      // The number is always drawn. The label is skipped when it is empty or when Pacs equals
      // Unavailable or Absent exactly, so a combined flag value still shows its label.
      if (
        !string.IsNullOrEmpty(pin.Assignment.Label) && 
        pin.Assignment.Pacs != PinAccessibilities.Unavailable && 
        pin.Assignment.Pacs != PinAccessibilities.Absent
        )
      {
        DrawLabel(g, pin, colors.Label);
      }
    }

    protected void DrawPinNumber(Graphics g, int pinNumber, Element colors)
    {
      // The number is centred horizontally at the top of its rectangle, and NoClip lets text run
      // past the rectangle.
      using var f = new StringFormat(StringFormatFlags.NoClip)
      {
        LineAlignment = StringAlignment.Near,
        Alignment = StringAlignment.Center
      };
      RectangleF r = _resizer.GetNumberRect(pinNumber);
      PointF p = _resizer.GetNumberLocation(f.Alignment, r);
      using (Brush fb = new SolidBrush(colors.Fill))
      using (Brush tb = new SolidBrush(colors.Text))
      {
        g.FillRectangle(fb, System.Drawing.Rectangle.Round(r));
        g.DrawString(pinNumber.ToString(), Font, tb, p, f);
      }
    }

    protected void DrawLabel(Graphics g, IPin pin, Element colors)
    {
      // Left-side pins align their label to the far edge of the label rectangle, all others to the
      // near edge.
      using var f = new StringFormat(StringFormatFlags.NoClip)
      {
        LineAlignment = StringAlignment.Near,
        Alignment = pin.IsLeftSide ? StringAlignment.Far : StringAlignment.Near
      };
      RectangleF r = _resizer.GetLabelRect(pin.PinNumber);
      using (Brush fb = new SolidBrush(colors.Fill))
      using (Brush tb = new SolidBrush(colors.Text))
      {
        g.FillRectangle(fb, System.Drawing.Rectangle.Round(r));
        g.DrawString(pin.Assignment.Label, Font, tb, r, f);
      }
    }

    protected override void OnResize(System.EventArgs e)
    {
      base.OnResize(e);
      PerformResizer();
    }

    protected virtual void PerformResizer()
    {
      // The Graphics is disposed as soon as the resizer constructor returns.
      using (Graphics g = CreateGraphics())
        _resizer = new Label36Resizer(g, Font, ClientRectangle.Size);
    }

    protected struct TextOnly
    {
      internal Color Text { get; set; }
    }

    /// <summary>
    /// Fill, frame and text colours for one drawn box.
    /// </summary>
    protected struct Element
    {
      internal Color Fill { get; set; }
      internal Color Frame { get; set; }
      internal Color Text { get; set; }
    }

    /// <summary>
    /// Colours for one pin in one state: its label, the pin itself and its number box.
    /// </summary>
    protected struct Status
    {
      internal Element Label { get; set; }
      internal Element Pin { get; set; }
      internal Element PinNumber { get; set; }
    }

    /// <summary>
    /// One colour set for each pin state. This control's own painting uses only Normal, DirtyNormal
    /// and Unavailable.
    /// </summary>
    protected struct Skin
    {
      internal Element ClientArea { get; set; }
      internal Status DirtyNormal { get; set; }
      internal Status DirtyOver { get; set; }
      internal Status MouseOver { get; set; }
      internal Status Normal { get; set; }
      internal Status Selected { get; set; }
      internal Status Unavailable { get; set; }
    }

    protected static class ColorSkin
    {
      /// <summary>
      /// Dark is built once here. Every state uses the same background for label fill and keeps pin
      /// colours and frames transparent.
      /// </summary>
      static ColorSkin()
      {
        Color trans = Color.FromKnownColor(KnownColor.Transparent);
        Color back = Color.FromArgb(54, 54, 54);
        Color fore = Color.FromKnownColor(KnownColor.WhiteSmoke);
        Dark = new Skin
        {
          ClientArea = new Element { Fill = back, Frame = trans, Text = fore },
          DirtyNormal = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(140, 235, 170) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(38, 42, 42), Frame = trans, Text = Color.FromArgb(140, 235, 170) }
          },
          DirtyOver = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(190, 255, 220) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(88, 82, 62), Frame = trans, Text = Color.FromArgb(190, 255, 220) }
          },
          MouseOver = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(190, 190, 180) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(88, 82, 62), Frame = trans, Text = Color.FromArgb(240, 240, 240) }
          },
          Normal = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(144, 144, 144) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(38, 42, 42), Frame = trans, Text = Color.FromArgb(144, 144, 144) }
          },
          Selected = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(240, 220, 180) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(240, 220, 180), Frame = trans, Text = back }
          },
          Unavailable = new Status
          {
            Label = new Element { Fill = back, Frame = trans, Text = Color.FromArgb(32, 32, 34) },
            Pin = new Element { Fill = trans, Frame = trans, Text = trans },
            PinNumber = new Element { Fill = Color.FromArgb(42,44,44), Frame = trans, Text = Color.FromArgb(64, 64, 64) }
          }
        };
      }
      internal static Skin Dark { get; private set; }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Disposes designer-created components only on an explicit Dispose, not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// AutoScaleMode.Font scales the control with its font. The back colour matches the skin
    /// background and the runtime border colour.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // Label36Control
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.Name = "Label36Control";
      this.Size = new System.Drawing.Size(540, 400);
      this.ResumeLayout(false);

    }

    #endregion
  }
}

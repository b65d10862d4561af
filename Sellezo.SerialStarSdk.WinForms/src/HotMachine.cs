namespace Sellezo.SerialStarSdk.WinForms
{
  /// <summary>
  /// Tracks three pin numbers: D is the pin under the mouse at button down, H the hovered pin and S
  /// the selected pin. NO_ONE marks an empty slot, so a pin number only counts if it is above -1.
  /// </summary>
  internal class HotMachine
  {
    private const int NO_ONE = -1;
    private int D;
    private int H;
    private int S;

    public HotMachine()
    {
      Clear();
    }

    internal bool HasHover
    {
      get
      {
        return H > NO_ONE;
      }
    }

    internal bool HasSelection
    {
      get
      {
        return S > NO_ONE;
      }
    }

    internal int HoverPin
    {
      get
      {
        return H;
      }
    }

    internal int SelectedPin
    {
      get
      {
        return S;
      }
    }

    private bool ClickOther
    {
      get
      {
        // The press and release happened on the same pin, and that pin is not the one already
        // selected.
        return HasSelection && ClickSame && S != H;
      }
    }

    private bool ClickOut
    {
      get
      {
        return D == NO_ONE;
      }
    }

    private bool ClickSame
    {
      get
      {
        return D == H && HasHover;
      }
    }

    internal void Clear()
    {
      D = NO_ONE;
      H = NO_ONE;
      S = NO_ONE;
    }

    internal void HideSelection()
    {
      S = NO_ONE;
    }

    internal bool MouseLeave()
    {
      bool hadHover = HasHover;
      H = NO_ONE;
      return hadHover;
    }

    internal bool MouseMove(int pinNumber)
    {
      // Reports whether the hovered pin changed.
      bool change = H != pinNumber;
      H = pinNumber;
      return change;
    }

    internal void MouseDown()
    {
      D = H;
    }

    internal Result MouseUp()
    {
      Result result = Result.Nothing;
      // Clicking a pin selects it, and clicking the selected pin again clears the selection. A
      // release on another pin leaves the selection unchanged.
      if (ClickOther || ClickSame && !HasSelection)
      {
        S = D;
        result = Result.Selected;
      }
      else if (ClickSame && HasSelection)
      {
        S = NO_ONE;
        result = Result.Undone;
      }
      D = NO_ONE;
      return result;
    }

    internal enum Result
    {
      Nothing, Selected, Undone
    }
  }
}

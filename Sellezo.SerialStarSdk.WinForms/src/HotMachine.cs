/*
 * Turns mouse events over numbered pins into hover and selection state. MouseMove and MouseLeave
 * update the hovered pin and report whether anything changed. MouseDown remembers the hovered pin,
 * and MouseUp compares it with the pin hovered at release to select, deselect or do nothing.
 * MouseMove must run before MouseDown, because MouseDown copies only the current hover.
 */
namespace Sellezo.SerialStarSdk.WinForms
{
  /// <summary>
  /// Tracks three pin numbers: _downPin is the pin under the mouse at button down, _hoverPin the
  /// hovered pin and _selectedPin the selected pin. NO_ONE marks an empty slot, so a pin number only
  /// counts if it is above -1.
  /// </summary>
  internal class HotMachine
  {
    private const int NO_ONE = -1;
    private int _downPin;
    private int _hoverPin;
    private int _selectedPin;

    public HotMachine()
    {
      Clear();
    }

    internal bool HasHover
    {
      get
      {
        return _hoverPin > NO_ONE;
      }
    }

    internal bool HasSelection
    {
      get
      {
        return _selectedPin > NO_ONE;
      }
    }

    internal int HoverPin
    {
      get
      {
        return _hoverPin;
      }
    }

    internal int SelectedPin
    {
      get
      {
        return _selectedPin;
      }
    }

    private bool ClickOther
    {
      get
      {
        // True when press and release land on one pin and a different pin is already selected,
        // e.g. 5 selected, then down and up on 7.
        return HasSelection && ClickSame && _selectedPin != _hoverPin;
      }
    }

    private bool ClickOut
    {
      get
      {
        return _downPin == NO_ONE;
      }
    }

    private bool ClickSame
    {
      get
      {
        // HasHover rules out a press and release both outside any pin, where both values are -1
        // and would otherwise compare equal.
        return _downPin == _hoverPin && HasHover;
      }
    }

    internal void Clear()
    {
      _downPin = NO_ONE;
      _hoverPin = NO_ONE;
      _selectedPin = NO_ONE;
    }

    internal void HideSelection()
    {
      _selectedPin = NO_ONE;
    }

    internal bool MouseLeave()
    {
      bool hadHover = HasHover;
      _hoverPin = NO_ONE;
      return hadHover;
    }

    internal bool MouseMove(int pinNumber)
    {
      // True only when the hover moves to another pin, so callers can skip repainting while the
      // mouse stays on one pin.
      bool change = _hoverPin != pinNumber;
      _hoverPin = pinNumber;
      return change;
    }

    internal void MouseDown()
    {
      _downPin = _hoverPin;
    }

    internal Result MouseUp()
    {
      Result result = Result.Nothing;
      // Clicking a new pin selects it. Clicking the selected pin reaches the second branch and
      // clears it (5 selected, click 5 gives Undone). Releasing over a different pin than the one
      // pressed gives Nothing.
      if (ClickOther || ClickSame && !HasSelection)
      {
        _selectedPin = _downPin;
        result = Result.Selected;
      }
      else if (ClickSame && HasSelection)
      {
        _selectedPin = NO_ONE;
        result = Result.Undone;
      }
      // Consumes the press, so a later release without a new MouseDown cannot act on it.
      _downPin = NO_ONE;
      return result;
    }

    internal enum Result
    {
      Nothing, Selected, Undone
    }
  }
}

/*
 * Carries the pin chosen by a selection; the pin is set once in the constructor and is read-only
 * outside this class.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config.Pinout;

namespace Sellezo.SerialStarSdk.WinForms
{
    using Pin = IPin;
    
    public class PinSelectedEventArgs
    {
        public PinSelectedEventArgs( Pin pin )
        {
            Pin = pin;
        }

        public Pin Pin { get; private set; }
    }
} /// < namespace / >

using System.Windows.Forms;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// NumericUpDown whose text, once blanked by ResetText, can be shown again.
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        /// <summary>
        /// Writes the current value back into the box; setting the same Value does not do it.
        /// </summary>
        public void RestoreNudText()
        {
            UpdateEditText();
        }

    } /// < class NumericUpDownEx / >
} /// < namespace / >

/*
 * Shows an integer AT parameter as check boxes, one for each dictionary key, where the key is a
 * bit position. Parameter changes tick the boxes without writing back. A user click adds up the
 * checked bits and writes the total through the base presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT param (int bits) => Destination: CheckBox array presenter.
    /// </summary>
    public class AtppCheckBoxBits : AtParamPresenterBase<Dictionary<int, CheckBox>> {

        public AtppCheckBoxBits( string mnemonic, Label lbl, Dictionary<int, CheckBox> valueHolder )
            : base ( mnemonic, lbl, valueHolder )
        {
            foreach ( var bit in _valueHolder )
                bit.Value.CheckState = CheckState.Unchecked;
        }

        protected override void UpdateControlValue( bool enabled, int value )
        {
            foreach ( var bit in _valueHolder )
            {
                // The handler is detached while Checked is set from the parameter, so this change
                // is not written back as user input.
                bit.Value.CheckedChanged -= ValueHolder_ValueChanged;
                // For key 2 and value 6 (binary 110), 1 << 2 is 4 and 4 & 6 is 4, so the box is
                // checked. When the presenter is disabled, every box is cleared.
                bit.Value.Checked = enabled && (( 1 << bit.Key ) & value) > 0;
                bit.Value.CheckedChanged += ValueHolder_ValueChanged;
                bit.Value.Enabled = enabled;
            }
        }

        private void ValueHolder_ValueChanged( object sender, System.EventArgs e )
        {
            // The whole value is rebuilt from all boxes, so bits without a box are written as
            // zero. For example, keys 0 and 3 checked give 1 + 8 = 9.
            var value = 0;
            foreach ( var bit in _valueHolder )
                if ( bit.Value.CheckState == CheckState.Checked )
                    value += 1 << bit.Key;

            ControlValueChanged( value );
        }
    }
}

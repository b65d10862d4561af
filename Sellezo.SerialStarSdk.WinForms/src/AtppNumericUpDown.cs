/*
 * Binds an integer AT parameter to a numeric box, decimal or hexadecimal. The box's range is read
 * from a new parameter object for the same mnemonic. Parameter changes set the value with the
 * change handler detached, and only edits made in an enabled box are written back.
 */
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT param (int) => Destination: NumericUpDown presenter.
    /// </summary>
    public class AtppNumericUpDown : AtParamPresenterBase<NumericUpDownEx>
    {
        public AtppNumericUpDown( string mnemonic, Label lbl, NumericUpDownEx valueHolder, bool hexadecimal  )
            : base( mnemonic, lbl, valueHolder )
        {
            // This object is built only to read the value range for the mnemonic; it is not linked
            // to any module config.
            var param = new AtConfigParameter( mnemonic );

            valueHolder.Minimum = param.ValueRange.Min;
            valueHolder.Maximum = param.ValueRange.Max;
            valueHolder.Hexadecimal = hexadecimal;
            _valueHolder.ResetText();
        }

        protected override void UpdateControlValue( bool enabled, int value )
        {
            _valueHolder.ValueChanged -= ValueHolder_ValueChanged;
            if ( enabled )
            {
                _valueHolder.Value = value;
                // If the text is empty, for example after an earlier ResetText, RestoreNudText is
                // called so the value is shown again.
                if ( _valueHolder.Text.Length == 0 )
                    _valueHolder.RestoreNudText();
            }
            else
            {
                // With no parameter, the box shows blank text instead of a stale number.
                _valueHolder.ResetText();
            }
            _valueHolder.ValueChanged += ValueHolder_ValueChanged;
            _valueHolder.Enabled = enabled;
        }

        private void ValueHolder_ValueChanged( object sender, System.EventArgs e )
        {
            // A disabled box is set only from code, which must not change the parameter.
            if ( !_valueHolder.Enabled )
                return;
            ControlValueChanged( (int)(sender as NumericUpDownEx).Value );
        }

    } /// < class AtppNumericUpDown / >
} /// < namespace / >

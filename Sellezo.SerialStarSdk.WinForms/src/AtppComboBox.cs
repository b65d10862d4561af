/*
 * Binds an integer AT parameter to a drop-down list of items that pair an integer key with display
 * text. Both public constructors wrap their items in a BindingSource and pass it to one private
 * constructor that sets up the binding. Parameter changes select the item with the matching key,
 * and a user selection writes that key back.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT param (int) => Destination: ComboBox presenter.
    /// </summary>
    public class AtppComboBox : AtParamPresenterBase<ComboBox>
    {
        public AtppComboBox( string mnemonic, Label lbl, ComboBox valueHolder, List<KeyValuePair<int, string>> items )
            : this( mnemonic, lbl, valueHolder, new BindingSource( items, null ) )
        {
        }

        public AtppComboBox( string mnemonic, Label lbl, ComboBoxKnobbly valueHolder, IEnumerable<KnobblyItem> items )
            : this( mnemonic, lbl, valueHolder, new BindingSource( items, null ) )
        {
        }

        /// <summary>
        /// Items must expose Key and Value members, because the list shows Value and uses Key as
        /// the selected value. The list is read-only text and starts with nothing selected.
        /// </summary>
        private AtppComboBox( string mnemonic, Label lbl, ComboBox valueHolder, BindingSource bindingSource )
            : base( mnemonic, lbl, valueHolder )
        {
            _valueHolder.DropDownStyle = ComboBoxStyle.DropDownList;
            _valueHolder.DataSource = bindingSource;
            _valueHolder.DisplayMember = "Value";
            _valueHolder.ValueMember = "Key";
            _valueHolder.SelectedIndex = -1;
        }

        protected override void UpdateControlValue( bool enabled, int value )
        {
            // The selection handler is off while the control is set from the parameter, so this
            // change is not treated as user input.
            _valueHolder.SelectedIndexChanged -= Cbo_SelectedIndexChanged;
            if ( enabled )
                _valueHolder.SelectedValue = value;
            else
                _valueHolder.SelectedIndex = -1;
            _valueHolder.SelectedIndexChanged += Cbo_SelectedIndexChanged;
            _valueHolder.Enabled = enabled;
        }

        protected void Cbo_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // Index -1 means no selection, for example while the presenter is disabled, so nothing
            // is written. Otherwise SelectedValue is the item's Key, which the cast needs to be an
            // int.
            if ( ( ( ComboBox ) sender ).SelectedIndex > -1 )
            {
                ControlValueChanged( ( int ) ( ( ComboBox ) sender ).SelectedValue );
            }
        }

    } /// < class AtppComboBox / >
} /// < namespace / >

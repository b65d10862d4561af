/*
 * A drop-down for the PL parameter whose items come from the module config's descriptor table
 * instead of a fixed list. It starts empty and rebuilds its data source for each non-null config,
 * before the base presenter binds the parameter and selects its value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT+PL => Destination: PL ComboBox presenter.
    /// </summary>
    public class Atpp_PL : AtppComboBox
    {
        public Atpp_PL( Label lbl, ComboBox valueHolder )
            : base( "PL", lbl, valueHolder, new List<KeyValuePair<int, string>>() /* Dummy, Empty. */ )
        {
        }

        public override void ModuleConfigChanged( IModuleConfig moduleConfig )
        {
            if ( moduleConfig != null )
            {
                // Replacing DataSource changes the selection, so the handler is detached to keep
                // that from being written back.
                _valueHolder.SelectedIndexChanged -= Cbo_SelectedIndexChanged;
                // Each table entry becomes key tbi with text such as " 5 dBm [0x03]": dbm is
                // padded to two characters and tbi is written as two hex digits. ToDictionary
                // throws if a tbi repeats.
                var plDescriptorTable
                    = moduleConfig.PlDescriptor.Table
                    .Select( x => new { tbi = x.tbi, dbm = x.dbm } )
                    .ToDictionary( d => d.tbi, d => d.dbm.ToString().PadLeft(2) + " dBm [0x" + d.tbi.ToString( "X2" ) + "]" );

                _valueHolder.DataSource = new BindingSource( plDescriptorTable, null );
                _valueHolder.SelectedIndexChanged += Cbo_SelectedIndexChanged;
            }
            base.ModuleConfigChanged( moduleConfig );
        }

    } /// < class Atpp_PL / >
} /// < namespace / >

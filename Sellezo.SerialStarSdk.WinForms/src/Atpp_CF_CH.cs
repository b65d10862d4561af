/*
 * Couples two parameters: CF, shown in a numeric box, and CH, shown in a list with a direct-CF
 * entry and five channels. Each parameter has its own presenter. This class also listens to the
 * list, so the numeric box is editable only for the direct entry and otherwise shows a fixed
 * frequency for the selected channel. A new config goes to both presenters before the boxes are
 * refreshed.
 */
using System.Linq;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT+CF, AT+CH => Destination: CF NUD + CH COMBO presenter.
    /// </summary>
    public class Atpp_CF_CH : IModulePresenter
    {
        private AtppNumericUpDown       _cf;
        private AtppComboBox            _ch;

        private NumericUpDownEx         _nud;
        private ComboBox                _cbo;
        private Label                   _lblCf;
        private Label                   _lblCh;

        private IModuleConfig           _moduleConfig;

        /// <summary>
        /// Indexed by the list's selected index. Indexes 1 to 5 give the frequency shown for that
        /// channel; for example, index 2 shows 868849731. Index 0 is not read here.
        /// </summary>
        private int[] _cfValues = { 868750000, 868749756, 868849731, 868949707, 869049683, 869149658 };

        public Atpp_CF_CH( Label lblCf, NumericUpDownEx nud, Label lblCh, ComboBox cbo )
        {
            _lblCf = lblCf; _nud = nud;
            _lblCh = lblCh; _cbo = cbo;

            _cf = new AtppNumericUpDown( "CF", lblCf, nud, false );

            _ch = new AtppComboBox(
                        "CH"
                      , lblCh
                      , cbo
                      , new System.Collections.Generic.Dictionary<int, string>()
                        {
                            { 0, "CF directly" }
                            ,{ 1, "Channel 1" }
                            ,{ 2, "Channel 2" }
                            ,{ 3, "Channel 3" }
                            ,{ 4, "Channel 4" }
                            ,{ 5, "Channel 5" }
                        }.ToList()
                    );
            // This handler also runs when the combo presenter sets the selection from the
            // parameter, so the numeric box follows both parameter changes and user picks.
            _cbo.SelectedIndexChanged += CH_SelectedIndexChanged;
        }

        public void ModuleConfigChanged( IModuleConfig moduleConfig )
        {
            _moduleConfig = moduleConfig;
            _cf.ModuleConfigChanged( moduleConfig );
            _ch.ModuleConfigChanged( moduleConfig );
            // With a null config, the CH presenter clears the selection, and that selection change
            // already blanks and disables the numeric box.
            if ( moduleConfig != null )
                RefreshCfCh();
        }

        private void CH_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            RefreshCfCh();
        }

        /// <summary>
        /// CF is editable only for "CF directly", and the number box then shows CF. For a channel,
        /// it shows that channel's frequency and CF keeps its value.
        /// </summary>
        private void RefreshCfCh()
        {
            // The box is disabled before a channel frequency is written into it. The CF
            // presenter's change handler ignores a disabled box, so CF keeps its value.
            bool enabled = _cbo.SelectedIndex == 0;
            _lblCf.Enabled = enabled;
            _nud.Enabled = enabled;

            // Index -1 blanks the box. For index 0, the CF presenter is given the stored config
            // again, which reloads CF into the box and enables it after a channel frequency was
            // shown.
            if ( _cbo.SelectedIndex == -1 )
                _nud.ResetText();
            else if ( _cbo.SelectedIndex > 0 )
                _nud.Value = _cfValues[_cbo.SelectedIndex];
            else
                _cf.ModuleConfigChanged( _moduleConfig );
        }

    } /// < class Atpp_CF_CH / >
} /// < namespace / >

/*
 * Presents the parameters M1 onward, one numeric box each. A box is enabled only while some
 * assignable pin in the config is in the matching PWM mode. It listens to the config's
 * pinout-changed event, moves that subscription to each new config, and checks every box again
 * when the pinout changes.
 */
using System.Linq;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT+M1..4 => Destination: M1-M4 NUDs presenter.
    /// </summary>
    public class Atpp_Pwm : IModulePresenter
    {
        private readonly AtppNumericUpDown[]     _nudPwm;

        private IModuleConfig           _moduleConfig;

        public Atpp_Pwm( Label[] lbls, NumericUpDownEx[] nuds )
        {
            _nudPwm = new AtppNumericUpDown[nuds.Length];
            for ( int i = 0; i < nuds.Length; ++i )
            {
                nuds[i].Enabled = false;
                // Box i is bound to mnemonic M(i+1), so index 0 is M1. The lbls array must be at
                // least as long as nuds.
                _nudPwm[i] = new AtppNumericUpDown( "M" + ( i + 1 ).ToString(), lbls[i], nuds[i], false );
            }
        }

        public void ModuleConfigChanged( IModuleConfig moduleConfig )
        {
            // Unsubscribing from the old config's pinout first stops a replaced config from still
            // driving these boxes.
            if ( _moduleConfig != null )
                _moduleConfig.PinoutConfig.PinoutChanged -= PinoutConfig_PinoutChanged;
            _moduleConfig = moduleConfig;
            if ( _moduleConfig == null )
            {
                foreach ( var nud in _nudPwm )
                    nud.ModuleConfigChanged( null );
            }
            else
            {
                EnablePwms();
                _moduleConfig.PinoutConfig.PinoutChanged += PinoutConfig_PinoutChanged;
            }
        }

        private void PinoutConfig_PinoutChanged( object sender, System.EventArgs e )
        {
            EnablePwms();
        }

        private void EnablePwms()
        {
            for ( int i = 0; i < _nudPwm.Length; ++i )
            {
                // Box i matches pin mode Pwm1 + i; for example, index 2 needs a pin whose mode
                // value is Pwm1's value plus 2. Passing null detaches that box and disables it.
                if ( _moduleConfig.PinoutConfig.AssignablePins.Any( x => ( int ) x.PinMode == ( int ) PinMode.Pwm1 + i ) )
                    _nudPwm[i].ModuleConfigChanged( _moduleConfig );
                else
                    _nudPwm[i].ModuleConfigChanged( null );
            }
        }

    } /// < class Atpp_Pwm / >
} /// < namespace / >

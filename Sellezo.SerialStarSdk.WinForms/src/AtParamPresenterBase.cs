using System.Drawing;
using System.Windows.Forms;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Presenter base class. Source: AT command param, destination: gui-control value holder.
    /// </summary>
    public abstract class AtParamPresenterBase<T> : IModulePresenter
    {
        protected readonly Color    _dirtyColor;
        protected readonly Color    _normalColor;

        protected readonly string   _mnemonic;
        protected readonly Label    _lbl;
        protected readonly T        _valueHolder;

        private IAtConfigParameter  _at;

        protected abstract void UpdateControlValue( bool enabled, int value = -1 );

        public AtParamPresenterBase( string mnemonic, Label lbl, T valueHolder ) 
        {
            // The light green marks a value edited locally but not yet on the module.
            _dirtyColor = Color.FromArgb( 160, 255, 190 );
            _normalColor = lbl.ForeColor;
            _lbl = lbl;
            _mnemonic = mnemonic;
            _valueHolder = valueHolder;
        }

        public virtual void ModuleConfigChanged( IModuleConfig moduleConfig )
        {
            // The parameter of the previous config is let go first, so a config without the
            // mnemonic leaves the control disabled.
            if ( _at != null )
            {
                _at.ParamValueChanged -= At_ParamValueChanged;
                _at = null;
            }
            if ( moduleConfig != null )
            {
                if ( moduleConfig.Items.ContainsKey( _mnemonic ) )
                {
                    _at = moduleConfig.Items[_mnemonic];
                    _at.ParamValueChanged += At_ParamValueChanged;
                }
                else if ( moduleConfig.Firmware.FwVersion >= FwVersionId.Build30 )
                {
                    var exMessage = "ModuleConfig is not contains the key {0} for presenter item type {1}.";
                    throw new System.InvalidOperationException( string.Format( exMessage, _mnemonic, _valueHolder.GetType() ) );
                }
            }
            AtValueChanged();
        }

        private void At_ParamValueChanged( object sender, System.EventArgs e )
        {
            AtValueChanged();
        }

        /* NOTE:
         * This method is just gui-control updater.
         * NUD or CB _valueHolders ValueChanged event should't call this method.
         */
        private void AtValueChanged()
        {
            // Config events may come from a non-UI thread, so they are moved to the label's
            // thread, and skipped if the label is disposed.
            if ( _lbl.InvokeRequired ) // WinForms async calling check.
            {
                System.Action action = AtValueChanged;
                if ( !_lbl.IsDisposed )
                    _lbl.BeginInvoke( action );
            }
            else if ( _at == null ) // WinForms synchrone calling.
            {
                UpdateControlValue( false );
                _lbl.Enabled = false;
            }
            else
            {
                UpdateControlValue( true, _at.ParamValue );
                _lbl.Enabled = true;
                _lbl.ForeColor = _at.Shadow.Dirty ? _dirtyColor : _normalColor;
            }
        }

        /// <summary>
        /// Updates the control value when input signal generated from GUI.
        /// </summary>
        /// <param name="value">New AT config parameter value.</param>
        protected void ControlValueChanged( int value )
        {                                                       // User's input.
            _at.ParamValueChanged -= At_ParamValueChanged;
            _at.ParamValue = value;
            _lbl.ForeColor = _at.Shadow.Dirty ? _dirtyColor : _normalColor;
            _at.ParamValueChanged += At_ParamValueChanged;
        }

    } /// < class AtParamPresenterBase / >
} /// < namespace / >

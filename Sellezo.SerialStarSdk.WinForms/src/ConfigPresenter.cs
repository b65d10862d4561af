/*
 * Defines the presenter contract, and a config source that passes each newly set module config to
 * a fixed collection of presenters.
 */
using System.Collections.Generic;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.WinForms
{
    public interface IModulePresenter
    {
        void ModuleConfigChanged( IModuleConfig moduleConfig );
    }

    /// <summary>
    /// Module configuration represents class.
    /// </summary>
    public class ConfigPresenter : Sellezo.SerialStarSdk.Config.ConfigSource
    {
        private IReadOnlyCollection<IModulePresenter>     _presenters;

        public ConfigPresenter( IReadOnlyCollection<IModulePresenter> presenters )
        {
            _presenters = presenters;
        }

        public override IModuleConfig ModuleConfig
        {
            get { return base.ModuleConfig; }
            protected set
            {
                // The value is stored first and then read back through the getter, so every
                // presenter, in collection order, gets the stored config, null included.
                base.ModuleConfig = value;
                foreach ( var presenter in _presenters )
                    presenter.ModuleConfigChanged( ModuleConfig );
            }
        }
    } /// < class ConfigPresenter / >
} /// < namespace / >

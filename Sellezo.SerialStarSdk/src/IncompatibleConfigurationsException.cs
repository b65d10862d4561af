/*
 * Exception whose message names the board and firmware version of both a configuration and a
 * device, for a write that cannot proceed.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    [Serializable]
    public class IncompatibleConfigurationsException : SerialStarException
    {
        public IncompatibleConfigurationsException(Config.IModuleConfig cfg, Firmware vr) : 
            base("Unable to write " + cfg.Firmware.ModuleAsText + " fw:" + cfg.Firmware.VersionAsFText + 
                " config to device "+ vr.ModuleAsText +" fw:" + vr.VersionAsFText  + ".") { }
    }
}

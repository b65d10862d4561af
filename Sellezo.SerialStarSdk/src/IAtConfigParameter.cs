/*
 * Extends IAtCommand with a settable integer value, its default, a pack length, a change event, an
 * IShadow and a value range.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public interface IAtConfigParameter : IAtCommand
    {
        int DefaultValue { get; }
        int ParamValue { get; set; }
        int PackLength { get; }
        event EventHandler ParamValueChanged;
        IShadow Shadow { get; }
        IValueRange ValueRange { get; }
    }
}

/*
 * A pin whose mode is its AT parameter's value: reads cast ParamValue to PinMode, and writes store
 * the int back.
 */
namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public class PinConfigurable : Pin
	{
		public PinConfigurable(int pinNumber, IAtConfigParameter at) : base(pinNumber)
		{
			At = at ?? throw new System.ArgumentNullException("at");
		}

    public IAtConfigParameter At { get; }
    
		public override PinMode PinMode { get => (PinMode)At.ParamValue; set => At.ParamValue =(int)value; }
	}
}

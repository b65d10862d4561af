/*
 * A pin whose mode is fixed at construction; assigning PinMode always throws
 * NotSupportedException.
 */
using System;

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public class PinNotCfgurable : Pin
	{
		private readonly PinMode _mode;

		public PinNotCfgurable(int pinNumber, PinMode mode) : base(pinNumber) { _mode = mode; }
		
		public override PinMode PinMode { get { return _mode; } set { throw new NotSupportedException("PinNotCfgurable is not support 'set' accessor."); } }
	}
}

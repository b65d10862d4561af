using System;

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	/// <summary>
	/// None is a real bit (1), not 0, so it can be combined with other flags and tested with
	/// HasFlag.
	/// </summary>
	[Flags] public enum PinAccessibilities
	{
		None         = 0b_1,
		Input        = 0b_10,
		Output       = 0b_100,
		SingleLine   = 0b_1000,
		Unavailable  = 0b_10000,
		/// <summary>
		/// A pin with a fixed mode: drawn as unavailable.
		/// </summary>
		Absent       = 0b_100000,
		/// <summary>
		/// A fixed mode: its pin takes no click and the mode is never offered for a pin.
		/// </summary>
		GPIO         = 0b_1000000,
		/// <summary>
		/// Combined flags. Testing for SingleLine also matches these.
		/// </summary>
		InputSingle  = Input  | SingleLine,
		OutputSingle = Output | SingleLine
	}
}

/*
 * Pin layout contract: pins by number, the pins still assignable, change notification and a
 * conflict check for mode changes.
 */
using System.Collections.Generic;

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public interface IPinoutConfig
	{
		event System.EventHandler PinoutChanged;

		IReadOnlyDictionary<int, IPin>        Pins             { get; }
		IEnumerable<IPin>                     AssignablePins   { get; }

		PinoutConfig.Conflict CheckConflict(IPin violator, PinMode newValue);
	}
}

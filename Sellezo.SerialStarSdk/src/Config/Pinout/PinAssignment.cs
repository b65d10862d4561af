/*
 * Describes one pin mode: its access flags, its display label and the range of pin numbers the
 * mode may occupy.
 */
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public class PinAssignment
	{
		public IValueRange PinNumberRange;

		internal PinAssignment(PinAccessibilities pacs, string label, IValueRange pinNumberRange)
		{
			Pacs           = pacs;
			Label          = label;
			PinNumberRange = pinNumberRange;
		}

		public string Label { get; }
		public PinAccessibilities Pacs { get; }
	}
}

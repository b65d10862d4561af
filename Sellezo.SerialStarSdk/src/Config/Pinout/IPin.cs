/*
 * Read-only view of one module pin: its location, assignment, mode and number.
 */
namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public interface IPin
	{
		bool           IsBottomSide { get; }
		bool           IsLeftSide   { get; }
		PinAssignment  Assignment   { get; }
		PinMode        PinMode      { get; set; }
		int            PinNumber    { get; }
	}
}

/*
 * Marks entries that carry a pin number. PinNumber returns -1 for entries without it.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IAtPinNumber
    {
        int PinNumber { get; }
    }
}

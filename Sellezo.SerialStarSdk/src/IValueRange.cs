/*
 * Membership test plus Min and Max. The Pl ranges show that Min and Max need not bound the
 * accepted values.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IValueRange
    {
        bool WithinRange(int value);
        int Min { get; }
        int Max { get; }
    }
}

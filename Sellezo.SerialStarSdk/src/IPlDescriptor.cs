/*
 * Pairs a TX power descriptor table with a membership test for values.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IPlDescriptor
    {
        TxPowerDescriptor[] Table { get; }
        bool WithinRange(int value);
    }
}

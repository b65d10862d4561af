/*
 * Contract for a supervised command: a Supervice ability plus an untyped value slot.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IAtSupervised : IAtCommand
    {
        Supervice Ability { get; }
        object SuperValue { get; set; }
    }
}

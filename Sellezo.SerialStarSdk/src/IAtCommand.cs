/*
 * Read-only description shared by all AT commands: mnemonic, group, allowed modes and receive
 * timeout.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IAtCommand
    {
        int RxTimeout { get; }
        GroupName Group { get; }
        string Mnemonic { get; }
        AvailableModes Modes { get; }
    }
}

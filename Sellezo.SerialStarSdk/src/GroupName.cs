/*
 * Groups that catalog entries are filed under. IsSupervised checks only Supervised.
 */
namespace Sellezo.SerialStarSdk
{
    public enum GroupName
    {
        DeviceMode,
        NetworkAddress,
        PinIoControl,
        PulseWidthMod,
        RadioFrequency,
        SleepMode,
        Supervised,
    }
}

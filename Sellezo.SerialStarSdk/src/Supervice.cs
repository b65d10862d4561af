/*
 * Access kind of a supervised command. Unknown is 0, the default of an unassigned field.
 */
namespace Sellezo.SerialStarSdk
{
    public enum Supervice
    {
        Unknown = 0,
        ReadOnly = 1,
        WriteOnly = 2,
        WriteOnlyOkConfirm = 3,
    }
}

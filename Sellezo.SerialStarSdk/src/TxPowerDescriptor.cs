/*
 * One TX power table row. The Pl ranges test values against tbi and report Min and Max from dbm.
 */
namespace Sellezo.SerialStarSdk
{
    public struct TxPowerDescriptor
    {
        public int dbm;
        public int tbi;
        public bool IsClaim;
    }
}

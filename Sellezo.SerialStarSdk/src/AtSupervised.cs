/*
 * Describes a supervised AT command by its Supervice ability and an untyped SuperValue. Catalog
 * entries are built with the internal constructor, and callers use the public one.
 */
namespace Sellezo.SerialStarSdk
{
    public class AtSupervised : AtCommand, IAtSupervised
    {
        internal AtSupervised(string mnemonic, Supervice  ability, AvailableModes modes = AvailableModes.Both, int rxTimeout = 100)
            : base(mnemonic, GroupName.Supervised, modes, rxTimeout)
        {
            Ability = ability;
        }

        /// <summary>
        /// Copies Ability from the catalog entry with the same mnemonic. An unknown mnemonic throws
        /// KeyNotFoundException, and an entry that is not IAtSupervised leaves `at` null, so the
        /// next line throws.
        /// </summary>
        public AtSupervised(string mnemonic) : base(mnemonic)
        {
            var at = AtStaticLibrary.Items[mnemonic] as IAtSupervised;
            Ability = at.Ability;
        }

        public Supervice Ability { get; }
        public object SuperValue { get; set; }
    }
}

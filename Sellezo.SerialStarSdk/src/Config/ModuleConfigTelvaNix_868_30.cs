/*
 * Builds the parameter set for the TelvaNix868_30 board: every library parameter outside the
 * supervised group, B1 included. B1 gets B0's value range and PL its own range, and firmware below
 * Build30 also gets the older constraints. The base constructor calls FillItems, after which this
 * constructor attaches the board's PL descriptor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk.Config
{
    public sealed class ModuleConfigTelvaNix_868_30 : ModuleConfig
    {
        internal ModuleConfigTelvaNix_868_30(Firmware firmware) : base(firmware)
        {
            PlDescriptor = new PL_Descriptor_TelvaNix_868_30();
        }

        protected override ReadOnlyDictionary<string, IAtConfigParameter> FillItems()
        {
            var dictionary = new Dictionary<string, IAtConfigParameter>();

            // Every parameter except the supervised ones is included, B1 among them.
            foreach (var command in AtStaticLibrary.Items.Values.Where(x => x.Group != GroupName.Supervised))
            {
                dictionary.Add(command.Mnemonic, new AtConfigParameter(command.Mnemonic));
            }

            (dictionary["B1"] as AtConfigParameter).SetConstraint(dictionary["B0"].ValueRange, 0);
            (dictionary["PL"] as AtConfigParameter).SetConstraint(new Pl30Range(), 193);

            if (Firmware.FwVersion < FwVersionId.Build30)
            {
                DownCompatibilities(dictionary);
            }

            return new ReadOnlyDictionary<string, IAtConfigParameter>(dictionary);
        }
    }
}

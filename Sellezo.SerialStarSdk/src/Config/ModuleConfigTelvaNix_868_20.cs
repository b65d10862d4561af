using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk.Config
{
    public sealed class ModuleConfigTelvaNix_868_20 : ModuleConfig  
    {
        internal ModuleConfigTelvaNix_868_20(Firmware firmware): base(firmware)
        {
            // This runs after the base constructor, so PlDescriptor is still null while FillItems
            // runs.
            PlDescriptor = new PL_Descriptor_TelvaNix_868_20();
        }

        protected override ReadOnlyDictionary<string, IAtConfigParameter> FillItems()
        {
            var dictionary = new Dictionary<string, IAtConfigParameter>();

            // B1 and the supervised group are left out on this board.
            foreach (var command in AtStaticLibrary.Items.Values.Where(x => x.Group != GroupName.Supervised && x.Mnemonic != "B1"))
            {
                dictionary.Add(command.Mnemonic, new AtConfigParameter(command.Mnemonic));
            }

            (dictionary["PL"] as AtConfigParameter).SetConstraint(new Pl20Range(), 31);

            // Boards below Build30 get the older constraints. Because FwVersionId defaults to 0 on
            // 191016 files, those files take this path.
            if (Firmware.FwVersion < FwVersionId.Build30)
            {
                DownCompatibilities(dictionary);
            }

            return new ReadOnlyDictionary<string, IAtConfigParameter>(dictionary);
        }
    }
}

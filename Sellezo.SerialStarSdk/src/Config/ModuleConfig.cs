/*
 * Holds the AT parameter set of one TelvaNix board and builds it from a board id or from an XML
 * file. Create picks the board subclass, and the base constructor calls that subclass's FillItems
 * to fill Items; the pin-control subset then feeds PinoutConfig. Dirty, Flush and Restore forward
 * to every parameter's shadow, and equality compares parameter values by mnemonic. FromXml reads
 * the file version and firmware attributes, creates the config, clears pin assignments, loads the
 * values and flushes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Sellezo.SerialStarSdk.Config.Pinout;
using Sellezo.SerialStarSdk.Constraints;

namespace Sellezo.SerialStarSdk.Config
{
    public abstract class ModuleConfig : IModuleConfig, IShadow
    {
        /// <summary>
        /// Each read builds a new config through FromBoardId, so two reads return separate objects.
        /// </summary>
        public static IModuleConfig Default_TelvaNix868_20 => FromBoardId(FwBoardId.TelvaNix868_20, FwVersionId.Build30);

        public static IModuleConfig Default_TelvaNix868_30 => FromBoardId(FwBoardId.TelvaNix868_30, FwVersionId.Build30);

        /// <summary>
        /// Called from the base constructor before the subclass constructor body runs. It may use
        /// Firmware, but not anything the subclass sets itself, such as PlDescriptor.
        /// </summary>
        protected abstract ReadOnlyDictionary<string, IAtConfigParameter> FillItems();
        
        //------------------------------ < Properties > ---------- 

        public Firmware Firmware { get; }

        public ReadOnlyDictionary<string, IAtConfigParameter> Items { get; }

        public IPinoutConfig PinoutConfig { get; }

        public IPlDescriptor PlDescriptor { get; protected set; }

        //------------------------------ </Properties > ---------

        protected ModuleConfig(Firmware firmware)
        {
            if (firmware == null)
                throw new ArgumentNullException("firmware");

            // Set before FillItems because the subclasses check Firmware.FwVersion there to decide
            // on the older constraints.
            Firmware = firmware;

            Items = FillItems();

            // The dictionary passed on holds the same parameter objects as Items, not new ones.
            var subItems = new Dictionary<string, IAtConfigParameter>();

            foreach (KeyValuePair<string, IAtConfigParameter> kvp in Items)
            {
                if (kvp.Value.Group == GroupName.PinIoControl)
                {
                    subItems.Add(kvp.Key, kvp.Value);
                }
            }

            PinoutConfig = new PinoutConfig(subItems, Firmware.BoardId);
        }

        //------------------------------ <IModuleConfig stuff> --------------            

        public void ApplySubstrate(Firmware firmware, IEnumerable<IAtConfigParameter> substrate)
        {
            // The board ids must match; the firmware version is not compared. Every mnemonic in
            // substrate must exist in Items, or the indexer throws KeyNotFoundException.
            if (Firmware.BoardId != firmware.BoardId)
                throw new InvalidOperationException("Incompatible module to to apply substrate.");

            foreach (IAtConfigParameter parameter in substrate)
            {
                var shadow = Items[parameter.Mnemonic].Shadow as AtConfigParameter.ConfigParameterShadow;
                shadow.SetShadow(parameter.ParamValue);
            }
        }

        /// <summary>
        /// Resets pin-control parameters whose value is above 1 to 0, e.g. 5 becomes 0 while 0 and
        /// 1 stay. Parameters in other groups are untouched.
        /// </summary>
        public void DropPinAssignment()
        {
            foreach (var parameter in Items.Values)
            {
                if (parameter.Group == GroupName.PinIoControl && (parameter.ParamValue > 1))
                {
                    parameter.ParamValue = 0;
                }
            }
        }

        //------------------------------ <IConfigShadow stuff> --------------

        public bool Dirty
        {
            // True as soon as one parameter's shadow is dirty. An empty Items gives false.
            get
            {
                foreach (IAtConfigParameter parameter in Items.Values)
                {
                    if (parameter.Shadow.Dirty)
                        return true;
                }
                return false;
            }
        }

        public void Flush()
        {
            foreach (var parameter in Items.Values)
            {
                parameter.Shadow.Flush();
            }
        }

        public void Restore()
        {
            foreach (var parameter in Items.Values)
            {
                parameter.Shadow.Restore();
            }
        }

        //------------------------------ </IConfigShadow stuff> -------------

        public override string ToString()
        {
            return string.Join(" ", Items.Values);
        }

        public override int GetHashCode()
        {
            // Built from each mnemonic and its value, as Equals compares them, in any order.
            return Items.Values.Aggregate(243945761, (hash, x) => hash ^ (x.Mnemonic.GetHashCode() * 31 + x.ParamValue));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return obj is ModuleConfig && Equals((ModuleConfig)obj);
        }

        /// <summary>
        /// Reference equality is checked first, which covers two nulls. The null tests cast to
        /// object so they do not recurse into this operator.
        /// </summary>
        public static bool operator ==(ModuleConfig a, ModuleConfig b)
        {
            if (ReferenceEquals(a, b))
                return true;

            return (object)a != null && (object)b != null && a.Equals(b);
        }

        public static bool operator !=(ModuleConfig a, ModuleConfig b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The counts are compared first, then each mnemonic's value is looked up in other, so
        /// order does not matter. A mnemonic absent from other throws KeyNotFoundException. Only
        /// parameter values take part, not Firmware or PlDescriptor.
        /// </summary>
        public bool Equals(ModuleConfig other)
        {
            if (Items.Count != other.Items.Count)
                return false;

            foreach (var pair in Items)
            {
                if(pair.Value.ParamValue != other.Items[pair.Value.Mnemonic].ParamValue)
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Exactly one of CH and CF is left out. When CH is above 0 the CF entry is dropped,
        /// otherwise CH is dropped and CF stands for it, so a CH changed to 0 counts CF as changed.
        /// The query is lazy, so dirtiness is checked when the result is enumerated.
        /// </summary>
        internal static IEnumerable<IAtConfigParameter> CloneForWriter(IModuleConfig source, bool onlyChanged)
        {
            IEnumerable<IAtConfigParameter> resultItems = null;

            IAtConfigParameter ch = source.Items["CH"];
            string skipped = ch.ParamValue > 0 ? "CF" : "CH";

            if (onlyChanged)
            {
                // The lambda captures ch, so CH's dirtiness is read at enumeration time. The
                // skipped mnemonic, however, was fixed from CH's value when this method ran.
                resultItems = source.Items.Values.Where(
                    (x) => (x.Shadow.Dirty || (x.Mnemonic == "CF" && ch.Shadow.Dirty)) && x.Mnemonic != skipped);
            }
            else
            {
                resultItems = source.Items.Values.Where(
                   (x) => x.Mnemonic != skipped);
            }
            return resultItems;
        }

        /// <summary>
        /// Maps a board id to its subclass; any other board throws ArgumentOutOfRangeException.
        /// </summary>
        protected internal static IModuleConfig Create(Firmware firmware)
        {
            switch (firmware.BoardId)
            {
                case FwBoardId.TelvaNix868_20:
                    return new ModuleConfigTelvaNix_868_20(firmware);

                case FwBoardId.TelvaNix868_30:
                    return new ModuleConfigTelvaNix_868_30(firmware);

                default:
                    throw new ArgumentOutOfRangeException("boardId");
            }
        }

        /// <summary>
        /// Firmware.FromIDs fills in the project, tag, role and a zero build time, so only the
        /// board and version come from the caller.
        /// </summary>
        internal static IModuleConfig FromBoardId(FwBoardId boardId, FwVersionId fwVersion)
        {
            return Create(Firmware.FromIDs(boardId, fwVersion));
        }

        //------------------------------ <XML stuff> --------------   
        protected static void DownCompatibilities(Dictionary<string, IAtConfigParameter> dictionary)
        {
            // Fits a config to firmware below Build30: PT is removed and the allowed values of the
            // L, B and R parameters are narrowed, e.g. r1 allows 0 and 2 through 21. Each
            // constraint object is shared by every parameter it is given to.
            dictionary.Remove("PT"); //since 3.0

            var r1 = new LimitedRange("0,2-21");
            var r2 = new LimitedRange("0,3-21");
            var r3 = new LimitedRange("0,3-10,12,17-21");
            var r4 = new LimitedRange("0,3-5,8-10,12,21");

            (dictionary["L0"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L1"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L2"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L3"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L4"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L5"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["L6"] as AtConfigParameter).SetConstraint(r3);
            (dictionary["L7"] as AtConfigParameter).SetConstraint(r3);
            (dictionary["L8"] as AtConfigParameter).SetConstraint(r3);
            (dictionary["B0"] as AtConfigParameter).SetConstraint(r3);
            // B1 is optional because the TelvaNix868_20 board leaves it out. Every other mnemonic
            // named here must exist, or the indexer throws.
            if (dictionary.ContainsKey("B1"))
                (dictionary["B1"] as AtConfigParameter).SetConstraint(r3);
            (dictionary["B2"] as AtConfigParameter).SetConstraint(r4);
            (dictionary["B3"] as AtConfigParameter).SetConstraint(r4);
            (dictionary["B4"] as AtConfigParameter).SetConstraint(r4);
            (dictionary["B5"] as AtConfigParameter).SetConstraint(r4);

            (dictionary["R0"] as AtConfigParameter).SetConstraint(r1);
            (dictionary["R1"] as AtConfigParameter).SetConstraint(r1);
            (dictionary["R2"] as AtConfigParameter).SetConstraint(r1);
            (dictionary["R3"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["R4"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["R5"] as AtConfigParameter).SetConstraint(r1);
            (dictionary["R6"] as AtConfigParameter).SetConstraint(r1);
            (dictionary["R7"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["R8"] as AtConfigParameter).SetConstraint(r2);
            (dictionary["R9"] as AtConfigParameter).SetConstraint(r3);
        }

        /// <summary>
        /// The file must have a Settings root with an integer ConfigFileVersion attribute and a
        /// Firmware child. If either is missing, the chained lookups end in a
        /// NullReferenceException.
        /// </summary>
        public static IModuleConfig FromXml(string xmlFilePath)
        {
            var xDoc = XDocument.Load(xmlFilePath);

            int confFileVer = int.Parse(
                xDoc.Element("Settings").Attribute("ConfigFileVersion").Value);

            var firmwareElement = xDoc.Element("Settings").Element("Firmware");

            var dict = new Dictionary<string, string>();

            // Attributes are keyed by local name, which is what the Firmware parsers look up.
            foreach (XAttribute xat in firmwareElement.Attributes())
            {
                dict.Add(xat.Name.LocalName, xat.Value);
            }

            Firmware fw; 

            // The file version picks the firmware parser. The 191016 format reads only target,
            // project and build type; the default format reads all six attributes.
            switch (confFileVer)
            {
                case ModuleConfigXmlExtensions.XML_FILE_VERSION_191016:
                    fw = Firmware.FromDictionary_191016(dict);
                    break;
                case ModuleConfigXmlExtensions.XML_FILE_VERSION_DEFAULT:
                    fw = Firmware.FromDictionary(dict);
                    break;

                default:
                    throw new NotSupportedException(
                        string.Format("Configuration file ver. {0} is not supported.", confFileVer));
            }

            IModuleConfig result = Create(fw);
            // Pin assignments are cleared before loading, so a pin the file does not set ends at 0
            // or 1 rather than a higher default. Flush runs last so it acts on the loaded values.
            result.DropPinAssignment();
            result.LoadItems(xDoc);
            result.Flush();

            return result;
        }
    }
}

/*
 * Saves a module configuration to an XML file and reads parameter values back from a parsed
 * document. Write emits the root element with a file-version attribute and a Firmware element
 * built from the firmware dictionary's attributes. WriteItems then adds one element per parameter
 * group, with one child per mnemonic. LoadItems walks the same grouping to fill ParamValue, so
 * both sides must agree on group and mnemonic names.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Sellezo.SerialStarSdk.Config
{
	public static class ModuleConfigXmlExtensions
	{
		private static readonly string[] ROOT_COMMENTS = new string[]
		{
			"Example Devices Group",
			"MB-Studio module configuration file"
		};

		internal const int XML_FILE_VERSION_DEFAULT = 200120;
		internal const int XML_FILE_VERSION_191016 = 191016;

		internal const string ROOT = "Settings";
		internal const string CONFIG_SOURCE_FILE_VERSION = "ConfigFileVersion";

		internal const string FIRMWARE = "Firmware";


		public static void Write(this IModuleConfig moduleConfig, string xmlFilePath)
		{
			var settings = new XmlWriterSettings() { Indent = true };

			using (XmlWriter xw = XmlWriter.Create(xmlFilePath, settings))
			{
				xw.WriteStartDocument();
				foreach (var item in ROOT_COMMENTS) { xw.WriteComment(item); }

				xw.WriteStartElement(ROOT);
				xw.WriteAttributeString(CONFIG_SOURCE_FILE_VERSION, XML_FILE_VERSION_DEFAULT.ToString());
				xw.WriteStartElement(FIRMWARE);
				foreach (var item in moduleConfig.Firmware.ToDictionary()) { xw.WriteAttributeString(item.Key, item.Value); }
				xw.WriteEndElement();
				WriteItems(moduleConfig, xw);
				// WriteEndDocument also closes the root element, which is still open at this
				// point.
				xw.WriteEndDocument();

				xw.Flush();
				xw.Close();
			}
		}

		internal static void LoadItems(this IModuleConfig moduleConfig, XDocument xdoc)
		{
			foreach (var items in moduleConfig.Items.GroupBy(x => x.Value.Group))
			{
				var groupElement = xdoc.Element(ROOT).Element(items.Key.ToString());

				foreach (var item in items.Select(x => x.Value))
				{
					// NumberStyles.None accepts only digits, which is why the value is trimmed
					// first; a sign, or a missing group or mnemonic element, makes this line
					// throw.
					item.ParamValue = int.Parse(groupElement.Element(item.Mnemonic).Value.Trim(), NumberStyles.None);
				}
			}
		}

		private static void WriteItems(IModuleConfig moduleConfig, XmlWriter xmlWriter)
		{
			foreach (var items in moduleConfig.Items.GroupBy(x => x.Value.Group))
			{
				xmlWriter.WriteStartElement(items.Key.ToString());

				foreach (var item in items.Select(x => x.Value))
				{
					xmlWriter.WriteElementString(item.Mnemonic, item.ParamValue.ToString());
				}

				xmlWriter.WriteEndElement();
			}
		}
	}
}

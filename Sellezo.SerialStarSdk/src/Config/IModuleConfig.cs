using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Sellezo.SerialStarSdk.Config
{
  /// <summary>
  /// Contains source load configuration: specific configuration file or default values.
  /// </summary>
  public enum SourceOfConfiguration
	{
    /// <summary>
    /// Configuration is empty.
    /// </summary>
    Empty,

    /// <summary>
    /// Configuration loaded from default values.
    /// </summary>
    Default,

    /// <summary>
    /// Configuration loaded from specific XML file.
    /// </summary>
    Xml,

    /// <summary>
    /// Configuration downloaded and uploaded from local module.
    /// </summary>
    LocalModule,

    /// <summary>
    /// Configuration downloaded and uploaded from remote module.
    /// </summary>
    RemoteModule
	}

	/// <summary>
	/// Represents system module configuration.
	/// </summary>
	public interface IModuleConfig : IShadow
	{
    /// <summary>
    /// Modules firmware.
    /// </summary>
    Firmware Firmware { get; }


    /// <summary>
    /// Module configuration.
    /// </summary>
    ReadOnlyDictionary<string, IAtConfigParameter> Items { get; }
    /// <summary>
    /// The pins that are backed by AT parameters share those parameters with Items.
    /// </summary>
    Pinout.IPinoutConfig PinoutConfig { get; }

    /// <summary>
    /// PL module descriptor.
    /// </summary>
    IPlDescriptor PlDescriptor { get; }

    /// <summary>
    /// Setup pinout AT configuration from substrate.
    /// </summary>
    void ApplySubstrate(Firmware firmware, IEnumerable<IAtConfigParameter> substrate);

    /// <summary>
    /// Resets the pin assignments. The resulting values are defined by the implementation.
    /// </summary>
    void DropPinAssignment();
  }
}

/*
 * Records where the current module configuration came from: built-in defaults, nothing, a local
 * module over a serial port, a remote module reached through that port, or an XML file. Each
 * public setter checks its arguments and passes everything to Update, which overwrites every field
 * at once and stamps the local time. The getters for a particular source throw
 * InvalidOperationException unless Source matches. Description builds a display line from the same
 * fields.
 */
using System;
using System.IO;
using Sellezo.SerialStarSdk.Config;

namespace Sellezo.SerialStarSdk.Config
{
    public class ConfigSource
    {
        /// <summary>
        /// Every setter except Remote stores this placeholder as the remote address, so an old
        /// address never survives a change of source.
        /// </summary>
        private const ushort UNKNOWN = 0;

        private int _baudRate;
        private string _fileName;
        private IModuleConfig _moduleConfig;
        private string _portName;
        private ushort _remoteAddress;
        private SourceOfConfiguration _source;
        private DateTime _stamp;

        public ConfigSource()
        {
            _remoteAddress = UNKNOWN;
        }

        /// <summary>
        /// Readable only for the LocalModule and RemoteModule sources. For any other source it
        /// throws, even though Update has stored 0.
        /// </summary>
        public int BaudRate
        {
            get 
            {
                if (_source != SourceOfConfiguration.LocalModule && _source != SourceOfConfiguration.RemoteModule)
                    throw new InvalidOperationException("ConfigSource is not the UART");

                return _baudRate;
            }

            private set => _baudRate = value;
        }

        /// <summary>
        /// Both text properties return an empty string when no config is held, as after Empty.
        /// Otherwise they defer to Firmware, whose ModuleAsText throws for a board it cannot name.
        /// </summary>
        public string Board => ModuleConfig == null ? string.Empty : ModuleConfig.Firmware.ModuleAsText;

        public string FwVersion => ModuleConfig == null ? string.Empty : ModuleConfig.Firmware.VersionAsFText;

        /// <summary>
        /// Readable only when Source is Xml. It holds the full path given to Xml, while Description
        /// shows just the file name.
        /// </summary>
        public string FileName
        {
            get
            {
                if (_source != SourceOfConfiguration.Xml)
                    throw new InvalidOperationException("ConfigSource is not the XML file");
                return _fileName;
            }

            private set => _fileName = value;
        }

        public virtual IModuleConfig ModuleConfig
        {
            get => _moduleConfig;
            protected set => _moduleConfig = value;
        }

        public string PortName
        {
            get
            {
                if (_source != SourceOfConfiguration.LocalModule && _source != SourceOfConfiguration.RemoteModule)
                    throw new InvalidOperationException("ConfigSource is not the UART");

                return _portName;
            }

            private set => _portName = value;
        }

        /// <summary>
        /// Readable only for RemoteModule. For every other source Update has stored UNKNOWN.
        /// </summary>
        public ushort RemoteAddress
        {
            get
            {
                if (_source != SourceOfConfiguration.RemoteModule)
                    throw new InvalidOperationException("ConfigSource is not the Remote Module");

                return _remoteAddress;
            }

            private set => _remoteAddress = value;
        }

        public SourceOfConfiguration Source
        {
            get => _source;
            private set => _source = value;
        }

        /// <summary>
        /// Built fresh on each read from the fields Update last wrote. The stamp shows hours,
        /// minutes and seconds in 24-hour form.
        /// </summary>
        public string Description
        {
            get { 
                string description = string.Empty;

                switch (_source)
                {
                    case SourceOfConfiguration.Default:
                        description = "Default";
                        break;

                    case SourceOfConfiguration.Empty:
                        description = string.Empty;
                        break;

                    case SourceOfConfiguration.LocalModule:
                        description = string.Format("Local ({0}/{1}/Command Mode) {2}",
                            _portName, _baudRate, _stamp.ToString("HH:mm:ss"));
                        break;

                    case SourceOfConfiguration.RemoteModule:
                        // X4 pads the address to four upper-case hex digits, e.g. address 5 gives
                        // 0x0005 and 6699 gives 0x1A2B.
                        description = string.Format("({0}/{1}) Remote module 0x{2} {3}",
                            _portName, _baudRate, _remoteAddress.ToString("X4"), _stamp.ToString("HH:mm:ss"));
                        break;

                    case SourceOfConfiguration.Xml:
                        // Path.GetFileName drops the directory part, so a path such as
                        // cfg/board.xml shows as File [board.xml].
                        description = "File [" + Path.GetFileName(_fileName) + "]";
                        break;

                    // Reached only if a new SourceOfConfiguration value is added without a case
                    // here.
                    default:
                        throw new ArgumentOutOfRangeException("СonfigurationSources");
                }

                return description;
            }
        }

        /// <summary>
        /// Builds a fresh default config for the given board and firmware version. An unsupported
        /// board makes ModuleConfig.Create throw before any field changes.
        /// </summary>
        public virtual void Default(FwBoardId boardId, FwVersionId fwVersion)
        {
            IModuleConfig moduleConfig = Sellezo.SerialStarSdk.Config.ModuleConfig.FromBoardId(
                boardId,
                fwVersion);
            Update(null, moduleConfig, null, 0, UNKNOWN, SourceOfConfiguration.Default);
        }

        public void Empty()
        {
            Update(null, null, null, 0, UNKNOWN, SourceOfConfiguration.Empty);
        }

        /// <summary>
        /// Both the port name and the config are required; baudRate is stored as given, with no
        /// range check.
        /// </summary>
        public void Local(string portName, int baudRate, IModuleConfig moduleConfig)
        {
            if (portName == null)
                throw new ArgumentNullException("portName");
            if (moduleConfig == null)
                throw new ArgumentNullException("moduleConfig");

            Update(null, moduleConfig, portName, baudRate, UNKNOWN, SourceOfConfiguration.LocalModule);
        }

        public void Remote(string portName, int baudRate, ushort remoteAddress, IModuleConfig moduleConfig)
        {
            if (portName == null)
                throw new ArgumentNullException("portName");
            if (moduleConfig == null)
                throw new ArgumentNullException("moduleConfig");

            Update(null, moduleConfig, portName, baudRate, remoteAddress, SourceOfConfiguration.RemoteModule);
        }

        public void Xml(string fileName, IModuleConfig moduleConfig)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            Update(fileName, moduleConfig, null, 0, UNKNOWN, SourceOfConfiguration.Xml);
        }

        /// <summary>
        /// Writes all fields together, so switching source clears the previous source's values. For
        /// example, going from Remote to Xml resets the port to null, the baud rate to 0 and the
        /// address to UNKNOWN. The private setters carry no source guards, so writing never throws.
        /// </summary>
        private void Update(string fileName, IModuleConfig moduleConfig, 
            string portName, int baudRate, ushort remoteAddress, SourceOfConfiguration source)
        {
            BaudRate = baudRate;
            FileName = fileName;
            ModuleConfig = moduleConfig;
            PortName = portName;
            RemoteAddress = remoteAddress;
            Source = source;
            _stamp = DateTime.Now;
        }
    }
}

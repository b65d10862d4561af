// STAND-IN, not product code: a SerialStar radio module (board MB30, or MB20 with --board MB20) for
// the tests and for running the program without hardware (see README, stubs/standin.sh). socat puts
// it on a pseudo terminal: it reads the host's bytes on stdin and answers on stdout from its own
// parameter state, in command mode (text AT lines) and in packet mode (AP = 1, or AP = 2 with the
// ESC coding of its answers), for itself and for each remote node named with --remote. Frames are
// parsed and built with the Sdk's own Packet classes.
// Usage: mono ModuleStandIn.exe [--board MB20|MB30] [--remote 0x0002[,0x0003...]]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.IoData0x83;
using Sellezo.TelvaNix;

namespace Sellezo.ModuleStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var board = FwBoardId.TelvaNix868_30;
            var remotes = new List<ushort>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--board" && args[i + 1].ToUpper() == "MB20")
                    board = FwBoardId.TelvaNix868_20;
                else if (args[i] == "--remote")
                    remotes.AddRange(args[i + 1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToUInt16(x, 16)));
            }
            // Every path runs once with its answers dropped, so that the JIT does not slow the first
            // real answers beyond the host's timeouts.
            var frames = new IPacket[] { new P0x07(1, "AP"), new P0x07(2, "VR"), new P0x07(3, "NM", 5, 2), new P0x17(4, 1, RfOptionsAt.None, "NM"),
                new P0x17(5, 1, RfOptionsAt.None, "IO"), new P0x17(6, 1, RfOptionsAt.None, "VR"), new P0x01(7, 1, 0, new byte[] { 1 }) };
            var warmUp = Encoding.ASCII.GetBytes("+++ATAP\rATVR\rATAP2\r+++").Concat(frames.SelectMany(x => x.Serialize())).ToArray();
            new Module(board, new ushort[] { 1 }, Stream.Null).Run(new MemoryStream(warmUp));
            var module = new Module(board, remotes, Console.OpenStandardOutput());
            Console.Error.WriteLine("ModuleStandIn {0} ready, remote nodes: {1}", board, string.Join(",", remotes.Select(x => "0x" + x.ToString("X4"))));
            module.Run(Console.OpenStandardInput());
        }
    }

    /// <summary>
    /// One module's parameters (every config parameter of its board plus B1) with the values that
    /// WR saved, and its firmware.
    /// </summary>
    internal class Node
    {
        public readonly Dictionary<string, IAtConfigParameter> Items = new Dictionary<string, IAtConfigParameter>();
        private readonly Dictionary<string, int> _saved = new Dictionary<string, int>();

        public Node(FwBoardId board, byte rssi)
        {
            var config = board == FwBoardId.TelvaNix868_20 ? ModuleConfig.Default_TelvaNix868_20 : ModuleConfig.Default_TelvaNix868_30;
            foreach (var p in config.Items.Values)
                Items.Add(p.Mnemonic, p);
            // The board without B1 answers the library default, 1 (pin not available).
            if (!Items.ContainsKey("B1"))
                Items.Add("B1", new AtConfigParameter("B1"));
            Firmware = Firmware.FromIDs(board, FwVersionId.Build36);
            Rssi = rssi;
            Save();
        }

        public Firmware Firmware { get; }
        public byte Rssi { get; }

        public void Save() { foreach (var p in Items.Values) _saved[p.Mnemonic] = p.ParamValue; }
        public void Revert() { foreach (var p in Items.Values) p.ParamValue = _saved[p.Mnemonic]; }
        public void Defaults() { foreach (var p in Items.Values) p.ParamValue = p.DefaultValue; }

        /// <summary>
        /// Runs an AT command: reads (value null) or writes a parameter, or runs a supervised
        /// command. Returns the status; a read gives the value and its width.
        /// </summary>
        public StatusAtCommand Execute(string mnemonic, int? write, out int? value, out int packLength)
        {
            value = null;
            packLength = 0;
            if (Items.TryGetValue(mnemonic, out var p))
            {
                if (write == null)
                {
                    value = p.ParamValue;
                    packLength = p.PackLength;
                    return StatusAtCommand.Ok;
                }
                try
                {
                    p.ParamValue = write.Value;
                    // A written CF is the frequency to use directly: CH 0 ("CF directly").
                    if (mnemonic == "CF")
                        Items["CH"].ParamValue = 0;
                    return StatusAtCommand.Ok;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return StatusAtCommand.InvalidParameter;
                }
                catch (SingleLineConstraintException)
                {
                    // The value is stored before the pinout check throws: pins are written one
                    // at a time, so a moved function is held twice until its old pin is written.
                    return StatusAtCommand.Ok;
                }
            }
            switch (mnemonic)
            {
                case "WR": Save(); return StatusAtCommand.Ok;
                case "RE": Defaults(); return StatusAtCommand.Ok;
                case "DC": case "FR": Revert(); return StatusAtCommand.Ok;
                case "AC": case "AI": case "CN": return StatusAtCommand.Ok;
            }
            return StatusAtCommand.InvalidCode;
        }

        /// <summary>
        /// The VR text of command mode, in the lines that VR_Response.Parse reads.
        /// </summary>
        public string VrText()
        {
            var d = Firmware.ToDictionary();
            return "\r\nVR\r\nTarget module: " + d["TargetModule"] + "\r\nProject: " + d["Project"] + "\r\nBuild type: " + d["BuildType"]
                + "\r\nBuild time: " + d["BuildTime"] + "\r\nS/W version: " + d["FwVersion"]
                + "\r\nM/B version: " + ((byte)Firmware.TagId).ToString("X2") + "\r\nOK.\r\n>";
        }

        /// <summary>
        /// The 9-byte VR value of packet mode, in the layout that VR_PmResponse.Parse reads.
        /// </summary>
        public byte[] VrBytes()
        {
            var days = (uint)(Firmware.BuildTime.Date - BuildTimeStamp.ZERO_DATE).Days;
            var stamp = BitConverter.GetBytes((days << 16) + (uint)(Firmware.BuildTime.TimeOfDay.TotalSeconds / 2));
            return new[] { (byte)FwDevDesVerId.Above30, (byte)Firmware.BoardId, (byte)Firmware.TagId, VR_PmResponse.S_DUMB_PROJECT_ID,
                (byte)Firmware.FwVersion, stamp[3], stamp[2], stamp[1], stamp[0] };
        }

        /// <summary>
        /// The IO sample of the pins set to an input or output mode. Nothing is wired to them, so
        /// levels are low and the ADC and counters read 0; outputs read as they are set.
        /// </summary>
        public IoData Sample()
        {
            var items = new List<IIODataItem>();
            foreach (var p in Items.Values.Where(x => x.Group == GroupName.PinIoControl))
            {
                var pin = (byte)AtStaticLibrary.PinNumber(p.Mnemonic);
                switch ((PinMode)p.ParamValue)
                {
                    case PinMode.ADC: items.Add(new Analog(pin, IoDataLineMode.ADC, 0)); break;
                    case PinMode.CounterInput1: items.Add(new Counter(pin, IoDataLineMode.CounterInput1, 0)); break;
                    case PinMode.CounterInput2: items.Add(new Counter(pin, IoDataLineMode.CounterInput2, 0)); break;
                    case PinMode.DigitalInput: items.Add(new Digital(pin, IoDataLineMode.DigitalInput, DigitalLineDirection.Input, DigitalLineLevel.Low)); break;
                    case PinMode.DigitalOutputLow: items.Add(new Digital(pin, IoDataLineMode.DigitalOutput, DigitalLineDirection.Output, DigitalLineLevel.Low)); break;
                    case PinMode.DigitalOutputHight: items.Add(new Digital(pin, IoDataLineMode.DigitalOutputHi, DigitalLineDirection.Output, DigitalLineLevel.Hi)); break;
                }
            }
            // What does not fit in one frame (45 bytes from the type on) is left out.
            int room = 38;
            return new IoData(items.TakeWhile(x => (room -= x.Serialize().Length) >= 0).ToList().AsReadOnly());
        }
    }

    /// <summary>
    /// A local AT answer (0x87, 0x88, 0x89); the public constructor of P0x87 takes neither another
    /// type nor a super value (VR).
    /// </summary>
    internal class AtAnswer : P0x87
    {
        public AtAnswer(FrameTypeId ft, byte fid, string mnemonic, int? value, int packLength, StatusAtCommand status, byte[] superValue = null)
            : base(ft, fid, mnemonic, value, packLength, status, superValue)
        {
        }
    }

    /// <summary>
    /// The serial side: "+++" toggles command mode, and outside it the applied AP value chooses
    /// transparent mode (input ignored) or packet mode. A written AP applies on leaving command
    /// mode, and on AC, AI and FR.
    /// </summary>
    internal class Module
    {
        private const string OK = "\r\nOK.\r\n>";
        private const string ERROR = "\r\nERROR.\r\n>";
        private const byte TEMPERATURE = 25, VBAT = 168; // 25 degrees C, 3.3 V (51 steps a volt)
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        private static readonly byte[] ESCAPED = { 0x7E, 0x7D, 0x11, 0x13 };

        private readonly Node _local;
        private readonly Dictionary<ushort, Node> _remotes = new Dictionary<ushort, Node>();
        private readonly Stream _out;
        private readonly List<byte> _line = new List<byte>();
        private readonly List<byte> _frame = new List<byte>();
        private bool _cm;
        private int _plus;
        private int _ap;

        public Module(FwBoardId board, IEnumerable<ushort> remotes, Stream output)
        {
            _local = new Node(board, 0);
            // Each node is heard 5 dB weaker than the one before: -40, -45, ... dBm.
            foreach (var did in remotes)
                _remotes[did] = new Node(board, (byte)(-40 - 5 * _remotes.Count));
            _out = output;
        }

        public void Run(Stream input)
        {
            var buf = new byte[256];
            int n;
            while ((n = input.Read(buf, 0, buf.Length)) > 0)
            {
                for (int i = 0; i < n; i++)
                    Take(buf[i]);
            }
        }

        private void Take(byte b)
        {
            // Three '+' outside a frame enter command mode, or leave it (without an answer).
            _plus = b == '+' && _frame.Count == 0 ? _plus + 1 : 0;
            if (_plus == 3)
            {
                _plus = 0;
                _line.Clear();
                _cm = !_cm;
                if (_cm) Send(Latin1.GetBytes("\r\nCommand mode.\r\n>"));
                else _ap = _local.Items["AP"].ParamValue;
            }
            else if (_cm)
            {
                if (b != '\r')
                {
                    _line.Add(b);
                    return;
                }
                var line = Latin1.GetString(_line.ToArray());
                _line.Clear();
                CmLine(line);
            }
            else if (_ap == 1 || _ap == 2)
            {
                PmByte(b);
            }
        }

        private void CmLine(string line)
        {
            string mnemonic;
            int? write;
            try
            {
                mnemonic = AtCommand.ParseMnemonic(line, out write);
            }
            catch (Exception)
            {
                Send(Latin1.GetBytes(ERROR));
                return;
            }
            if (mnemonic == "VR" && write == null)
            {
                Send(Latin1.GetBytes(_local.VrText()));
                return;
            }
            var status = Execute(mnemonic, write, out var value, out _);
            if (mnemonic == "CN" || mnemonic == "FR")
                _cm = false;
            else
                Send(Latin1.GetBytes(status != StatusAtCommand.Ok ? ERROR : value.HasValue ? value + "\r\n>" : OK));
        }

        private StatusAtCommand Execute(string mnemonic, int? write, out int? value, out int packLength)
        {
            var status = _local.Execute(mnemonic, write, out value, out packLength);
            if (mnemonic == "AC" || mnemonic == "AI" || mnemonic == "FR")
                _ap = _local.Items["AP"].ParamValue;
            return status;
        }

        private void PmByte(byte b)
        {
            if (_frame.Count == 0 && b != Packet.SOF)
                return;
            _frame.Add(b);
            if (_frame.Count < 3)
                return;
            var len = Packet.TryFrameLength(_frame.ToArray(), 0);
            if (len < 0)
            {
                _frame.Clear();
                return;
            }
            if (_frame.Count < len)
                return;
            var data = _frame.ToArray();
            _frame.Clear();
            IPacket request;
            try
            {
                request = Packet.ParseAny(data);
            }
            catch (Exception)
            {
                return; // a damaged frame gets no answer
            }
            var answer = Answer(request);
            if (answer != null)
                Send(Escape(answer.Serialize()));
        }

        private IPacket Answer(IPacket request)
        {
            switch (request)
            {
                case P0x07 at:
                {
                    var ft = (FrameTypeId)((byte)at.FrameType | 0x80);
                    if (at.Mnemonic == "VR")
                        return new AtAnswer(ft, at.Fid, at.Mnemonic, null, 9, StatusAtCommand.Ok, _local.VrBytes());
                    var status = Execute(at.Mnemonic, at.ParamValue, out var value, out var packLength);
                    return new AtAnswer(ft, at.Fid, at.Mnemonic, value, packLength, status);
                }
                case P0x17 rat:
                {
                    // A node that is not there answers nothing.
                    if (!_remotes.TryGetValue(rat.DestinationId, out var node))
                        return null;
                    var did = rat.DestinationId;
                    if (rat.Mnemonic == "IO")
                        return new P0x83(did, node.Rssi, RfOptions.None, TEMPERATURE, VBAT, node.Sample());
                    if (rat.Mnemonic == "VR")
                        return new P0x97(did, node.Rssi, RfOptions.None, rat.Mnemonic, StatusAtCommand.Ok, null, 9, node.VrBytes());
                    var status = node.Execute(rat.Mnemonic, rat.ParamValue, out var value, out var packLength);
                    return new P0x97(did, node.Rssi, RfOptions.None, rat.Mnemonic, status, value, packLength);
                }
                case P0x01 _:
                case P0x0F _:
                {
                    // Transmit status: delivered to a node that is there, or sent without acknowledge.
                    var df = (PacketFidDid)request;
                    if (df.Fid == 0)
                        return null;
                    var ok = _remotes.ContainsKey(df.DestinationId) || (request as IRfOptions)?.Options.HasFlag(RfOptions.DisabledAcknowledge) == true;
                    return new P0x8B(df.Fid, df.DestinationId, 0, ok ? StatusAtCommand.Ok : StatusAtCommand.TxFailure);
                }
            }
            return null;
        }

        /// <summary>
        /// With AP = 2 every byte after the start delimiter that is 0x7E, 0x7D, 0x11 or 0x13 goes
        /// out as 0x7D and the byte XOR 0x20.
        /// </summary>
        private byte[] Escape(byte[] frame)
        {
            if (_ap != 2)
                return frame;
            var result = new List<byte> { frame[0] };
            foreach (var b in frame.Skip(1))
            {
                if (ESCAPED.Contains(b))
                    result.AddRange(new[] { (byte)0x7D, (byte)(b ^ 0x20) });
                else
                    result.Add(b);
            }
            return result.ToArray();
        }

        private void Send(byte[] data)
        {
            _out.Write(data, 0, data.Length);
            _out.Flush();
        }
    }
}

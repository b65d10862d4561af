using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sellezo.SerialStarSdk {
    /// <summary>
    /// Received I/O sample from a remote node: the common sender/RSSI/options header, then one
    /// temperature byte, one battery byte and the pin records to the end of the frame.
    /// </summary>
    public class P0x83 : PacketSidRssiOption, ISamplingResponse, IResponse {

        const int TEMR_POS = 8;     // position of the specific data in the input byte[] data. Temperature value
        const int VBAT_POS = 9;     // position of the specific data in the input byte[] data. Vbat value
        const int DATA_POS = 10;     // position of the specific data in the input byte[] data. I/O data from the remote node


        #region Parse-Serialize
        /// <summary>
        /// Parse the data corresponded to instance of the P0x83 class.<br/>
        /// The data is presented as byte[].<br/>
        /// Returns instance of the P0x83 class.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantCast")]
        public static P0x83 Parse(byte[] data) {
            //Common part of the frame
            PacketSidRssiOption.Parse(data, out ushort sid, out byte rssi, out RfOptions options);

            //Specific properties of the A.I. sampling frame
            var temperature = data[TEMR_POS]; //  Temperature
            // Both temperature and battery are single bytes; anything past DATA_POS is read as I/O
            // records.
            var vbat = data[VBAT_POS]; //  Vbat value

            // The pin records are read from DATA_POS until the end of the data, so their count
            // follows from the frame length, not from a count field.
            var ioData = IoData0x83.IoData.Parse(data, DATA_POS);

            return new P0x83(sid, rssi, options, temperature, vbat, ioData);
        }

        #endregion // Parse-Serialize

        #region Constructor
        /// <summary>
        /// Default constructor of the P0x83 class<br/>
        /// </summary>
        public P0x83(ushort sid, byte rssi, RfOptions options, byte temperature, byte vbat, IoData0x83.IoData ioData)
            : this(FrameTypeId.P0x83_RxIoData, sid, rssi, options, temperature, vbat, ioData) {
        }

        /// <summary>
        /// Constructor for the descendants of the P0x83<br/>
        /// </summary>
        protected P0x83(FrameTypeId ft, ushort sid, byte rssi, RfOptions options, byte temperature, byte vbat, IoData0x83.IoData ioData) : base(ft, sid, rssi, options) {
            // The raw bytes are kept as received so that Serialize writes them back unchanged; the
            // converted values below are derived from them only once, here.
            Temperature  = temperature;
            Vbat = vbat;
            IoData = ioData;

            //значение температуры в °С (диапазон отрицательных значений в дополнительном коде)
            TemrC = FromTwos(Temperature);

            //напряжения пробной батареи в В
            VbatV = Math.Round(Vbat / (double)51, 2);

        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The temperature of the remote node in °C (the range of negative values is in the 2's complement code)
        /// </summary>
        public byte Temperature { get; }

        /// <summary>
        /// Vbat value
        /// </summary>
        public byte Vbat { get; }

        public IoData0x83.IoData IoData { get; }

        /// <summary>
        /// Calculated value for the Temperature parameter
        /// </summary>
        public int TemrC { get; }

        /// <summary>
        /// Calculated value for the Vbat parameter
        /// </summary>
        public double VbatV { get; }


        #endregion Properties

        /// <summary>
        /// A sample frame answers only a remote AT request whose mnemonic is "IO" and which was
        /// addressed to the node that sent this sample.
        /// </summary>
        public virtual bool IsResponse(IPacket request) {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            if (request.FrameType != FrameTypeId.P0x17_TxAtRem)
                return false;

            // The cast cannot yield null here, because only a P0x17 type id gets past the check
            // above.
            var at = request as P0x17;
            if (SenderId != at.DestinationId || at.Mnemonic != "IO")
                return false;

            return true;
        }

        public override string ToString() {
            var items = new List<string>();
            foreach (var item in IoData.Items) {
                object value = item is IoData0x83.ISamplingAnalog a ? a.AdcV + "V" : item is IoData0x83.ISamplingCounter c ? c.Count : ((IoData0x83.ISamplingDigital)item).Level;
                items.Add(string.Format("{0}:{1}={2}", item.PinNumber, item.LineMode, value));
            }
            return string.Format("Temperature {0}C, Vbat {1}V, IO: {2}", TemrC, VbatV, string.Join(" ", items));
        }

        /// <summary>
        /// The layout is the reverse of Parse: header body, temperature, battery, then each pin
        /// record in order.
        /// </summary>
        public override byte[] Serialize() {
            var list = new List<byte>();
            list.AddRange(Body);

            list.Add(Temperature);
            list.Add(Vbat);

            // Each item writes its own bytes. Digital items write only the pin number and the mode
            // byte, because their level is carried in the mode byte itself.
            foreach (var ioDataItem in IoData.Items) {
                list.AddRange(ioDataItem.Serialize());
            }

            return Packet.Serialize(list);
        }

    }
}

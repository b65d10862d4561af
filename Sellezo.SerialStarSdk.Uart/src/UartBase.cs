using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Sellezo.SerialStarSdk.Uart
{
    /// <summary>
    /// UART communication abstraction
    /// </summary>
    public abstract class UartBase : IDisposable
    {
        #region Const

        /// <summary>
        /// Default baud rate
        /// </summary>
        public const int DEFAULT_BAUD_RATE = 9600;

        /// <summary>
        /// Default RX timeout in milliseconds
        /// </summary>
        protected const int DEFAULT_RX_TIMEOUT = 100;

        /// <summary>
        /// Default delay in milliseconds between the '+' symbols of the "+++" sequence
        /// </summary>
        protected const int P3_DELAY_MS = 5;

        /// <summary>
        /// Error message
        /// </summary>
        private const string PORT_CLOSED = "Serial Port is closed";

        /// <summary>
        /// Error message
        /// </summary>
        private const string PORT_NOT_EXISTS = "Serial Port is not exists";

        /// <summary>
        /// Error message
        /// </summary>
        private const string PORT_ASYNC_IN_USE = "Async operation already is running";

        #endregion Const

        #region Private Fields

        /// <summary>
        /// UART port
        /// </summary>
        private readonly SerialPort _serialPort;

        /// <summary>
        /// Attempt to work with disposed object
        /// </summary>
        private bool _isDisposed = false;

        #endregion Private Fields

        #region Protected Fields

        /// <summary>
        /// Indicates if an application is running
        /// </summary>
        protected bool _isRunning;

        #endregion Protected Fields

        #region Protected Methods

        /// <summary>
        /// When data received from the port
        /// </summary>
        /// <param name="data">Received data</param>
        /// <param name="length">Effective length of data</param>
        protected abstract void OnDataReceived(byte[] data, int length);

        #endregion Protected Methods

        #region Ctor

        /// <summary>
        /// ISO-8859-1 maps every byte 0-255 to one character, so string writes and reads keep byte
        /// values unchanged.
        /// </summary>
        public static Encoding Encoding => Encoding.GetEncoding("ISO-8859-1");

        public static bool IsPortExists(string portName) => SerialPort.GetPortNames().Contains(portName);
        private readonly byte[] _readBuffer = new byte[RxBuffer.RX_BUFFER_SIZE];

        /// <summary>
        /// .Ctor
        /// </summary>
        /// <param name="portName">UART port</param>
        /// <param name="useCtsRts">Using hardward flow control via CTS/RTS</param>
        protected UartBase(string portName, bool useCtsRts)
        {
            if (string.IsNullOrEmpty(portName))
                throw new ArgumentNullException(nameof(portName));


            // With RequestToSend the driver drives RTS and waits on CTS; with None bytes are sent
            // regardless of the modem's readiness.
            var handshake = useCtsRts ? Handshake.RequestToSend : Handshake.None;
            _serialPort = new SerialPort
            {
                BaudRate = DEFAULT_BAUD_RATE,
                Encoding = Encoding,
                Handshake = handshake,
                PortName = portName,
                ReadTimeout = DEFAULT_RX_TIMEOUT,
                WriteTimeout = DEFAULT_RX_TIMEOUT,
                ReceivedBytesThreshold = 1
            };
            _serialPort.DataReceived += SerialPort_DataReceived;
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {            
            // Eof events carry no payload to read, so only Chars events are handled.
            if (e.EventType == SerialData.Chars)
            {                
                SerialPort port = sender as SerialPort;
                // Throws instead of reading partially when more bytes are waiting than the
                // 8096-byte buffer holds; the check happens before any data is taken from the
                // driver.
                if (_readBuffer.Length < port.BytesToRead)
                {
                    throw new UartRxBefferOverflowException($"{GetType()} buffer size is insufficient to receive data");
                }                                
                
                // Clears the buffer from the start up to the first zero byte. Bytes after an
                // earlier zero, or zero bytes inside received data, stop the clearing early, so
                // only the first len bytes handed to OnDataReceived are meaningful.
                for (int i = 0; i < _readBuffer.Length; i++)
                {
                    if (_readBuffer[i] == 0)
                    {
                        break;
                    }
                    else
                    {
                        _readBuffer[i] = 0;
                    }
                }                
                // BytesToRead is read again here, so len can differ from the value checked above,
                // but never exceeds the buffer; OnDataReceived gets the shared buffer, which is
                // overwritten by the next event.
                var len = port.Read(_readBuffer, 0, Math.Min(_readBuffer.Length, port.BytesToRead));                
                OnDataReceived(_readBuffer, len);
            }
        }

        #endregion Ctor

        #region Public

        /// <summary>
        /// Gets or sets the serial baud rate. <para />
        /// See <seealso cref="UART_BAUD_RATES"/>
        /// </summary>
        public int BaudRate
        {
            get { return _serialPort.BaudRate; }
            set
            {
                // Assigns only on change, so setting the same rate on an open port does nothing.
                if (_serialPort.BaudRate != value)
                {
                    _serialPort.BaudRate = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the port is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                var isOpen = false;
                try
                {
                    isOpen = _serialPort.IsOpen;
                }
                catch
                {
                    // Any exception while reading IsOpen is reported as closed instead of being
                    // thrown to callers.
                    return false;
                }
                return isOpen;
            }
        }

        /// <summary>
        /// Gets or sets the port name.
        /// </summary>
        public string PortName
        {
            get { return _serialPort.PortName; }
            set { _serialPort.PortName = value; }
        }
        #endregion Public

        #region Public Methods

        /// <summary>
        /// Opens a new serial port connection.
        /// </summary>
        public virtual void Open()
        {
            ThrowIfDisposed();
            // Fails with InvalidOperationException when the name is not among the system's port
            // names, before SerialPort.Open is tried.
            ThrowIfPortNotExists();
            if (!_serialPort.IsOpen)
            {
                // Buffers are discarded right after opening so stale bytes from before the open
                // are neither delivered nor sent.
                _serialPort.Open();
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
            }
        }

        /// <summary>
        /// Closes the port connection, sets the <see cref="IsOpen"/> property to false, and disposes of the internal stream object.
        /// </summary>
        public virtual void Close()
        {
            if (_isDisposed) return;

            // Close is skipped when the port has disappeared from the system, as closing a
            // vanished device is avoided.
            if (IsPortExists(PortName) && _serialPort.IsOpen)
            {
                _serialPort.Close();
            }
        }

        /// <summary>
        /// Writes data to the serial port
        /// </summary>
        public void Write(byte[] data)
        {
            // Throws from SerialPort when the port is closed or the write exceeds WriteTimeout of
            // 100 ms.
            _serialPort.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Send "+++" (<u>3+</u>) command to switch off transparent mode.
        /// <para />
        /// Sends the '+' symbol three times with a delay (5 ms if not specified) between the symbols.
        /// </summary>
        /// <param name="delayMs">delay in milliseconds between the '+' symbols, from 2 to <see cref="DEFAULT_RX_TIMEOUT"/></param>
        public void Write3Plus(int delayMs = P3_DELAY_MS)
        {
            // Accepts 2 to 100 ms inclusive; 100 is DEFAULT_RX_TIMEOUT.
            if (delayMs < 2 || delayMs > DEFAULT_RX_TIMEOUT) throw new ArgumentOutOfRangeException(nameof(delayMs));

            var data = new byte[] { 0x2B }; // +
            var times = 3;

            // Pending outgoing bytes are dropped first so nothing is sent in between or right
            // before the '+' symbols.
            DiscardOutBuffer();

            while (times-- > 0)
            {
                Write(data);

                // Sleeps only between symbols: with the default 5 ms, three '+' take about 10 ms
                // of waits and none after the last one.
                if (times > 0) Thread.Sleep(delayMs);
            }
        }


        #endregion Public Methods

        #region Unsafe

        /// <summary>
        /// Discards data from the serial driver's receive buffer.
        /// </summary>
        /// <remarks>Unsafe for using outside</remarks> 
        protected void DiscardInBuffer()
        {
            _serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Discards data from the serial driver's transmit buffer.
        /// </summary>
        /// <remarks>Unsafe for using outside</remarks> 
        protected void DiscardOutBuffer()
        {
            _serialPort.DiscardOutBuffer();
        }

        #endregion

        #region Safe Methods

        protected void ThrowIfClosed()
        {
            if (!IsOpen)
                throw new InvalidOperationException(PORT_CLOSED);
        }

        protected void ThrowIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        protected void ThrowIfPortNotExists()
        {
            if (!IsPortExists(PortName))
                throw new InvalidOperationException(PORT_NOT_EXISTS);
        }

        protected void ThrowIfIsRunning()
        {
            if (_isRunning)
                throw new InvalidOperationException(PORT_ASYNC_IN_USE);
        }

        #endregion Safe Methods

        #region IDisposable Pattern

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the port; the finalizer path returns without
            // touching it.
            if (!disposing)
                return;
            
            if (_isDisposed)
                return;
            try
            {
                Close();
                _serialPort?.Dispose();
            }
            catch (Exception)
            {
                // Exceptions from Close or port disposal are swallowed; the finally block still
                // marks the object disposed, so a second call does nothing.
                return;
            }
            finally
            {
                _isDisposed = true;
            }
        }

        #endregion IDisposable Pattern

        /// <summary>
        /// Supported UART baud rates
        /// </summary>
        public static readonly int[] UART_BAUD_RATES = new int[] { 9600, 19200, 38400, 57600, 115200, 230400 };
    }
}

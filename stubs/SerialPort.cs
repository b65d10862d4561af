// STAND-IN, not product code: the serial port that UartBase uses when the Uart assembly is built
// off Windows (see README). Mono's own System.IO.Ports.SerialPort cannot carry UartBase: it throws
// on ReceivedBytesThreshold, never raises DataReceived and cannot open a pseudo terminal. This one
// opens PortName (a device path such as /dev/ttyS80), reads it on a background thread and raises
// DataReceived for every chunk. Baud rate and handshake are kept as values only.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    /// <summary>
    /// Bytes go from a background poll-and-read loop, started by Open, into a queue guarded by a
    /// lock, and leave through Read; Close stops that loop, joining it unless called from it,
    /// before closing the descriptor.
    /// </summary>
    internal delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    internal class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs(SerialData eventType) => EventType = eventType;

        public SerialData EventType { get; }
    }

    internal class SerialPort : IDisposable
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1, POLL_MS = 20;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int Fd; public short Events; public short Revents; }

        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int poll(ref PollFd fds, uint nfds, int timeout);

        private readonly Queue<byte> _rx = new Queue<byte>();
        private int _fd = -1;
        private Thread _reader;
        private volatile bool _stop;

        public event SerialDataReceivedEventHandler DataReceived;

        public int BaudRate { get; set; } = 9600;
        /// <summary>
        /// Null by default here, whereas .NET's SerialPort defaults to ASCII encoding.
        /// </summary>
        public Encoding Encoding { get; set; }
        public Handshake Handshake { get; set; }
        public string PortName { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public bool IsOpen => _fd >= 0;

        public int BytesToRead
        {
            get { lock (_rx) return _rx.Count; }
        }

        /// <summary>
        /// The same devices that Mono's SerialPort lists.
        /// </summary>
        public static string[] GetPortNames() =>
            Directory.GetFiles("/dev").Where(x => x.StartsWith("/dev/ttyS") || x.StartsWith("/dev/ttyUSB") || x.StartsWith("/dev/ttyACM")).ToArray();

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The port is already open.");
            var fd = open(PortName, O_RDWR | O_NOCTTY);
            if (fd < 0) throw new IOException($"{PortName}: {new Win32Exception(Marshal.GetLastWin32Error()).Message}");
            _fd = fd;
            _stop = false;
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort " + PortName };
            _reader.Start();
        }

        private void ReadLoop()
        {
            var buf = new byte[4096];
            while (!_stop)
            {
                var pfd = new PollFd { Fd = _fd, Events = POLLIN };
                if (poll(ref pfd, 1, POLL_MS) <= 0 || _stop) continue;
                var n = read(_fd, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    Thread.Sleep(POLL_MS);
                    continue;
                }
                lock (_rx)
                {
                    for (int i = 0; i < n; i++) _rx.Enqueue(buf[i]);
                }
                DataReceived?.Invoke(this, new SerialDataReceivedEventArgs(SerialData.Chars));
            }
        }

        /// <summary>
        /// Unlike .NET's SerialPort, which blocks until data arrives or ReadTimeout passes, this
        /// returns 0 at once on an empty queue and never reads ReadTimeout.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (_rx)
            {
                var n = Math.Min(count, _rx.Count);
                for (int i = 0; i < n; i++) buffer[offset + i] = _rx.Dequeue();
                return n;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            var data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            if (write(_fd, data, (IntPtr)count) != count) throw new IOException($"{PortName}: write failed.");
        }

        public void DiscardInBuffer()
        {
            lock (_rx) _rx.Clear();
        }

        /// <summary>
        /// Empty here, while .NET's SerialPort discards the transmit buffer.
        /// </summary>
        public void DiscardOutBuffer()
        {
        }

        public void Close()
        {
            if (!IsOpen) return;
            _stop = true;
            if (Thread.CurrentThread != _reader) _reader.Join();
            close(_fd);
            _fd = -1;
            DiscardInBuffer();
        }

        public void Dispose() => Close();
    }
}

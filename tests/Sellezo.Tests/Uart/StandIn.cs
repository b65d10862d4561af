using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Sellezo.Tests.Uart
{
    /// <summary>
    /// Starts the module stand-in through stubs/standin.sh on a pseudo terminal of its own
    /// (/dev/ttySNNNN) and stops it on Dispose.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private static readonly Random Rnd = new Random();
        private readonly Process _process;

        public StandIn(string board = "MB30", string remotes = "0x0002,0x0003")
        {
            lock (Rnd)
            {
                do Port = "/dev/ttyS" + Rnd.Next(1000, 10000);
                while (File.Exists(Port));
            }
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "MbStudio.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            _process = Process.Start(new ProcessStartInfo("bash", $"\"{dir}/stubs/standin.sh\" {Port} {board} \"{remotes}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            // The stand-in says "ready" on stderr once it reads its input.
            string line;
            while ((line = _process.StandardError.ReadLine()) != null && !line.Contains("ready")) { }
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(20);
            if (line == null || !File.Exists(Port)) throw new InvalidOperationException("The module stand-in did not start on " + Port);
        }

        public string Port { get; }

        public void Dispose()
        {
            // SIGTERM lets socat remove the device link; the stand-in ends with its input.
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            _process.WaitForExit(3000);
            _process.Dispose();
        }
    }
}

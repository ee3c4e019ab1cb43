using System;
using System.Diagnostics;
using System.IO;

namespace Norvavan.Tracking.Tests
{
    /// <summary>
    /// Runs stubs/device/modbus_device.py for one device type on a free port of 127.0.0.1; the
    /// registers it serves can be changed while it runs with Set.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private readonly Process process;
        private readonly string registers = Path.GetTempFileName();
        private bool stopped;

        public int Port { get; private set; }

        public DeviceStandIn(string type)
        {
            // The test assembly is in tests/Norvavan.Tracking.Tests/bin/Debug/net48/.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DeviceStandIn).Assembly.Location), "../../../../.."));
            ProcessStartInfo start = new ProcessStartInfo("python3",
                "\"" + Path.Combine(root, "stubs/device/modbus_device.py") + "\" --port 0 --type " + type + " --registers \"" + registers + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            string line = process.StandardOutput.ReadLine() ?? "";
            if (!line.StartsWith("listening on 127.0.0.1:"))
                throw new InvalidOperationException("device stand-in did not start: " + line);
            Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
        }

        /// <summary>
        /// Lines "address value [value ...]", loaded over the current registers at the next request.
        /// </summary>
        public void Set(params string[] lines)
        {
            File.WriteAllLines(registers, lines);
        }

        /// <summary>
        /// Stops the stand-in; its port then refuses connections at once.
        /// </summary>
        public void Dispose()
        {
            if (stopped)
                return;
            stopped = true;
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            process.Dispose();
            File.Delete(registers);
        }
    }
}

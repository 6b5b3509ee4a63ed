using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace VFD_Setup.Tests
{
    /// <summary>
    /// The device stand-in (stubs/start-device) on Port, with its state and log in a new folder.
    /// </summary>
    public sealed class Display : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "vfd-display-" + Guid.NewGuid().ToString("N"));
        readonly Process socat;

        public static string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));

        public Display(params string[] state)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(StatePath, state);
            socat = Process.Start(new ProcessStartInfo(Path.Combine(Repo, "stubs", "start-device"), Port + " " + Folder) { UseShellExecute = false });
            for (int i = 0; i < 200 && !(File.Exists(Port) && Log.Length > 0); i++) Thread.Sleep(100);
        }

        string StatePath { get { return Path.Combine(Folder, "state.txt"); } }

        public string this[string key]
        {
            get
            {
                // The display rewrites the file after each command, so a read may fall in between.
                for (int i = 0; ; i++)
                {
                    string line = File.ReadAllLines(StatePath).FirstOrDefault(l => l.StartsWith(key + "="));
                    if (line != null || i == 20) return line.Substring(key.Length + 1);
                    Thread.Sleep(100);
                }
            }
            set { File.WriteAllLines(StatePath, File.ReadAllLines(StatePath).Where(l => !l.StartsWith(key + "=")).Concat(new[] { key + "=" + value })); }
        }

        /// <summary>Text as the hex a message is kept in.</summary>
        public static string Hex(string text, string encoding = "ascii")
        {
            return string.Concat(System.Text.Encoding.GetEncoding(encoding).GetBytes(text).Select(b => b.ToString("X2")));
        }

        /// <summary>The state's value once it is the expected one, or after 3 s.</summary>
        public string Await(string key, string value)
        {
            for (int i = 0; i < 30 && this[key] != value; i++) Thread.Sleep(100);
            return this[key];
        }

        /// <summary>The commands the display received, in order, after its start.</summary>
        public string[] Log
        {
            get { string log = Path.Combine(Folder, "device.log"); return File.Exists(log) ? File.ReadAllLines(log) : new string[0]; }
        }

        public void Dispose()
        {
            if (!socat.HasExited) socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
        }
    }
}

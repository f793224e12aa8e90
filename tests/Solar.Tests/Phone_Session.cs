using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Phone;
using Xunit;

// The app keeps its state in static members and environment settings, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solar.Tests
{
    /// <summary>
    /// Drives the app through the phone stand-in on a preferences folder of its own, which stays
    /// across restarts.
    /// </summary>
    public class Phone_Session : IDisposable
    {
        private string Folder { get; } = Path.Combine(Path.GetTempPath(), "solar-" + Guid.NewGuid().ToString("N"));

        private Phone_Device Device { get; set; }

        public string Screen { get; private set; }

        static Phone_Session()
        {
            // The test waits on a pool thread, so the pool gets room for the app's timers.
            ThreadPool.SetMinThreads(8, 8);
        }

        public Phone_Session(string Geolocation = null)
        {
            Environment.SetEnvironmentVariable("PREFERENCES_DIR", Folder);
            Environment.SetEnvironmentVariable("GEOLOCATION", Geolocation);
            Restart();
        }

        public string Restart()
        {
            Device?.Dispose();
            Device = new Phone_Device();
            return Screen = Device.Show();
        }

        public string Send(params string[] Commands)
        {
            foreach (string Command in Commands)
                Screen = Device.Send(Command);
            return Screen;
        }

        /// <summary>
        /// Agrees to the terms and opens the Solar Calculator with new setups.
        /// </summary>
        public string OpenCalculator(int Setups)
        {
            Send("tap I Agree.", "tap Applications", "tap Solar Calculator");
            for (int Count = 0; Count < Setups; Count++)
                Send("tap U+F0415");
            return Screen;
        }

        /// <summary>
        /// The number of the first element on the screen after the line that starts with Text.
        /// </summary>
        public string After(string Text)
        {
            string[] Lines = Screen.Split('\n');
            int Start = Array.FindIndex(Lines, Line => Line.StartsWith(Text));
            return Regex.Match(Lines.Skip(Start + 1).First(Line => Line.StartsWith("[")), @"^\[(\d+)\]").Groups[1].Value;
        }

        /// <summary>
        /// Types Value into the row whose label starts with Header and taps the row's save button.
        /// </summary>
        public string Save(string Header, string Value)
        {
            string Entry = After(Header);
            return Send($"type {Entry} {Value}", $"tap {int.Parse(Entry) + 1}");
        }

        public void Dispose()
        {
            Device.Dispose();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using MidaDex.Server;

namespace MidaDex.Mobile.Tests.Jobs
{
    /// <summary>
    /// The app as a person uses it: the device program (stubs/Device) in its own process on a fresh data folder,
    /// commands typed one a line, against the backend stand-in hosted in this process at the address the app's
    /// Config.xml names. One server serves the whole run (it tells devices apart by their ids).
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        static readonly object _ServerGate = new object();
        static readonly StringBuilder _ServerLog = new StringBuilder();
        static BackendServer _Server;

        readonly Process _Process;
        readonly StringBuilder _Output = new StringBuilder();
        readonly object _OutputGate = new object();
        readonly Thread[] _Pumps;
        int _Read;

        public DeviceSession(params string[] options) : this(null, options)
        {
        }

        /// <param name="dataDirectory">The app's private storage; a new folder when null (a fresh install).</param>
        public DeviceSession(string dataDirectory, params string[] options)
        {
            EnsureServer();
            // new DeviceSession("--account", "a@b.c") binds to this constructor: an option is no data folder.
            if (dataDirectory?.StartsWith("--", StringComparison.Ordinal) == true)
            {
                options = new[] { dataDirectory }.Concat(options).ToArray();
                dataDirectory = null;
            }
            DataDirectory = dataDirectory ?? NewDataDirectory();
            var device = Path.Combine(RepositoryRoot, "stubs", "Device", "bin", "Debug", "net48");
            device = Directory.GetFiles(device, "Device.exe", SearchOption.AllDirectories).First();
            var start = new ProcessStartInfo("mono", $"\"{device}\" --data \"{DataDirectory}\" " + string.Join(" ", options))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = new UTF8Encoding(false),
            };
            start.EnvironmentVariables["HOME"] = DataDirectory;
            start.EnvironmentVariables["DEVICE_HOME_SET"] = "1";
            _Process = Process.Start(start);
            _Process.StandardInput.AutoFlush = true;
            _Pumps = new[] { new Thread(() => Pump(_Process.StandardOutput)), new Thread(() => Pump(_Process.StandardError)) };
            foreach (var pump in _Pumps)
            {
                pump.IsBackground = true;
                pump.Start();
            }
            Screen = NextScreen();
        }

        public string DataDirectory { get; }

        /// <summary>What the device shows now.</summary>
        public string Screen { get; private set; }

        /// <summary>Everything the server printed (PINs, exports, the request log) since the run began.</summary>
        public static string ServerLog { get { lock (_Server.Console) return _ServerLog.ToString(); } }

        public static string NewDataDirectory() => Path.Combine(Path.GetTempPath(), "midadex-device-" + Guid.NewGuid().ToString("N"));

        /// <summary>The number (N, N.M or N.M.K) of the first numbered element of the screen that shows the text.</summary>
        public static string Key(string screen, string text) =>
            screen.Split('\n').Where(l => l.Contains(text)).Select(l => Regex.Match(l, @"^\s*(\d+(\.\d+)*)\.\s")).FirstOrDefault(m => m.Success)?.Groups[1].Value
            ?? throw new Xunit.Sdk.XunitException($"No \"{text}\" on:\n{screen}");

        /// <summary>Runs one command and returns the screen after it.</summary>
        public string Do(string command)
        {
            _Process.StandardInput.WriteLine(command);
            return Screen = NextScreen();
        }

        /// <summary>A fresh install past the terms, the GDPR consent and the tutorial: the launch ad shows.</summary>
        public static DeviceSession Started(params string[] options)
        {
            var device = new DeviceSession(options);
            device.Do("tap 2");
            device.Do("tap 2");
            device.Do("tap 4");
            return device;
        }

        /// <summary>Waits for the launch ad's close button (disabled for a few seconds), then closes the ad: the fields list.</summary>
        public string CloseLaunchAd()
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (Do("show").Contains("(disabled)") && DateTime.UtcNow < deadline)
                Thread.Sleep(500);
            return Do("tap 3");
        }

        /// <summary>Opens the side menu and taps its entry.</summary>
        public string Menu(string entry)
        {
            Do("menu");
            return Do("tap " + Key(Screen, "| " + entry));
        }

        /// <summary>
        /// From the fields list (or the map) to the add form for the point tapped; fills and confirms it when a name
        /// is given (the map shows the new field), else returns the map's tip.
        /// </summary>
        public string AddField(string point, string name, string type = "Grains", string area = null)
        {
            if (!Screen.Contains("== Map view"))
                Do("tap " + Key(Screen, "] Map ["));
            var tip = Do("tap " + Key(Screen, "Add field"));
            Do("map " + point);
            Do("tap " + Key(Screen, "Confirm location"));
            if (name == null)
                return tip;
            Do("type 2 " + name);
            Do("tap " + Key(Screen, type));
            if (area != null)
                Do("type 6 " + area);
            return Do("tap " + Key(Screen, "Confirm field"));
        }

        public void Dispose()
        {
            try
            {
                if (!_Process.HasExited)
                {
                    _Process.StandardInput.WriteLine("quit");
                    if (!_Process.WaitForExit(10000))
                        _Process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            _Process.Dispose();
        }

        string NextScreen()
        {
            var deadline = DateTime.UtcNow.AddSeconds(120);
            while (DateTime.UtcNow < deadline)
            {
                lock (_OutputGate)
                {
                    var text = _Output.ToString();
                    var prompt = text.IndexOf("\n> ", _Read, StringComparison.Ordinal);
                    if (prompt >= 0)
                    {
                        var screen = text.Substring(_Read, prompt + 1 - _Read);
                        _Read = prompt + 3;
                        return screen;
                    }
                    if (_Process.HasExited && _Pumps.All(p => !p.IsAlive))
                        throw new InvalidOperationException("The device ended:\n" + text);
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("The device did not answer:\n" + _Output);
        }

        void Pump(StreamReader reader)
        {
            var buffer = new char[4096];
            int n;
            while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
                lock (_OutputGate)
                    _Output.Append(buffer, 0, n);
        }

        static void EnsureServer()
        {
            lock (_ServerGate)
            {
                if (_Server != null)
                    return;
                var config = XDocument.Load(Path.Combine(RepositoryRoot, "MidaDex.Mobile", "src", "Config.xml"));
                var url = config.Descendants("Setting").First(s => (string)s.Attribute("Key") == "NetworkServicesConsts.BaseUrl").Attribute("Value").Value;
                var log = new StringWriter(_ServerLog);
                var deadline = DateTime.UtcNow.AddMinutes(3);
                while (true)
                {
                    var server = new BackendServer(url, log);
                    try
                    {
                        server.Start();
                        _Server = server;
                        return;
                    }
                    catch (Exception e) when ((e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException) && DateTime.UtcNow < deadline)
                    {
                        // another run holds the port: wait for it
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        static string RepositoryRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "MidaDex.Mobile.sln")))
                    dir = dir.Parent;
                return dir?.FullName ?? throw new DirectoryNotFoundException("MidaDex.Mobile.sln");
            }
        }
    }
}

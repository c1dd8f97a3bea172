// The device program (stand-in of an Android phone): `mono Device.exe [--lang en] [--account EMAIL]
// [--location LAT,LON] [--notifications on|off] [--data DIR]`. It prints the screen, then reads one command a line
// from standard input (a person types, or a file is piped in) and prints the screen after each.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace AndroidDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            DeviceOptions options;
            try
            {
                options = DeviceOptions.Parse(args);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("usage: Device.exe [--lang en] [--account EMAIL] [--location LAT,LON] [--notifications on|off] [--data DIR] [--settle MS]");
                return 2;
            }

            // The app's private files (Environment.SpecialFolder.Personal) are the user's home: run under the data folder's.
            Directory.CreateDirectory(options.DataDirectory);
            if (Environment.GetEnvironmentVariable("DEVICE_HOME_SET") != "1"
                && Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).TrimEnd('/') != options.DataDirectory.TrimEnd('/'))
                return RunWithHome(options.DataDirectory, args);

            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            Console.InputEncoding = new System.Text.UTF8Encoding(false);
            using (var phone = new Phone(options))
            {
                Console.Write(phone.Start());
                string line;
                // The prompt "> " says the device waits for a command; piped commands are echoed after it.
                Console.Write("> ");
                while (!phone.Closed && (line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "quit")
                        break;
                    if (line.Trim().Length == 0)
                        continue;
                    if (Console.IsInputRedirected)
                        Console.WriteLine(line.Trim());
                    Console.Write(phone.Execute(line));
                    Console.Write("> ");
                }
            }
            return 0;
        }

        static int RunWithHome(string home, string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["DEVICE_HOME_SET"] = "1";
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}

// Stand-in of the app's backend (stubs/Server): the console program. Run with
//   mono Server.exe [--url http://127.0.0.1:5080/]
// It serves until it is stopped (Ctrl+C or a signal); login PINs and record exports are printed here.
using System;
using System.Threading;

namespace MidaDex.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = BackendServer.DefaultUrl;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--url" && i + 1 < args.Length) url = args[++i];
                else if (args[i].StartsWith("--url=")) url = args[i].Substring("--url=".Length);
                else
                {
                    Console.Error.WriteLine("usage: mono Server.exe [--url http://127.0.0.1:5080/]");
                    return 2;
                }
            }
            var stopped = new ManualResetEvent(false);
            using (var server = new BackendServer(url))
            {
                server.Start();
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                Console.WriteLine($"[server] backend stand-in listening on {server.Url}");
                foreach (var endpoint in server.Endpoints) Console.WriteLine("[server]   " + endpoint);
                Console.WriteLine("[server] premium codes: " + string.Join(", ", server.PremiumCodes));
                stopped.WaitOne();
            }
            Console.WriteLine("[server] stopped");
            return 0;
        }
    }
}

// Stand-in dictation server: starts the server on 127.0.0.1 at the port of its settings
// (DrabeTiaServer.exe.config, or -port N) over its data folder (-data DIR), until Enter or Ctrl+C.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace DrabeTia.Server
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            var port = int.Parse(Argument(args, "-port") ?? settings["Port"] ?? "8080");
            var folder = Argument(args, "-data") ?? settings["DataFolder"] ?? "DrabeTiaServerData";
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            using (var server = new DictationServer(folder, port, settings["Facility"] ?? "Demo", settings["BlackberryLicense"] ?? string.Empty))
            {
                server.Log = Console.Out;
                server.Start();
                Console.WriteLine("Dictation server stand-in at http://127.0.0.1:{0}/drabetia over {1}", port, folder);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                // Without a console to read (started in the background) only Ctrl+C or a kill ends it.
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
            return 0;
        }

        private static string Argument(string[] args, string name)
        {
            var index = Array.FindIndex(args, arg => string.Equals(arg, name, StringComparison.OrdinalIgnoreCase));
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}

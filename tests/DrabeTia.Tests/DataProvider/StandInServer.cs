/*
 * Gives each test its own running dictation server: a GUID-named temporary folder gets the CSV
 * data shipped with the tests, a DictationServer serves it on a free loopback port, and Client is
 * a DataProviderClient set up like the typist program's. Dispose stops the server and removes the
 * folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Data.Constants;
using DrabeTia.Server;

namespace DrabeTia.Tests.DataProvider
{
    /// <summary>
    /// The stand-in dictation server on a free port of 127.0.0.1 over a copy of its data, and the
    /// typist client's DataProviderClient pointed at it, logged in as typist 101.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        /// <summary>
        /// Sent as the web service credentials by every client that NewClient makes.
        /// </summary>
        public const int TypistId = 101;
        public const string SecurityCode = "4321";

        private readonly DictationServer server;

        public StandInServer()
        {
            Folder = Path.Combine(Path.GetTempPath(), "DrabeTiaServer" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Only *.csv files are copied, so every instance starts from the same data and writes
            // only to its own copy.
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DrabeTiaServerData"), "*.csv"))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            DownloadFolder = Directory.CreateDirectory(Path.Combine(Folder, "Client")).FullName;
            // Found before the server starts, because both the server and the client URL need it.
            Port = FreePort();
            server = new DictationServer(Folder, Port);
            server.Start();
            Client = NewClient(string.Format("http://127.0.0.1:{0}/drabetia", Port));
        }

        public string Folder { get; private set; }

        public string DownloadFolder { get; private set; }

        public int Port { get; private set; }

        public DataProviderClient Client { get; private set; }

        /// <summary>The client as the typist program creates it, with the typist's credentials.</summary>
        public DataProviderClient NewClient(string serverUrl)
        {
            var client = DataProviderClient.Create(Clients.UpgradeCodeClientGuid);
            client.ServerUrl = serverUrl;
            client.WsUserId = TypistId;
            client.WsPassword = SecurityCode;
            client.FilePath = DownloadFolder;
            return client;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port, and the listener is stopped at once to
            // leave that port for DictationServer.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server works over Folder, so it is disposed before the folder is deleted with
            // all its contents.
            server.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}

// Stand-in for SQL Server: a small server on 127.0.0.1 that speaks TDS to System.Data.SqlClient and
// keeps each database in a SQLite file. Usage: SqlServer.exe PORT [DATA_FOLDER]
// (port 0 picks a free port; the first line printed names the port in use).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    public class Server : IDisposable
    {
        readonly TcpListener listener;
        public readonly string DataFolder;
        /// <summary>
        /// Error tokens always name the server localhost, whereas SQL Server reports its own
        /// instance name.
        /// </summary>
        public string Name => "localhost";
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
        volatile bool stopped;

        public Server(int port, string dataFolder)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "tds-accept" }.Start();
        }

        void Accept()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (stopped) return; continue; }
                client.NoDelay = true;
                new Thread(() =>
                {
                    using (client)
                    using (var stream = client.GetStream())
                        new TdsSession(stream, this).Run();
                }) { IsBackground = true, Name = "tds-session" }.Start();
            }
        }

        /// <summary>A session's engine over the SQLite file of <paramref name="database"/>.</summary>
        public Engine Open(string database)
        {
            foreach (var c in Path.GetInvalidFileNameChars()) database = database.Replace(c, '_');
            return new Engine(Path.Combine(DataFolder, database + ".sqlite"), database);
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: SqlServer.exe PORT [DATA_FOLDER]");
                return 2;
            }
            var server = new Server(port, args.Length > 1 ? args[1] : null);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", data in " + server.DataFolder);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

// The database of the program's tests: the SQL Server stand-in (stubs/SqlServer), with the
// schema that DbUp applies from the scripts embedded in the program.
using System;
using System.Data.SqlClient;
using System.IO;
using BackgroundMusicSystem.Database;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>Starts the stand-in on a free port with an empty data folder and points the program's settings at it.</summary>
    public sealed class DatabaseFixture : IDisposable
    {
        readonly SqlServer.Server server;
        public int Port => server.Port;

        public DatabaseFixture()
        {
            // The in-process server, the zone players' starts and their BASS syncs all run on pool
            // threads: enough of them from the start that one slow test machine doesn't queue them.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            server = new SqlServer.Server(0, Path.Combine(Path.GetTempPath(), "bms-db-tests-" + Guid.NewGuid().ToString("N")));
            server.Start();
            Properties.Settings.Default.Database_Connection_String = ConnectionString("bms");
            Properties.Settings.Default.Standby_Connection_String = ConnectionString("bms");
            new CheckUpgrade { ConnectionString = ConnectionString("bms") }.UpgradeDatabase();
        }

        public string ConnectionString(string catalog) =>
            $"Data Source=127.0.0.1,{server.Port};Initial Catalog={catalog};User ID=sa;Password=bms;Connect Timeout=5";

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
        }
    }
}

// The start's own steps (BMS.Main up to the licence check and the registration after it), run
// through the program's code against the SQL Server stand-in.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using Dapper;
using Microsoft.CSharp;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [Collection("Program database")]
    public class ProgramStartTests
    {
        readonly DatabaseFixture db;
        public ProgramStartTests(DatabaseFixture db) { this.db = db; }

        static void RunStartStep(string name)
        {
            typeof(BMS).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// One start of the program, in an application domain whose config is the program's built
        /// BackgroundMusicSystem.exe.config, its connection strings pointed at the database's port as
        /// start.sh points them. Mono's settings provider reads the config beside the domain's entry
        /// assembly, so the entry is an empty program with that file beside it.
        /// </summary>
        public class ProgramStart : MarshalByRefObject
        {
            public static ProgramStart Run(string folder, int port)
            {
                string entry = Path.Combine(folder, "start.exe");
                if (!File.Exists(entry))
                {
                    Directory.CreateDirectory(folder);
                    new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = entry }, "static class Start { static void Main() { } }");
                    string config = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackgroundMusicSystem.exe.config"));
                    File.WriteAllText(entry + ".config", config.Replace("127.0.0.1,1433", "127.0.0.1," + port));
                }
                var domain = AppDomain.CreateDomain("BackgroundMusicSystem.exe", null,
                    new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = entry + ".config" });
                domain.ExecuteAssembly(entry);
                return (ProgramStart)domain.CreateInstanceAndUnwrap(typeof(ProgramStart).Assembly.FullName, typeof(ProgramStart).FullName);
            }

            /// <summary>The start's settings step; returns the version that the saved settings held before it.</summary>
            public string UpgradeSettings()
            {
                string saved = Properties.Settings.Default.ApplicationVersion;
                RunStartStep("UpgradeSettings");
                return saved;
            }

            /// <summary>Opens the Settings screen, reads the rows' values, enters the new ones (if any) and closes it.</summary>
            public object[] SettingsScreen(string[] rows, object[] values)
            {
                using (var settings = new frmSettings())
                {
                    settings.Show();
                    Application.DoEvents();
                    var shown = rows.Select(row => settings.IGrid1.Cells[row, 1].Value).ToArray();
                    for (int i = 0; values != null && i < rows.Length; i++)
                        settings.IGrid1.Cells[rows[i], 1].Value = values[i];
                    settings.Close();
                    return shown;
                }
            }
        }

        [Fact]
        public void SettingsChangedInTheSettingsScreenAreThereAtTheNextStart()
        {
            // The saved user.config goes under XDG_DATA_HOME.
            string folder = Path.Combine(Path.GetTempPath(), "bms-settings-" + Guid.NewGuid().ToString("N"));
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            try
            {
                var rows = new[] { "fadeoutonstopseconds", "audiodirectory", "messagequeue", "proxyserver" };
                var values = new object[] { 5.5, "/srv/audio", "host=127.0.0.1;port=5799", "proxy.example" };
                var first = ProgramStart.Run(folder, db.Port);
                first.UpgradeSettings();
                first.SettingsScreen(rows, values);

                var second = ProgramStart.Run(folder, db.Port);
                Assert.Equal(typeof(BMS).Assembly.GetName().Version.ToString(), second.UpgradeSettings());
                Assert.Equal(values, second.SettingsScreen(rows, null));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }

        [Fact]
        public void DatabaseUpgradeAppliesTheEmbeddedSchema()
        {
            string catalog = "start_" + Guid.NewGuid().ToString("N");
            string saved = Properties.Settings.Default.Database_Connection_String;
            Properties.Settings.Default.Database_Connection_String = db.ConnectionString(catalog);
            try
            {
                RunStartStep("DatabaseUpgrade");
                using (var connection = DatabaseConnection.GetConnection())
                {
                    connection.Open();
                    Assert.Equal(0, connection.ExecuteScalar<int>("SELECT COUNT(*) FROM zones"));
                    Assert.True(connection.ExecuteScalar<int>("SELECT COUNT(*) FROM SchemaVersions") > 0);
                }
            }
            finally
            {
                Properties.Settings.Default.Database_Connection_String = saved;
            }
        }

        [Fact]
        public void FirstLicenceRegistersTheWorkstationAndCreatesItsLicensedZones()
        {
            MachineConfiguration.Machine_Name = "START-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MachineConfiguration.Register_Workstation(false, 41, 43);
            Zones.Zones_Configure_Zones_FirstTime();

            var workstation = machinesDb.Select_Workstation_Id(MachineConfiguration.Machine_Name);
            Assert.NotEqual(Guid.Empty, workstation);
            var zones = zonesDb.Select_Workstation_Zones(workstation);
            Assert.Equal(new[] { 41, 42, 43 }, zones.Select(z => z.Zone_Number).ToArray());
            Assert.Equal(zones.Select(z => z.Id), zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name).Select(z => z.Id));

            // The next start registers again; configuring again keeps the same zones.
            MachineConfiguration.Register_Workstation(false, 41, 43);
            Zones.Zones_Configure_Zones_FirstTime();
            Assert.Equal(zones.Select(z => z.Id), zonesDb.Select_Workstation_Zones(workstation).Select(z => z.Id));
        }
    }
}

// The start's own steps (BMS.Main up to the licence check and the registration after it), run
// through the program's code against the SQL Server stand-in.
using System;
using System.Linq;
using System.Reflection;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Tools;
using Dapper;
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

        [Fact]
        public void SettingsUpgradeRecordsTheProgramVersion()
        {
            // Upgrade reloads the stored settings, so the test database's connection is set again after it.
            string connection = Properties.Settings.Default.Database_Connection_String;
            Properties.Settings.Default.ApplicationVersion = "an earlier version";
            try
            {
                RunStartStep("UpgradeSettings");
                Assert.Equal(typeof(BMS).Assembly.GetName().Version.ToString(), Properties.Settings.Default.ApplicationVersion);
                Properties.Settings.Default.Reload();
                Assert.Equal(typeof(BMS).Assembly.GetName().Version.ToString(), Properties.Settings.Default.ApplicationVersion);
                Assert.False(string.IsNullOrEmpty(Properties.Settings.Default.Database_Connection_String));
            }
            finally
            {
                Properties.Settings.Default.Database_Connection_String = connection;
                Properties.Settings.Default.Standby_Connection_String = connection;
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

        [Fact]
        public void SavedZoneSettingsReadBackAndAZoneThatDoesNotSynchroniseIsLeftOutOfTheSync()
        {
            MachineConfiguration.Machine_Name = "ZONES-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MachineConfiguration.Register_Workstation(false, 51, 51);
            Zones.Zones_Configure_Zones_FirstTime();
            var zone = zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name).Single();

            zone.Name = "Shop floor";
            zone.Panning = -1f;
            zone.AGC_Aggression = PlayerSettings.AGC_Agression.Hard;
            zone.Synchronise_Schedule = false;
            Assert.True(Zones.Save_Zone_Settings(zone));

            var read = Zones.Get_Zone_Settings(zone.Id);
            Assert.Equal("Shop floor", read.Name);
            Assert.Equal(-1f, read.Panning);
            Assert.Equal(PlayerSettings.AGC_Agression.Hard, read.AGC_Aggression);
            Assert.DoesNotContain(zone.Id, zonesDb.Select_Zones_Number_To_Sync());
        }
    }
}

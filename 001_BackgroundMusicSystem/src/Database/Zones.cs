using System;
using System.Data.Common;
using System.Linq;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Tools;
using Dapper;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// Reads and writes one zone's output settings, and creates this workstation's zones the
    /// first time a licence is entered.
    /// </summary>
    internal sealed class Zones
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("Database");

        private const string ZoneColumns = @"fk_machine_Id = @fk_machine_Id, Zone_Number = @Zone_Number, Name = @Name, Synchronise_Schedule = @Synchronise_Schedule,
                        Flags = @Flags, Panning = @Panning, Mono = @Mono, Endpoint_Type = @Endpoint_Type, Endpoint_Device = @Endpoint_Device,
                        AGC_Aggression = @AGC_Aggression, Music_TargetDB = @Music_TargetDB, BrickWallLimiterMusic = @BrickWallLimiterMusic,
                        BrickWallLimiterMusicTolerance = @BrickWallLimiterMusicTolerance, BrickWallLimiterZoneThreshold = @BrickWallLimiterZoneThreshold,
                        BrickWallLimiterZone = @BrickWallLimiterZone, VST_File = @VST_File, VST_Config = @VST_Config";

        /// <summary>
        /// Returns null when the zone has no row or the database cannot be reached.
        /// </summary>
        public static PlayerSettings Get_Zone_Settings(Guid zoneId)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        // No matching row gives null from FirstOrDefault, the same result as a
                        // failed connection.
                        return conn.Query<PlayerSettings>("SELECT * FROM zones WHERE Id = @zoneId", new { zoneId }).FirstOrDefault();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes every setting of the zone back to its row, matched on Id.
        /// </summary>
        public static bool Save_Zone_Settings(PlayerSettings settings)
        {
            // A true result only means the statement ran without an exception. An Id with no row
            // changes nothing and still returns true.
            return Execute("UPDATE zones SET " + ZoneColumns + " WHERE Id = @Id", settings);
        }

        /// <summary>
        /// Gives this workstation the zones of its licensed range (as registered in the machines
        /// table): a zone number that already has a row is handed to this machine, a missing one
        /// is created with the default output settings.
        /// </summary>
        public static void Zones_Configure_Zones_FirstTime()
        {
            var machineId = machinesDb.Select_Workstation_Id(MachineConfiguration.Machine_Name);
            // Guid.Empty means this machine has no row in machines, so no zones are created or
            // reassigned.
            if (machineId.Equals(Guid.Empty))
            {
                Logger.Error("Cannot configure zones, workstation {0} is not registered", MachineConfiguration.Machine_Name);
                return;
            }

            int zoneStart = MachineConfiguration.Machine_Get_Start_Zone();
            int zoneEnd = MachineConfiguration.Machine_Get_End_Zone();
            // Read once before the loop. Rows inserted below are not in this list, so each zone
            // number in the range is handled exactly once.
            var existing = zonesDb.Select_All_Zones();

            // Both ends are inclusive. Start 3 and end 6 handle zones 3, 4, 5 and 6; a start above
            // the end does nothing.
            for (int zoneNumber = zoneStart; zoneNumber <= zoneEnd; zoneNumber++)
            {
                // Matched on zone number alone, so a zone held by another machine is moved to this
                // one.
                var zone = existing.FirstOrDefault(z => z.Zone_Number == zoneNumber);
                if (zone != null)
                {
                    zone.fk_machine_Id = machineId;
                    Save_Zone_Settings(zone);
                    continue;
                }

                // Settings not listed keep the values a new PlayerSettings starts with.
                zone = new PlayerSettings
                {
                    Id = Guid.NewGuid(),
                    fk_machine_Id = machineId,
                    Zone_Number = zoneNumber,
                    Name = $"Zone {zoneNumber}",
                    Synchronise_Schedule = true,
                    Endpoint_Type = PlayerSettings.SoundcardType.WASAPI,
                    Endpoint_Device = 1,
                    AGC_Aggression = PlayerSettings.AGC_Agression.Deactivated,
                    Music_TargetDB = -14f,
                };
                Logger.Info("Creating zone {0} for workstation {1}", zoneNumber, MachineConfiguration.Machine_Name);
                Execute(@"INSERT INTO zones (Id, fk_machine_Id, Zone_Number, Name, Synchronise_Schedule, Flags, Panning, Mono, Endpoint_Type, Endpoint_Device, AGC_Aggression, Music_TargetDB, BrickWallLimiterMusic, BrickWallLimiterMusicTolerance, BrickWallLimiterZoneThreshold, BrickWallLimiterZone, VST_File, VST_Config)
                          VALUES (@Id, @fk_machine_Id, @Zone_Number, @Name, @Synchronise_Schedule, @Flags, @Panning, @Mono, @Endpoint_Type, @Endpoint_Device, @AGC_Aggression, @Music_TargetDB, @BrickWallLimiterMusic, @BrickWallLimiterMusicTolerance, @BrickWallLimiterZoneThreshold, @BrickWallLimiterZone, @VST_File, @VST_Config)", zone);
            }
        }

        private static bool Execute(string sql, PlayerSettings settings)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        // The enums are sent as their int values. Property names must match the
                        // parameters in both the UPDATE and the INSERT.
                        conn.Execute(sql, new
                        {
                            settings.Id, settings.fk_machine_Id, settings.Zone_Number, settings.Name, settings.Synchronise_Schedule,
                            settings.Flags, settings.Panning, settings.Mono, Endpoint_Type = (int)settings.Endpoint_Type, settings.Endpoint_Device,
                            AGC_Aggression = (int)settings.AGC_Aggression, settings.Music_TargetDB, settings.BrickWallLimiterMusic,
                            settings.BrickWallLimiterMusicTolerance, settings.BrickWallLimiterZoneThreshold, settings.BrickWallLimiterZone,
                            settings.VST_File, settings.VST_Config,
                        });
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
            // Reached when there is no connection or when the statement threw an exception that
            // was logged.
            return false;
        }
    }
}

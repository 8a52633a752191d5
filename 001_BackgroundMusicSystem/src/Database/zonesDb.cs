using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BackgroundMusicSystem.Database.Model;
using Dapper;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// Reads the zone rows; every query returns an empty list when the connection cannot be
    /// opened or the query throws.
    /// </summary>
    internal sealed class zonesDb
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("Database");

        /// <summary>
        /// The zones that belong to the workstation, in zone number order.
        /// </summary>
        public static List<PlayerSettings> Select_Workstation_Zones(Guid workstationId)
        {
            return Query<PlayerSettings>("SELECT * FROM zones WHERE fk_machine_id = @workstationId ORDER BY Zone_Number ASC", new { workstationId });
        }

        /// <summary>
        /// The zones that belong to the workstation of that name, in zone number order.
        /// </summary>
        public static List<PlayerSettings> Select_Workstation_Zones(string machineName)
        {
            return Query<PlayerSettings>(@"SELECT zones.* FROM zones JOIN machines ON zones.fk_machine_id = machines.Id
                                           WHERE machines.Name = @machineName ORDER BY zones.Zone_Number ASC", new { machineName });
        }

        public static List<PlayerSettings> Select_All_Zones()
        {
            return Query<PlayerSettings>("SELECT * FROM zones ORDER BY Zone_Number ASC", null);
        }

        /// <summary>
        /// The ids of the zones whose schedule is synchronised with the content server.
        /// </summary>
        public static List<Guid> Select_Zones_Number_To_Sync()
        {
            return Query<Guid>("SELECT Id FROM zones WHERE Synchronise_Schedule = @sync", new { sync = true });
        }

        private static List<T> Query<T>(string sql, object param)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        return conn.Query<T>(sql, param).ToList();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
            return new List<T>();
        }
    }
}

/*
 * Loads the exact-time events for one zone on today's day of the week, ordered by event time. It
 * returns null when the connection cannot be opened or the query throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BackgroundMusicSystem.Database.Model;
using Dapper;

namespace BackgroundMusicSystem.Database
{
    internal sealed class ExactTimes
    {
        public static List<ExactTimedEvent> Select_Exact_Events_For_Day_Zone(Guid zoneId)
        {
            using (var conn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        const string sql = "SELECT * FROM exact_timed_events WHERE fk_zone_id = @zoneId AND day_of_week = @day ORDER BY event_time ASC";
                        // DateTime.Today is local time, so the day changes at local midnight.
                        // Dapper sends the DayOfWeek enum as its integer value (Sunday 0, Monday
                        // 1), so day_of_week must use that numbering.
                        var result = conn.Query<ExactTimedEvent>(sql, new { zoneId, day = DateTime.Today.DayOfWeek }).ToList();

                        return result;
                    }
                    catch (Exception)
                    {
                        // A query or mapping failure returns null, the same as a failed open, so
                        // callers must check for null.
                        return null;
                    }
                }
                return null;
            }
        }
    }
}

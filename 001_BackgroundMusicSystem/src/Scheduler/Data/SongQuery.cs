/*
 * Runs a parameterized SQL command that returns text in its first column, and joins every row into
 * one string for JSON deserialization. Both methods follow the same steps and differ only in the
 * parameters they bind.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace BackgroundMusicSystem.Scheduler.Data;

internal sealed class SongQuery
{
    public static string getResults(SqlConnection connection, string query, Guid ZoneID, Guid ChannelID, DateTime NowTime)
    {
        using var command = new SqlCommand(query, connection);
        // Parameter names must match the @ZoneID, @ChannelID and @NowTime placeholders that the
        // caller's query text uses.
        command.Parameters.AddWithValue("ZoneID", ZoneID);
        command.Parameters.AddWithValue("ChannelID", ChannelID);
        command.Parameters.AddWithValue("NowTime", NowTime);

        var stringBuilder = new StringBuilder();

        var reader = command.ExecuteReader();
        // SQL Server splits long FOR JSON output across several rows of one column, so appending
        // each row's first value rebuilds the full JSON text. A result with no rows becomes "[]",
        // so callers deserialize an empty list.
        if (!reader.HasRows)
            stringBuilder.Append("[]");
        else
            while (reader.Read())
                stringBuilder.Append(reader.GetValue(0));

        reader.Close();

        return stringBuilder.ToString();
    }

    /// <summary>
    /// This works like getResults but binds only the zone parameter used by the song history query.
    /// </summary>
    public static string getHistoryResults(SqlConnection connection, string query, Guid zoneID)
    {
        using var command = new SqlCommand(query, connection);
        command.Parameters.AddWithValue("zoneID", zoneID);

        var stringBuilder = new StringBuilder();

        var reader = command.ExecuteReader();
        if (!reader.HasRows)
            stringBuilder.Append("[]");
        else
            while (reader.Read())
                stringBuilder.Append(reader.GetValue(0));

        reader.Close();

        return stringBuilder.ToString();
    }
}

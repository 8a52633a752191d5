/*
 * Keeps this workstation's row in the machines table, keyed by Environment.MachineName, with its
 * zone range and hot-spare flag. Registration uses the Upsert_Machine stored procedure.
 * Machine_Update writes the same columns with a plain UPDATE, which changes nothing if the row
 * does not exist. The zone getters read the range back. Each method opens its own connection; the
 * check, register and update methods log and swallow errors, while the zone getters let query
 * errors reach the caller.
 */
#region "Imports"
using System;
using System.Data.Common;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Logger = NLog.Logger;
#endregion

namespace BackgroundMusicSystem.Tools;

sealed class MachineConfiguration {
	#region "Member Variables"
	/// <summary>
	/// Read once when the type is initialised and used as the lookup key in every query here.
	/// </summary>
	public static string Machine_Name = Environment.MachineName;
	static readonly Logger Logger = NLog.LogManager.GetLogger("Machine Configuration");

	#endregion

	public static bool Machine_Check_Exists() {
		int count = 0;

		using (var conn = DatabaseConnection.GetConnection()) {
			if (DatabaseConnection.OpenConnection(conn)) {
				using (var cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT COUNT(ID) FROM machines WHERE Name = @Name";
					DatabaseConnection.AddParameter(cmd, "@Name", Machine_Name);

					try {
						count = Convert.ToInt32(cmd.ExecuteScalar());
						// True for any non-zero count: 0 gives false, while 1 or 2 give true.
						return count > 1 || Convert.ToBoolean(count);
					}
					catch (Exception ex) {
						Logger.Error(ex);
					}
				}
			}
		}

		// Also reached when the connection fails to open or the query throws.
		return false;
	}

	public static void Register_Workstation(bool IsHotSpare, int Zones_Start, int Zones_End) {
		// Logged before connecting, so the attempt is recorded even when the database cannot be
		// reached.
		Logger.Info($"Register Workstation with name: {Machine_Name}, HotSpare: {IsHotSpare}, Zones {Zones_Start} to {Zones_End}");
		using var conn = DatabaseConnection.GetConnection();
		if (DatabaseConnection.OpenConnection(conn)) {
			using var cmd = conn.CreateCommand();
			cmd.CommandText = "Upsert_Machine";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			DatabaseConnection.AddParameter(cmd, "@name", Machine_Name);
			DatabaseConnection.AddParameter(cmd, "@zone_start", Zones_Start);
			DatabaseConnection.AddParameter(cmd, "@zone_end", Zones_End);
			// These parameter names must match the ones declared by Upsert_Machine.
			DatabaseConnection.AddParameter(cmd, "@is_hotspair", IsHotSpare);

			try {
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex) {
				Logger.Error(ex);
			}
		}
	}

	public static void Machine_Update(bool IsHotSpare, int Zones_Start, int Zones_End) {
		using var conn = DatabaseConnection.GetConnection();
		if (DatabaseConnection.OpenConnection(conn)) {
			using var cmd = conn.CreateCommand();
			// Affects zero rows without error when this machine was never registered.
			cmd.CommandText = "UPDATE Machines SET Zones_Start = @Zones_Start, Zones_End = @Zones_End, Is_HotSpare = @Is_HotSpare WHERE Name = @Name";
			DatabaseConnection.AddParameter(cmd, "@Name", Machine_Name);
			DatabaseConnection.AddParameter(cmd, "@Zones_Start", Zones_Start);
			DatabaseConnection.AddParameter(cmd, "@Zones_End", Zones_End);
			DatabaseConnection.AddParameter(cmd, "@Is_HotSpare", IsHotSpare);

			try {
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex) {
				Logger.Error(ex);
			}
		}
	}

	/// <summary>
	/// Gets the start zone for this Master Player
	/// </summary>
	/// <returns></returns>
	public static int Machine_Get_Start_Zone() {
		using var conn = DatabaseConnection.GetConnection();
		if (DatabaseConnection.OpenConnection(conn)) {
			using var cmd = conn.CreateCommand();
			// TOP 1 picks a single row if the name is duplicated. With no row, ExecuteScalar gives
			// null and Convert.ToInt32 turns it into 0; a NULL column value throws instead.
			cmd.CommandText = "SELECT TOP 1 Zones_Start FROM Machines WHERE Name=@Name";
			DatabaseConnection.AddParameter(cmd, "@Name", Machine_Name);
			return Convert.ToInt32(cmd.ExecuteScalar());
		}

		// 1 is returned only when the connection cannot be opened.
		return 1;
	}

	/// <summary>
	/// Gets the end zone for this Master Player
	/// </summary>
	/// <returns></returns>
	public static int Machine_Get_End_Zone() {
		using var conn = DatabaseConnection.GetConnection();
		if (DatabaseConnection.OpenConnection(conn)) {
			using var cmd = conn.CreateCommand();
			cmd.CommandText = "SELECT TOP 1 Zones_End FROM Machines WHERE Name=@Name";
			DatabaseConnection.AddParameter(cmd, "@Name", Machine_Name);
			// Same rules as the start zone: no row gives 0, and a NULL value throws.
			return Convert.ToInt32(cmd.ExecuteScalar());
		}

		return 1;
	}
}

/*
 * Removes a user account row matched by Name and reports whether the delete command ran.
 */
using System;
using System.Data.Common;
using BackgroundMusicSystem.Database;

namespace BackgroundMusicSystem.Security;

sealed class DeleteUser {
	public static object Delete(User user)
	{
		using (DbConnection connection = DatabaseConnection.GetConnection())
		{
			if (DatabaseConnection.OpenConnection(connection))
			{
				using (DbCommand command = connection.CreateCommand())
				{
					command.CommandText = "DELETE FROM UserAccounts WHERE Name = @Name";
					DatabaseConnection.AddParameter(command, "@Name", user.Name);

					try
					{
						command.Connection = connection;
						command.ExecuteNonQuery();
						// Returns boxed true once the command completes, even when no row matched;
						// a failed open or any exception returns false.
						return true;
					}
					catch (Exception)
					{
					}
				}
			}
		}
		return false;
	}
}

/*
 * Writes a User to UserAccounts. Id 0 inserts a new row; any other Id updates the row with the
 * same Name, so Name is the key for updates.
 */
using System;
using System.Data.Common;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Utils;

namespace BackgroundMusicSystem.Security;

sealed class SaveUser {
	public static void Save(User user)
	{
		using (DbConnection connection = DatabaseConnection.GetConnection())
		{
			if (DatabaseConnection.OpenConnection(connection))
			{
				using (DbCommand command = connection.CreateCommand())
				{
					command.CommandText = user.Id == 0 ? "INSERT INTO UserAccounts (Name, Rights, Password, PasswordSalt) VALUES (@Name, @Rights, @Password, @PasswordSalt)" : "UPDATE UserAccounts SET Rights = @Rights, Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name";
					// Parameter values come from the user object through ToSqlParamsArray; the
					// command needs @Name, @Rights, @Password and @PasswordSalt among them.
					var sqlParams = SqlParameterExtensions.ToSqlParamsArray(user, null);
					command.Parameters.AddRange(sqlParams);

					// Errors are swallowed and a failed open does nothing, so callers cannot tell
					// whether the row was written.
					try
					{
						command.Connection = connection;
						command.ExecuteNonQuery();
					}
					catch (Exception)
					{
					}
				}
			}
		}
	}
}

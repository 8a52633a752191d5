/*
 * Fetches one user account row by name through Dapper, which maps the columns onto User
 * properties.
 */
using System;
using System.Data.Common;
using System.Linq;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using Dapper;

namespace BackgroundMusicSystem.Security;

sealed class LoadUser {
	public static User GetUser(string username)
	{
		using (DbConnection connection = DatabaseConnection.GetConnection())
		{
			if (DatabaseConnection.OpenConnection(connection))
			{
				try
				{
					// SingleOrDefault gives null when no row matches; if several rows match it
					// throws, and the catch below turns that into null.
					var result = connection.Query<User>("SELECT * FROM UserAccounts WHERE Name = @Name", new { Name = username }).SingleOrDefault();
					return result;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		return null;
	}
}

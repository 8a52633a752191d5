/*
 * Sets Current.CurrentUser to the Default account, creating the built-in accounts first when it
 * cannot be loaded.
 */
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;

namespace BackgroundMusicSystem.Security;

sealed class LoginDefault {
	public static void LoginDefaultUser()
	{
		User result = LoadUser.GetUser("Default");

		if (result != null)
		{
			Current.CurrentUser = result;
		}
		else
		{
			DefaultUsers.SetupDefaultUsers();
			result = LoadUser.GetUser("Default");

			// If the reload fails too, CurrentUser is left as it was.
			if (result != null)
			{
				Current.CurrentUser = result;
			}
		}
	}
}

/*
 * Holds the signed-in User in one process-wide static field.
 */
namespace BackgroundMusicSystem.Security;

sealed class Current {
	public static User CurrentUser;
}

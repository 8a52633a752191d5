/*
 * Creates the two built-in accounts. An Admin user is given every feature permission from
 * MusicLibrary to Licensing and inserted. The same object is then renamed Default, given a new
 * salt and hash, and inserted again, so Default carries exactly the same Rights bitmask as Admin.
 */
using BackgroundMusicSystem.Tools;

namespace BackgroundMusicSystem.Security;

sealed class DefaultUsers {
	public static void SetupDefaultUsers()
	{
		var newUser = new User { Id = 0, Name = "Admin" };
		// SetPassword generates a fresh salt and stores both the salt and the hash as Base64
		// strings.
		newUser.SetPassword(string.Empty);
		newUser.SetPermission((int)Features.ProductFeatures.MusicLibrary, true);
		newUser.SetPermission((int)Features.ProductFeatures.CommercialLibrary, true);
		newUser.SetPermission((int)Features.ProductFeatures.MusicEditor, true);
		newUser.SetPermission((int)Features.ProductFeatures.CommercialEditor, true);
		newUser.SetPermission((int)Features.ProductFeatures.CharacteristicSettings, true);
		newUser.SetPermission((int)Features.ProductFeatures.WheelSettings, true);
		newUser.SetPermission((int)Features.ProductFeatures.OverridePlayer, true);
		newUser.SetPermission((int)Features.ProductFeatures.ScheduleView, true);
		newUser.SetPermission((int)Features.ProductFeatures.ScheduleEdit, true);
		newUser.SetPermission((int)Features.ProductFeatures.ChannelView, true);
		newUser.SetPermission((int)Features.ProductFeatures.ChannelEdit, true);
		newUser.SetPermission((int)Features.ProductFeatures.Settings, true);
		newUser.SetPermission((int)Features.ProductFeatures.AddUsers, true);
		newUser.SetPermission((int)Features.ProductFeatures.Licensing, true);
		SaveUser.Save(newUser);

		// SaveUser inserts only when Id is 0, so resetting it makes the second Save add a new row
		// instead of updating one.
		newUser.Id = 0;
		newUser.Name = "Default";
		newUser.SetPassword(string.Empty);
		SaveUser.Save(newUser);
	}
}

/*
 * Numbers each product feature that a user's Rights bitmask can grant.
 */
using System;

namespace BackgroundMusicSystem.Security;

sealed class Features {
	[Flags]
	public enum ProductFeatures : int
	{
		None = 0,
		/// <summary>
		/// Each value is passed as an int to BitField.DecimalToFlag in User, which produces the
		/// flag that is tested or set.
		/// </summary>
		MusicLibrary = 1,
		CommercialLibrary = 2,
		MusicEditor = 3,
		CommercialEditor = 4,
		CharacteristicSettings = 5,
		WheelSettings = 6,
		OverridePlayer = 7,
		ScheduleView = 8,
		ScheduleEdit = 9,
		ChannelView = 10,
		ChannelEdit = 11,
		Settings = 12,
		AddUsers = 13,
		Licensing = 14
	}
}

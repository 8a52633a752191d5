using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>Turns the menu's events on and off and tells which are being raised.</summary>
	public class UltraRadialMenuEventManager : EventManagerBase
	{
		private readonly UltraRadialMenu radialMenu;

		/// <summary>
		/// There is one slot per value of RadialMenuEventIds, and each id is passed as its int
		/// value.
		/// </summary>
		public UltraRadialMenuEventManager(UltraRadialMenu radialMenu)
			: base(Enum.GetValues(typeof(RadialMenuEventIds)).Length)
		{
			this.radialMenu = radialMenu;
		}

		public bool IsEnabled(RadialMenuEventIds eventId)
		{
			return base.IsEnabled((int)eventId);
		}

		public void SetEnabled(RadialMenuEventIds eventId, bool enabled)
		{
			base.SetEnabled((int)eventId, enabled);
		}

		public bool InProgress(RadialMenuEventIds eventId)
		{
			return base.InProgress((int)eventId);
		}

		internal bool CanFireEvent(RadialMenuEventIds eventId)
		{
			// Only the enabled flag is checked; an event already in progress can still fire.
			return this.IsEnabled(eventId);
		}

		internal void IncrementInProgress(RadialMenuEventIds eventId)
		{
			base.IncrementInProgress((int)eventId);
		}

		internal void DecrementInProgress(RadialMenuEventIds eventId)
		{
			base.DecrementInProgress((int)eventId);
		}
	}
}

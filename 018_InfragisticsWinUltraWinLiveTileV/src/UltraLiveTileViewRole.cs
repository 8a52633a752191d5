using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// The <see cref="Infragistics.Win.UltraWinLiveTileView.UltraLiveTileViewRole"/> 
	/// class contains properties that can be used to resolve application styles for a specified
	/// <see cref="Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView"/>.
	/// </summary>
	public class UltraLiveTileViewRole : UltraControlRole
	{
		internal static readonly string ULTRALIVETILEVIEW_ROLE_NAME = "UltraLiveTileView";
		private static LiveTileViewRoleInfoCollection roles = null;

		private string[] cachedRoleNames;
		private UltraLiveTileView liveTileView;

		/// <summary>
		/// Initializes a new <see cref="UltraLiveTileViewRole"/> based on the specified control.
		/// </summary>
		/// <param name="liveTileView">The <see cref="UltraLiveTileView"/> instance used as the basis for the role.</param>
		public UltraLiveTileViewRole(UltraLiveTileView liveTileView)
			: base(liveTileView, ULTRALIVETILEVIEW_ROLE_NAME)
		{
			this.liveTileView = liveTileView;
			// The cache holds one slot per CachedProperty value, so LastValue + 1 gives 2 slots
			// for the two colour properties; a new CachedProperty member needs LastValue moved to
			// it.
			PropertiesCacheCount = (int)StyleUtils.CachedProperty.LastValue + 1;
		}

		internal static LiveTileViewRoleInfoCollection Roles
		{
			get
			{
                // Created lazily on first access and shared by every instance; the check is not
                // synchronized.
                if (roles == null)
                    roles = new LiveTileViewRoleInfoCollection();

				return roles;
			}
		}

		/// <summary>
		/// Returns a simple array containing the names of the roles which are exposed or
		/// associated with this role.
		/// </summary>
		/// <returns>An array describing the role names which are exposed by this role.</returns>
		protected override string[] GetRoleNames()
		{
			// Computed once per role instance; the array is indexed by the Role enum value, so
			// base.GetRole(int) maps an enum value straight to its name.
			if (cachedRoleNames == null)
				cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

			return cachedRoleNames;
		}

		internal UIRole GetRole(LiveTileViewAppStylingRole roleId)
		{
			return base.GetRole((int)roleId);
		}
	}

	internal class LiveTileViewRoleInfoCollection
	{
		internal LiveTileViewRoleInfoCollection()
		{
		}

		protected void Populate()
		{
			
		}
	}

}

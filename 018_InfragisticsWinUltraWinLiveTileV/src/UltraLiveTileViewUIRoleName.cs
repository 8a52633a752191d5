using Infragistics.Win.UltraWinLiveTileView;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// Contains the constant values for name of the ultra live tile view ui roles.
	/// </summary>
	public class UltraLiveTileViewUIRoleName
	{
		#region Constants
		
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileView 
		/// </summary>
		public const string LiveTileView					= "LiveTileView";

		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewGroup 
		/// </summary>
		public const string LiveTileViewGroup				= "LiveTileViewGroup";

		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewTile 
		/// </summary>
		public const string LiveTileViewTile				= "LiveTileViewTile";

		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewStaticTile 
		/// </summary>
		public const string LiveTileViewStaticTile			= "LiveTileViewStaticTile";
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewLiveTile 
		/// </summary>
		public const string LiveTileViewLiveTile				= "LiveTileViewLiveTile";
        
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewGroupTextArea 
		/// </summary>
		public const string LiveTileViewGroupTextArea		= "LiveTileViewGroupTextArea";

		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewApplicationBar 
		/// </summary>
		public const string LiveTileViewApplicationBar		= "LiveTileViewApplicationBar";
		
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewApplicationBarButton 
		/// </summary>
		public const string LiveTileViewApplicationBarButton	= "LiveTileViewApplicationBarButton";
		
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewAddGroupIndicator 
		/// </summary>
		public const string LiveTileViewAddGroupIndicator			= "LiveTileViewAddGroupIndicator";
		
		/// <summary>
		/// Constant value of UltraLiveTileView: LiveTileViewExpandCollapseButton
		/// </summary>
		public const string LiveTileViewExpandCollapseButton		= "LiveTileViewExpandCollapseButton";


		#endregion Constants

		#region Constructor (private)
		// prevent instance creation
		private UltraLiveTileViewUIRoleName() { }
		#endregion Constructor (private)
	}
}

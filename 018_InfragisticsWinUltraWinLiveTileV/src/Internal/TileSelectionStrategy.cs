/*
 * Converts the control's resolved tile selection mode into the base Selection value. Single and
 * None map directly, and every other mode, including ExtendedWithinGroup, reports Extended. The
 * group restriction is enforced in SelectionManager.
 */
namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	internal class TileSelectionStrategy : SelectionStrategy
	{
		private UltraLiveTileView control;
        internal TileSelectionStrategy(UltraLiveTileView control)
			: base(control)
		{
			this.control = control;
		}

        protected override Selection ItemSelection
        {
            get
            {
				switch (this.control.TileSelectionResolved)
				{
					case TileSelection.Single:
						return Selection.Single;
					case TileSelection.None:
						return Selection.None;
					default:
						return Selection.Extended;
				}
            }
        }
	}
}

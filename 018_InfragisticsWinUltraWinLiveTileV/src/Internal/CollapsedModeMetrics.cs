/*
 * Supplies the layout metrics used while the control is collapsed. Tile size, tile spacing and
 * group spacing come from the parent's collapsed values, and their setters are rejected. The group
 * font is half the size used at the control's current resolution, but never smaller than the
 * system default font. The instance is fixed at 100% scale and reports that it does not notify.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class CollapsedModeMetrics : ResolutionIndependentMetrics
    {
        #region Constructor

        internal CollapsedModeMetrics(UltraLiveTileViewMetrics parent)
            : base(ResolutionScale.Scale100Percent)
		{
			this.Initialize(parent);
		}
		#endregion //Constructor
			
		#region Base Class Overrides

		/// <summary>
		/// Always false, so this instance is never used to raise notifications.
		/// </summary>
		internal override bool Notify
		{
			get
			{
				return false;
			}
		}

		public override int TileSizeSmall
		{
			get
			{
				return this.Parent.TileSizeSmallCollapsed;
			}
			set
			{
				// should never be called
				throw new NotSupportedException();
			}
		}

		public override int TileSpacing
		{
			get
			{
				return this.Parent.TileSpacingCollapsed;
			}
			set
			{
				// should never be called
				throw new NotSupportedException();
			}
		}
		
		public override int GroupSpacing
		{
			get
			{
				return this.Parent.GroupSpacingCollapsed;
			}
			set
			{
				// should never be called
				throw new NotSupportedException();
			}
		}
		
		internal override float GetGroupFontSize(bool resolve)
		{
			UltraLiveTileViewMetrics parent = this.Parent;

			// With no parent there are no metrics to derive the font from, so 0 is returned.
			if (parent == null)
				return 0;
			
			UltraLiveTileView control = parent.Control;

			// Without a control, the 100% scale metrics are used as the reference.
			ResolutionScale scale = control != null ? control.ResolutionScale : ResolutionScale.Scale100Percent;
			ResolutionIndependentMetrics current = parent[scale];
			// Passes true to get the resolved size of the current-resolution metrics, not this
			// instance's own value.
			float fontSize = current.GetGroupFontSize(true);
			fontSize *= .5f;
			// Example: a current group font of 24 gives 12, unless the system default font is
			// larger, in which case the default size wins.
			return Math.Max(SystemFonts.DefaultFont.SizeInPoints, fontSize);
		}
		
		internal override Padding GetGroupTextPadding(bool resolve)
		{
			return new Padding(1);
		}
		#endregion //Base Class Overrides
	}
}

// Stand-in for the suite's expandable group box (Infragistics.Win.Misc.UltraExpandableGroupBox and its
// panel): a group box whose header click collapses it to its header and expands it back to ExpandedSize.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxHeaderClickAction
	{
		Default = 0,
		None,
		ToggleExpansion,
	}

	public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
	{
		private const int HeaderHeight = 18;
		private bool expanded = true;
		private Size expandedSize;

		/// <summary>What a click on the header does.</summary>
		public GroupBoxHeaderClickAction HeaderClickAction { get; set; }

		/// <summary>The style set of the app style library the box is drawn with.</summary>
		public string StyleSetName { get; set; }

		/// <summary>The size the box takes when expanded.</summary>
		public Size ExpandedSize
		{
			get { return this.expandedSize.IsEmpty ? this.Size : this.expandedSize; }
			set
			{
				this.expandedSize = value;
				if (this.expanded)
					this.Size = value;
			}
		}

		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (this.expanded == value)
					return;
				if (!value)
					this.expandedSize = this.Size;
				this.expanded = value;
				this.Size = value ? this.expandedSize : new Size(this.Width, HeaderHeight);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (this.HeaderClickAction == GroupBoxHeaderClickAction.ToggleExpansion && e.Y < HeaderHeight)
				this.Expanded = !this.Expanded;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>The panel inside an expandable group box that holds its controls.</summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}
}

using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The base of the tab controls: their styling role and their response to a style change.</summary>
	public abstract class UltraTabControlBase : UltraControlBase
	{
		internal abstract StyleUtils.ComponentType ComponentType { get; }

		protected override ComponentRole CreateComponentRole()
		{
			return new WinTabRole(this, this.ComponentType);
		}

		/// <summary>Called by the role when the style changed: the parts are laid out and drawn again.</summary>
		internal void OnAppStyleChanged()
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.DirtyChildElements();
			this.Invalidate();
		}
	}
}

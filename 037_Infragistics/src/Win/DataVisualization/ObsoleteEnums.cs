/*
 * Declares a slice selection mode enum and a slice click event handler signature.
 */
using System;

namespace Infragistics.Win.DataVisualization
{
	public enum SliceSelectionMode
	{
		Manual,
		Single,
		Multiple
	}

	/// <summary>
	/// EditorBrowsable Never hides this delegate from editor member lists, but it stays public and
	/// usable.
	/// </summary>
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public delegate void SliceClickEventHandler( object sender, SliceClickEventArgs e );
}

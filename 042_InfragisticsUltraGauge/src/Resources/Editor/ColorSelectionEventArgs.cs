namespace Infragistics.UltraGauge.Resources.Editor
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The colour the user confirmed in a colour picker.
	/// </summary>
	internal class ColorSelectionCommittedEventArgs : EventArgs
	{
		private readonly Color color;

		public ColorSelectionCommittedEventArgs(Color color)
		{
			this.color = color;
		}

		public Color Color
		{
			get { return this.color; }
		}
	}

	/// <summary>
	/// The user left a colour picker without choosing a colour.
	/// </summary>
	internal class ColorSelectionCancelledEventArgs : EventArgs
	{
	}
}

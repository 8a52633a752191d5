/*
 * Holds one run of the editor's text, which is either all spaces or other text, along with the ink
 * strokes it may have been recognized from. The owning TextEditor sets StartPos by adding up the
 * lengths of the segments before it, so the range checks here are only correct after that pass has
 * run. IsVisible compares the run with the editor's scroll position and visible cell count, and
 * Select turns the run into an editor selection.
 */
using System;

using Microsoft.Ink;

namespace Infragistics.Win.Ink
{
	#region Internal Enums
	/// <summary>
	/// Text has the value zero, so a SegmentType that was never assigned reads as Text.
	/// </summary>
	internal enum SegmentType
	{
		Space = 1,
		Text = 0
	}
	#endregion //Internal Enums

	class Segment : ICloneable
	{
		#region Private Members
		private TextEditor textEditor;
		private string text = string.Empty;
		/// <summary>
		/// Stays at -1 until the editor assigns positions, including on every clone.
		/// </summary>
		private int startPos = -1;
		/// <summary>
		/// Null for typed or split runs; when set, TextEditor disposes it once the run's text is
		/// cut or the run is removed.
		/// </summary>
		private Microsoft.Ink.Ink ink;
		private SegmentType type;
		#endregion //Private Members

		internal Segment(TextEditor textEditor, string text, Microsoft.Ink.Ink ink, SegmentType type)
		{
			this.textEditor = textEditor;
			this.Text = text;
			this.ink = ink;
			this.type = type;
		}

		#region Internal Properties

		#region IsVisible
		/// <summary>
		/// With scroll position 5 and 10 visible cells, a run at 2 of length 4 ends at 6 and is
		/// partly visible, while a run starting at 15 is not.
		/// </summary>
		internal bool IsVisible
		{
			get 
			{
				if (this.StartPos + this.Length < this.textEditor.ScrollPosition)
					// Segment is out of view to the left
					return false;

				if (this.StartPos < this.textEditor.ScrollPosition && (this.StartPos + this.Length) >= this.textEditor.ScrollPosition)
					// Segment is partially visible to the left
					return true;

				if (this.StartPos >= this.textEditor.ScrollPosition && this.StartPos < (this.textEditor.ScrollPosition + this.textEditor.MaxVisibleCharacterCells))
					// Segment start is visible to the right
					return true;

				return false;
			}
		} 
		#endregion

		#region Length
		internal int Length
		{
			get { return this.Text.Length; }
		} 
		#endregion

		#region SegmentType
		internal SegmentType SegmentType
		{
			get { return this.type; }
			set { this.type = value; }
		} 
		#endregion

		#region StartPos
		/// <summary>
		/// The zero-based start position of this segment
		/// </summary>
		internal int StartPos
		{
			get { return this.startPos; }
			set { this.startPos = value; }
		} 
		#endregion

		#region Ink
		internal Microsoft.Ink.Ink Ink
		{
			get { return this.ink; }
			set { this.ink = value; }
		} 
		#endregion

		#region Text
		internal string Text
		{
			get { return this.text; }
			set { this.text = value; }
		} 
		#endregion

		#endregion

		#region Internal Methods

		#region ContainsCharacterIndex
		internal bool ContainsCharacterIndex(int characterIndex)
		{
			// Half-open range, so an empty segment contains no index.
			return (characterIndex >= this.startPos && characterIndex < (this.startPos + this.Text.Length));
		} 
		#endregion

		#region ContainsEntireSelection
		internal bool ContainsEntireSelection(int selStart, int selLength)
		{
			return (selStart >= this.startPos && (selStart + selLength) <= (this.startPos + this.Text.Length));
		}
		#endregion

		#region Select
		internal void Select()
		{
			// SelectCharacterRange takes an inclusive end index, hence the -1.
			this.textEditor.SelectCharacterRange(this.StartPos, this.StartPos + this.Length - 1);
		} 
		#endregion

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// The clone shares the same Ink object and starts with no position.
			return new Segment(this.textEditor, this.Text, this.ink, this.SegmentType);
		}

		#endregion
	}
}

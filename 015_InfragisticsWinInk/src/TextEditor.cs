/*
 * Keeps the base editor's text in step with a list of segments that splits it into alternating
 * space and text runs, some of them tied to recognized ink. A typical edit goes through SelText:
 * it snapshots the list, splices in a new segment with AddSegmentToList, and then sets Text.
 * Setting Text pushes an undo record holding the text, the selection and that snapshot, and clears
 * redo. Three one-shot flags each skip one of those steps on the next assignment and reset
 * themselves when used. ApplyWordWithStrokes and AssignAlternateTextToSegment update the list
 * themselves and set a flag before assigning SelText. Undo and Redo move records between the two
 * stacks and restore a copy of the saved list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Ink;

namespace Infragistics.Win.Ink
{
	internal class TextEditor : TextEditorBase
	{
		#region Nested Classes
		/// <summary>
		/// The list stored here is always a copy made by the caller, so later edits to the live
		/// list never change a saved record.
		/// </summary>
		class UndoData
		{
			#region Private Members			
			private string text = string.Empty;
			private int selStart;
			private int selLength;
			private SegmentList segments;
			#endregion //Private Members
	
			#region Constructor
			internal UndoData(string text, int selStart, int selLength, SegmentList segments) 
			{
				this.text = text;
				this.selStart = selStart;
				this.selLength = selLength;
				this.segments = segments;
			} 
			#endregion

			#region Properties
			internal SegmentList Segments
			{
				get { return this.segments; }
			}

			internal int SelLength
			{
				get { return this.selLength; }
			}
			internal int SelStart
			{
				get { return this.selStart; }
			}

			internal string Text
			{
				get { return this.text; }
			} 
			#endregion

		}		
		#endregion

		#region Fields

		// This Boolean bypasses updating the UndoRedo lists when the text is set
		private bool bypassUndoRedoUpdateOnTextSet = false;

		// This Boolean bypasses clearing the Segments list when the text is set
		private bool bypassSegmentsListClearingOnTextSet = false;

		// This Boolean bypasses updating the Segments list when the SelText property is set
		private bool bypassSegmentsListUpdateOnSelTextSet = false;

		/// <summary>
		/// Built lazily by Segments, and set back to null by InitializeSegments, which leaves it
		/// null when the text is empty.
		/// </summary>
		private SegmentList segments;

		// This is a clone of the segment list before the changes are applied
		private SegmentList segmentsListBeforeUpdate;
		#endregion //Fields

		#region Constructor
		public TextEditor(UltraPenInputPanelBase penInputPanel, int editAreaWidth)
			: base( penInputPanel, editAreaWidth )
		{
		}
		#endregion

		#region virtual Overrides

		/// <summary>
		/// Cells have the measured character width, so MaxVisibleCharacterCells divides the edit
		/// width by the character width.
		/// </summary>
		internal override Size CharacterCellSize
		{
			get
			{
				 return new Size(this.CharacterSize.Width, this.CharacterSize.Height+1); 
			}
		}

		internal override int DisplayedTextLength
		{
			get
			{
				 // One cell more than the text so the insertion point can sit after the last
				 // character.
				 return this.Text.Length + 1;
			}
		}

		internal override string SelText
		{
			get
			{
				if (this.SelLength < 1 || this.Text.Length < 1)
					return string.Empty;

				return this.Text.Substring(this.SelStart, this.SelLength);
			}
			set
			{
				// Computed before the text changes so the caret lands just after the inserted
				// text: with SelStart 3, SelLength 2 and value "abc", the caret ends at 6.
				int newSelStart = this.SelStart + value.Length;

				// Need to save the segment list before we apply the changes
				if (this.segmentsListBeforeUpdate == null)
                {
                    // We need to make a copy
                    //
                    this.segmentsListBeforeUpdate = this.Segments.DeepCopy();
                }

				// Unless a caller has already added its own segment, the value becomes an ink-less
				// segment whose type depends on whether it is all spaces, and it replaces the
				// selected range.
				if ( !this.bypassSegmentsListUpdateOnSelTextSet )
					this.AddSegmentToList( new Segment(this, value, null, this.GetSegmentType(value)), this.SelStart, this.SelLength );
				else
					this.bypassSegmentsListUpdateOnSelTextSet = false;

				// This Boolean bypasses clearing the Segments list when the text is set
				this.bypassSegmentsListClearingOnTextSet = true;
				
				// The clearing flag set just above makes the Text setter keep the list that was
				// just updated instead of rebuilding it from plain text.
				this.Text = this.InsertTextIntoText(this.Text, value, this.SelStart, this.SelLength);

				this.SetSelection(newSelStart, 0);
			}
		}

		private SegmentList Segments
		{
			get
			{
				if (this.segments == null)
					this.segments = new SegmentList(10);

				return this.segments;
			}
		}

		internal override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Case-sensitive comparison; assigning equal text does nothing at all, which
				// leaves any pending flags and snapshot in place for the next real change.
				if ( string.Compare(value, this.Text, false) != 0 )
				{
					if ( !this.bypassUndoRedoUpdateOnTextSet )
					{
                        // Need to push a clone as we'll be modifying the list and we need to
                        // save the original as well.
                        //
                        this.UndoStack.Push(new UndoData(this.Text, this.SelStart, this.SelLength, (this.segmentsListBeforeUpdate != null ? this.segmentsListBeforeUpdate : this.Segments).DeepCopy()));

						// A new edit makes the redo history invalid.
						this.RedoStack.Clear();
					}
					else
						this.bypassUndoRedoUpdateOnTextSet = false;

					// The snapshot is used by only one change.
					if ( this.segmentsListBeforeUpdate != null )
					{
						this.segmentsListBeforeUpdate.Clear();
						this.segmentsListBeforeUpdate = null;
					}

					base.Text = value;
					
					// A rebuild splits the plain text again and drops every segment's ink.
					if( !this.bypassSegmentsListClearingOnTextSet )
						this.InitializeSegments();
					else
						this.bypassSegmentsListClearingOnTextSet = false;

					// The caret moves to the end here; SelText, Undo and Redo then set their own
					// selection after this.
					this.SetSelection(this.Text.Length, 0);

					this.ResetScrollBarMetrics();

					this.FireOnTextChanged();
				}
			}
		}
		#endregion

		#region Private Methods

		#region AddSegmentToList
		/// <summary>
		/// Replaces the range [selStart, selStart + selLength) in the segment list with newSegment,
		/// working from current positions. A pure insertion (selLength 0) is placed at once.
		/// Otherwise the first pass only records where the new segment goes, and the second pass
		/// trims or removes the segments the range covers. In every case the finally block merges
		/// neighbours and renumbers positions.
		/// </summary>
		private void AddSegmentToList(Segment newSegment, int selStart, int selLength)
		{
			if (selStart < 0)
				return;

			// An empty insertion with no selection changes nothing.
			if (selLength == 0 && newSegment.Length == 0)
				return;

			// The range checks below depend on up-to-date StartPos values.
			this.UpdateSegmentPositions();

			try
			{
				int segmentIndexForInsertion = 0;

				// The loop works on an array copy; it returns as soon as it inserts, so its
				// indexes still match the list.
				Segment[] existingSegments = this.Segments.ToArray( typeof(Segment) ) as Segment[];
				Segment existingSegment;

				for (int i = 0; i < existingSegments.Length; i++)
				{
					existingSegment = existingSegments[i];

					if (selStart == existingSegment.StartPos)
					{
						if (selLength == 0)
						{
							// An insertion at a segment's start goes just before that segment.
							this.Segments.Insert(i, newSegment);
							return;
						}
						else
						{
							segmentIndexForInsertion = i;
							break;
						}
					}
					else if (existingSegment.ContainsCharacterIndex(selStart))
					{
						if (selLength == 0)
						{
							string existingSegText = existingSegment.Text;

							existingSegment.Text = existingSegText.Substring(0, selStart - existingSegment.StartPos);
							if (existingSegment.Ink != null)
							{
								existingSegment.Ink.Dispose();
								existingSegment.Ink = null;
							}

							// With "hello" at 10 and selStart 12, the old segment keeps "he", this
							// split gets "llo", and the new segment is inserted between them.
							Segment splitSegment = new Segment(this, existingSegText.Substring(selStart - existingSegment.StartPos), null, existingSegment.SegmentType);
							this.Segments.Insert(i+1, splitSegment);
							// Inserting at i+1 again pushes the split segment to i+2.
							this.Segments.Insert(i+1, newSegment);
							
							return;
						}
						else
						{
							// The range begins inside this segment, so the new segment goes after
							// the part that is kept.
							segmentIndexForInsertion = i + 1;
							break;
						}
					}
					else if (selStart == (existingSegment.StartPos + existingSegment.Length))
					{
						if (selLength == 0)
						{
							this.Segments.Insert(i + 1, newSegment);
							return;
						}
						else
						{
							segmentIndexForInsertion = i + 1;
							break;
						}
					}
				}

				existingSegments = this.Segments.ToArray( typeof(Segment) ) as Segment[];

				for (int i = 0; i < existingSegments.Length; i++)
				{
					existingSegment = existingSegments[i];

					if (existingSegment.ContainsCharacterIndex(selStart))
					{
						string existingSegText = existingSegment.Text;

						// When the range matches the segment exactly, the whole segment goes and
						// the new one takes its index, which the first pass recorded.
						if (selStart == existingSegment.StartPos && selLength == existingSegment.Length)
						{
							if (existingSegment.Ink != null)
							{
								existingSegment.Ink.Dispose();
								existingSegment.Ink = null;
							}

							this.Segments.Remove(existingSegment);
							
							break;
						}

						// Keeps the part before the range; this part is empty when the range
						// starts at the segment's first character.
						existingSegment.Text = existingSegText.Substring(0, selStart - existingSegment.StartPos);
						
						if (existingSegment.Ink != null)
						{
							existingSegment.Ink.Dispose();
							existingSegment.Ink = null;
						}

						// The range ends where this segment ends, so there is nothing left to cut
						// off.
						if ((selStart + selLength) == (existingSegment.StartPos + existingSegText.Length))
							break;

						if ((selStart + selLength) < (existingSegment.StartPos + existingSegText.Length))
						{
							// With "abcdef" at 4, selStart 5 and selLength 2, the offset is 3 and
							// the length is 3, so "def" is kept after the removed "bc".
							int splitSegmentStartPos = selStart+selLength - existingSegment.StartPos;
							int splitSegmentLength = existingSegment.StartPos + existingSegText.Length - (selStart+selLength);

							Segment splitSegment = new Segment(this, existingSegText.Substring(splitSegmentStartPos, splitSegmentLength), null, existingSegment.SegmentType);
							this.Segments.Insert(i+1, splitSegment);

							break;
						}
						else
						{
							// The range runs past this segment. This copy is taken before any
							// removal, so index j stays valid while segments are removed by
							// reference.
							Segment[] allPrevSegments = this.Segments.ToArray( typeof(Segment) ) as Segment[];

							for (int j = (i+1); j < existingSegments.Length; j++)
							{
								Segment deletedSegment = allPrevSegments[j];
								
								if (deletedSegment.ContainsCharacterIndex(selStart+selLength))
								{
									// The segment that holds the range's end keeps only the
									// characters after it.
									deletedSegment.Text = deletedSegment.Text.Substring(selStart+selLength - deletedSegment.StartPos);

									if (deletedSegment.Ink != null)
									{
										deletedSegment.Ink.Dispose();
										deletedSegment.Ink = null;
									}
									break;
								}
								else
								{
									if (deletedSegment.Ink != null)
									{
										deletedSegment.Ink.Dispose();
										deletedSegment.Ink = null;
									}

									this.Segments.Remove(deletedSegment);
								}
							}

							break;
						}
					}
				}

				// A deletion passes an empty segment, which is not added.
				if (newSegment.Length > 0)
					this.Segments.Insert(segmentIndexForInsertion, newSegment);
			}
			finally
			{
				Segment prevSegment;
				Segment currSegment;

				// Joins each pair of neighbours that both have no ink and share a type. After a
				// merge the scan starts again at the same index because the list has shrunk.
				// Segments with ink never merge, so each recognized word keeps its strokes.
				for (int i = 1; i < this.Segments.Count; )
				{
					for (int j = i; j < this.Segments.Count; j++)
					{
						currSegment = this.Segments[j] as Segment;
						prevSegment = this.Segments[j-1] as Segment;

						if (currSegment.Ink == null && prevSegment.Ink == null && currSegment.SegmentType == prevSegment.SegmentType)
						{
							prevSegment.Text += currSegment.Text;
							this.Segments.Remove(currSegment);
							break;
						}
						else
							i++;
					}
				}
							
				// Inserts, splits and merges have all moved positions.
				this.UpdateSegmentPositions();
			}
        } 
		#endregion

		#region GetSegmentType
		/// <summary>
		/// Only the ' ' character counts as a space; an empty string returns Space.
		/// </summary>
		private SegmentType GetSegmentType(string segmentText)
		{
			for (int i = 0; i < segmentText.Length; i++)
			{
				if (segmentText[i] != ' ')
				{
					return SegmentType.Text;
				}
			}

			return SegmentType.Space;
		}
		#endregion

		#region InitializeSegments
		/// <summary>
		/// Builds ink-less segments from the plain text, splitting wherever text changes between
		/// spaces and other characters. For "ab  c" the loop makes "ab" (Text) at 0, "  " (Space)
		/// at 2 and "c" (Text) at 4.
		/// </summary>
		private void InitializeSegments()
		{
			if (this.segments != null)
			{
				this.segments.Clear();
				this.segments = null;
			}

			if (this.Text.Length < 1)
				return;

			int prevSegmentStart = 0;
			int currentSegmentLength = 0;

			SegmentType startingSegmentType = this.Text[0] == ' ' ? SegmentType.Space : SegmentType.Text;
			SegmentType currentSegmentType = startingSegmentType;
			
			int i = 0;

			while (i < this.Text.Length)
			{
				currentSegmentLength = 0;

				for (int j = i; j < this.Text.Length; j++)
				{
					if (startingSegmentType == SegmentType.Space)
					{
						if (this.Text[j] == ' ')
						{
							continue;
						}
						else
						{
							// segment is starting with Space, so set currentSegmentType to Text so that
							// the NEXT segment we create will be Text.
							currentSegmentType = SegmentType.Text;
						}
						
						currentSegmentLength = j - i;
						i = j;

						break;
					}
					else
					{
						// segment is starting with Character, so set currentSegmentType to Space so that
						// the NEXT segment we create will be Spaces.
						if (this.Text[j] == ' ')
						{
							currentSegmentLength = j - i;
							currentSegmentType = SegmentType.Space;
							i = j;
							break;
						}
					}
				}

				// No change of type was found before the end, so the rest of the text becomes the
				// last segment.
				if (currentSegmentLength == 0)
				{
					currentSegmentLength = this.Text.Length - prevSegmentStart;
					i = this.Text.Length;
				}

				if (currentSegmentLength > 0)
				{
					this.Segments.Add(new Segment(this, this.Text.Substring(prevSegmentStart, currentSegmentLength), null, startingSegmentType));

					prevSegmentStart = i;
				}
				
				startingSegmentType = currentSegmentType;
			}
        } 
		#endregion

		#region UpdateSegmentPositions
		/// <summary>
		/// Positions are running totals: lengths 2, 2 and 1 give 0, 2 and 4.
		/// </summary>
		private void UpdateSegmentPositions()
		{
			int currPos = 0;
			
			foreach (Segment seg in this.Segments)
			{
				seg.StartPos = currPos;

				currPos += seg.Text.Length;
			}
		} 
		#endregion

		#endregion //Private Methods	

		#region Internal Methods

		#region ApplyWordWithStrokes
		/// <summary>
		/// Inserts a recognized word as one Text segment that keeps its ink, adding spaces so it
		/// does not join its neighbours. Single-character words get no spaces. With text "ab", the
		/// caret at 2 and the word "cd", the result is "ab cd ".
		/// </summary>
		internal string ApplyWordWithStrokes(string newWord, Microsoft.Ink.Ink ink)
		{
			string finalWord = newWord;

			bool addSpaceToBeginning = false;
			bool addSpaceToEnd = false;

			if (finalWord.Length > 1)
			{
				if (this.SelStart > 0 && this.Text.Substring(this.SelStart - 1, 1) != " ")
					addSpaceToBeginning = true;

				if ((this.SelStart == this.Text.Length) || (this.SelStart + this.SelLength) == this.Text.Length ||
					((this.SelStart + this.SelLength) < this.Text.Length && this.Text.Substring(this.SelStart + this.SelLength, 1) != " "))
					addSpaceToEnd = true;
			}

			if ( addSpaceToBeginning )
				this.SelText = " ";
			
			// Taken after the leading space is added, so that space has its own undo record,
			// separate from the word's.
			this.segmentsListBeforeUpdate = this.Segments.DeepCopy();

			this.AddSegmentToList( new Segment(this, finalWord, ink, SegmentType.Text), this.SelStart, this.SelLength );
			// The segment with ink is already in the list, so SelText must not add a second one
			// without ink.
			this.bypassSegmentsListUpdateOnSelTextSet = true;
			this.SelText = finalWord;

			if ( addSpaceToEnd )
				this.SelText = " ";

			this.EnsureInsertionPointInView();

			return this.Text;
		} 
		#endregion

		#region AssignAlternateTextToSegment
		/// <summary>
		/// Swaps a segment's text for an alternate while keeping the same Segment object and its
		/// ink. AddSegmentToList is not called, so the ink is not disposed. The segment's range is
		/// selected first so that SelText replaces exactly that range.
		/// </summary>
		internal void AssignAlternateTextToSegment(Segment segment, string alternateText)
		{
			this.SelStart = segment.StartPos;
			this.SelLength = segment.Length;

			// We save the segment list before making updates
			this.segmentsListBeforeUpdate = this.Segments.DeepCopy();
		
			segment.Text = alternateText;

			this.bypassSegmentsListUpdateOnSelTextSet = true;
			this.SelText = alternateText;

			// The alternate may have a different length.
			this.UpdateSegmentPositions();
		} 
		#endregion

		#region GetSegmentContainingCharacterPosition
		internal Segment GetSegmentContainingCharacterPosition(int characterIndex)
		{
			if (characterIndex < 0 || characterIndex >= this.Text.Length || this.Text.Length < 1)
				return null;
			
			// Positions may be out of date after edits made directly to segments.
			this.UpdateSegmentPositions();
			
			foreach (Segment seg in this.Segments)
			{
				if (seg.ContainsCharacterIndex(characterIndex))
					return seg;
			}

			return null;
		} 
		#endregion

		#region Redo
		/// <summary>
		/// Saves the current state on the undo stack, then restores the popped record without
		/// letting the Text setter push its own undo entry.
		/// </summary>
		internal override string Redo()
		{
			if (this.RedoStack.Count > 0)
			{
				UndoStack.Push(new UndoData(this.Text, this.SelStart, this.SelLength, this.Segments.DeepCopy()));

				UndoData poppedData = this.RedoStack.Pop() as UndoData;

				this.bypassUndoRedoUpdateOnTextSet = true;
				this.Text = poppedData.Text;
				// Set after Text because the Text setter moves the caret to the end.
				this.SetSelection(poppedData.SelStart, poppedData.SelLength);

				// Replaces the list that the Text setter just rebuilt from plain text.
				this.segments = poppedData.Segments.DeepCopy();

				this.EnsureInsertionPointInView();
			}
			
			return this.Text;
        } 
		#endregion

		#region Undo
		/// <summary>
		/// Mirror of Redo: saves the current state on the redo stack, then restores the popped undo
		/// record.
		/// </summary>
		internal override string Undo()
		{
			if (this.UndoStack.Count > 0)
			{
				this.RedoStack.Push(new UndoData(this.Text, this.SelStart, this.SelLength, this.Segments.DeepCopy()));

				UndoData poppedData = this.UndoStack.Pop() as UndoData;
				
				this.bypassUndoRedoUpdateOnTextSet = true;
				this.Text = poppedData.Text;
				this.SetSelection(poppedData.SelStart, poppedData.SelLength);

				// Overwrites the ink-less list that the Text setter built.
				this.segments = poppedData.Segments.DeepCopy();

				this.EnsureInsertionPointInView();
			}
			
			return this.Text;
        } 
		#endregion

		#endregion
			
		#region SegmentList
		/// <summary>
		/// ArrayList of Segment objects. DeepCopy clones each segment and skips null entries;
		/// clones share Ink objects with the originals.
		/// </summary>
		private class SegmentList : System.Collections.ArrayList
		{
			internal SegmentList( int capacity ) : base( capacity )
			{
			}

			internal SegmentList DeepCopy()
			{
				SegmentList list = new SegmentList(this.Count);

				foreach (Segment segment in this)
				{
					if (segment != null)
						list.Add(((ICloneable)segment).Clone());
				}

				return list;
			}
		}
		#endregion //SegmentList	
		
		#region Base Class Overrides

		#region Initialize
		/// <summary>
		/// The base resets the text, selection and both stacks directly; the segments are then
		/// rebuilt from that text.
		/// </summary>
		internal override void Initialize(string text)
		{
			base.Initialize(text);
			this.InitializeSegments();
		}
		#endregion Initialize

		#endregion
	}
}

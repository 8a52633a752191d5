/*
 * Loads tabular data into the grid and paints the control. FillWithData picks a loader by the
 * source's runtime type: a DataTable is wrapped in a DataView, and a command is executed into a
 * reader. The DataView and reader loaders each rebuild the columns (unless the current set is
 * kept), create rows, copy values, set row keys, levels and tree buttons, and raise
 * FillWithDataRowAdded for each row. Both loaders run between BeginUpdate and EndUpdate with
 * StaySorted switched off, and restore it in a finally block. The painting part layers cells,
 * footer, header, border, scroll bars and overlays in OnPaint, and small helpers draw action
 * icons, resize lines, DPI scaling and level indent values.
 */
#region Usings
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Data;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
#endregion Usings

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize
	{

		#region Members
		#region FillWithData

		/// <summary>
		/// Public entry point that dispatches on the runtime type of dataSource. A null source
		/// matches none of the type tests, so it ends in the ArgumentException below rather than an
		/// ArgumentNullException.
		/// </summary>
		public void FillWithData( object dataSource,
								  bool useCurColSet,
								  string rowKeyCol, bool addRowKeyCol,
								  string rowLevelCol, bool addRowLevelCol, bool addTreeButtons,
								  int dataStartRow, int dataRowCount )
		{
			// DataTable and DataView are unrelated types, so only one of these first two branches
			// can match; each branch returns so at most one loader runs.
			if( dataSource is DataTable ) {
				FillWithData_DataTable( (DataTable)dataSource,
										useCurColSet,
										rowKeyCol, addRowKeyCol,
										rowLevelCol, addRowLevelCol, addTreeButtons,
										dataStartRow, dataRowCount );
				return;
			}
			if( dataSource is DataView ) {
				FillWithData_DataView( (DataView)dataSource,
									   useCurColSet,
									   rowKeyCol, addRowKeyCol,
									   rowLevelCol, addRowLevelCol, addTreeButtons,
									   dataStartRow, dataRowCount );
				return;
			}
			if( dataSource is IDataReader ) {
				FillWithData_DataReader( (IDataReader)dataSource,
										 useCurColSet,
										 rowKeyCol, addRowKeyCol,
										 rowLevelCol, addRowLevelCol, addTreeButtons,
										 dataStartRow, dataRowCount );
				return;
			}
			if( dataSource is IDbCommand ) {
				FillWithData_DbCommand( (IDbCommand)dataSource,
										useCurColSet,
										rowKeyCol, addRowKeyCol,
										rowLevelCol, addRowLevelCol, addTreeButtons,
										dataStartRow, dataRowCount );
				return;
			}
			throw new ArgumentException( "The specified data source isn't supported", "dataSource" );
		}

		/// <summary>
		/// Replaces the whole column collection; a zero or negative count leaves the grid with no
		/// columns instead of failing.
		/// </summary>
		private void FillWithData_SetColCount( int colCount )
		{
			Cols.Clear();
			if( colCount > 0 ) {
				Cols.AddRange( colCount );
			}
		}

		/// <summary>
		/// Replaces all rows; a negative count, which the DataView loader produces when
		/// dataStartRow is past the end, simply leaves the grid empty.
		/// </summary>
		private void FillWithData_SetRowCount( int rowCount )
		{
			Rows.Clear();
			if( rowCount > 0 ) {
				Rows.AddRange( rowCount );
			}
		}

		/// <summary>
		/// Copies one source column's type, key, caption, read-only flag and default value into a
		/// grid column and picks cell layout from the type.
		/// </summary>
		private void FillWithData_SetColumnParams( iGCol col,
												   Type type, string name, string caption,
												   bool readonly_, object defautlValue )
		{
			col.Text = caption;
			col.Key = name;
			// Boolean columns become check-box cells with the check image centred.
			if( type == typeof( Boolean ) ) {
				col.CellStyle.Type = iGCellType.Check;
                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
			} else if( type == typeof( Byte ) || type == typeof( Decimal ) || type == typeof( Double ) ||
					   type == typeof( Int32 ) || type == typeof( Int16 ) || type == typeof( Int64 ) ||
					   type == typeof( SByte ) || type == typeof( Single ) || type == typeof( UInt32 ) ||
					   type == typeof( UInt16 ) || type == typeof( UInt64 ) ) {
                // Numeric types are right-aligned so digits line up; any other type, including
                // strings and dates, falls to the left-aligned branch.
                col.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleLeft;
			} else {
                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleLeft;
			}
			col.CellStyle.ValueType = type;
			col.DefaultCellValue = defautlValue;
			if( readonly_ ) {
				col.CellStyle.ReadOnly = iGBool.True;
			} else {
				col.CellStyle.ReadOnly = iGBool.False;
			}
		}

		private void FillWithData_DataTable( DataTable dataTable,
										     bool useCurColSet,
										     string rowKeyCol, bool addRowKeyCol,
										     string rowLevelCol, bool addRowLevelCol, bool addTreeButtons,
										     int dataStartRow, int dataRowCount )
		{
			if( dataTable == null ) {
				throw new ArgumentNullException();
			}
			// CurrentRows with no filter and no sort exposes the table's non-deleted rows in table
			// order, so the DataView loader can serve both sources.
			DataView dataView = new DataView( dataTable, null, null, DataViewRowState.CurrentRows );
			FillWithData_DataView( dataView,
									useCurColSet,
									rowKeyCol, addRowKeyCol,
									rowLevelCol, addRowLevelCol, addTreeButtons,
									dataStartRow, dataRowCount );
		}

		/// <summary>
		/// Core loader for DataView and DataTable sources; rows are read by index through the view,
		/// so the view's sort and filter decide which records land in the grid and in what order.
		/// </summary>
		private void FillWithData_DataView( DataView dataView,
										    bool useCurColSet,
									        string rowKeyCol, bool addRowKeyCol,
									        string rowLevelCol, bool addRowLevelCol, bool addTreeButtons,
									        int dataStartRow, int dataRowCount )
		{
			DataTable dataTable = dataView.Table;
			if( dataView == null ) {
				throw new ArgumentNullException();
			}
			if( dataTable == null ) {
				throw new ArgumentException();
			}
			if( dataStartRow < 0 ) {
				throw new ArgumentOutOfRangeException( "dataStartRow" );
			}
			if( dataRowCount < 0 ) {
				throw new ArgumentOutOfRangeException( "dataRowCount" );
			}
			// StaySorted is switched off while rows are written and restored in finally, together
			// with EndUpdate, even if a cell value or cast throws.
			bool savedStaySorted = StaySorted;
			BeginUpdate();
			StaySorted = false;
			try {
				// Clamps the row count to what the view holds past dataStartRow, e.g. Count 10,
				// start 3, dataRowCount 100 gives 7; a start past the end gives a negative count
				// and no rows.
				int rowCount = Math.Min( dataView.Count - dataStartRow, dataRowCount );
				int colCount = dataTable.Columns.Count;
				bool hasKeyCol = false;
				int keyColIdx = -1;
				bool hasLevCol = false;
				int levColIdx = -1;
				// Key and level columns are found by name; a name missing from the table just
				// disables that feature rather than throwing.
				if( !String.IsNullOrEmpty( rowKeyCol ) ) {
					hasKeyCol = dataTable.Columns.Contains( rowKeyCol );
					if( hasKeyCol ) {
						keyColIdx = dataTable.Columns[rowKeyCol].Ordinal;
					}
				}
				if( !String.IsNullOrEmpty( rowLevelCol ) ) {
					hasLevCol = dataTable.Columns.Contains( rowLevelCol );
					if( hasLevCol ) {
						levColIdx = dataTable.Columns[rowLevelCol].Ordinal;
					}
				}
				// set cols
				if( !useCurColSet ) {
					// prapare cols
					bool hasRTC = false;
					// A source column whose name equals the row text column's key is routed to the
					// row text column rather than to an ordinary grid column, so it is removed
					// from the count.
					int rtcColIdx = -1;
					string rtcKey = RowTextCol.Key;
					if( !String.IsNullOrEmpty( rtcKey ) ) {
						hasRTC = dataTable.Columns.Contains( rtcKey );
						if( hasRTC ) {
							rtcColIdx = dataTable.Columns[rtcKey].Ordinal;
							colCount--;
						}
					}
					// Key and level columns are left out of the grid unless the caller asked to
					// add them as visible columns.
					if( hasKeyCol && !addRowKeyCol ) {
						colCount--;
					}
					if( hasLevCol && !addRowLevelCol ) {
						colCount--;
					}
					FillWithData_SetColCount( colCount );
					// set cols
					for( int i = dataTable.Columns.Count - 1; i >= 0; i-- ) {
						if( hasKeyCol && !addRowKeyCol && i == keyColIdx ) {
							continue;
						}
						if( hasLevCol && !addRowLevelCol && i == levColIdx ) {
							continue;
						}
						DataColumn dataCol = dataTable.Columns[i];
						// Shifts the source ordinal left once for each excluded column before it.
						// Example: columns A,B,C,D with key column B not added give 3 grid
						// columns, and C maps to 1, D to 2, A to 0.
						int colIdx = i;
						if( hasRTC ) {
							if( i > rtcColIdx ) {
								colIdx--;
							} else if( i == rtcColIdx ) {
								colIdx = -1;
							}
						}
						if( hasKeyCol && !addRowKeyCol && i > keyColIdx ) {
							colIdx--;
						}
						if( hasLevCol && !addRowLevelCol && i > levColIdx ) {
							colIdx--;
						}
						FillWithData_SetColumnParams( Cols[colIdx],
													  dataCol.DataType, dataCol.ColumnName, dataCol.Caption,
													  dataCol.ReadOnly, dataCol.DefaultValue );
					}
				}
				// set rows
				FillWithData_SetRowCount( rowCount );
                // Maps each source column to a grid column by key after the columns are set up, so
                // this works both for rebuilt columns and for a kept column set; a negative result
                // means the field has no grid column.
                int[] cols = new int[dataTable.Columns.Count]; // cache iGrid columns
				for( int j = dataTable.Columns.Count - 1; j >= 0; j-- ) {
					cols[j] = ColKeyToIndex( dataTable.Columns[j].ColumnName, false );
				}
				// Level of the previous row, used to decide whether that row gets a visible tree
				// button.
				int lev = 0;
				for( int i = 0; i < rowCount; i++ ) {
					// Offsets into the view by dataStartRow; the grid row index i always starts at
					// 0.
					DataRow row = dataView[dataStartRow + i].Row;
					for( int j = dataTable.Columns.Count - 1; j >= 0; j-- ) {
						if( cols[j] >= 0 ) {
							// Values are written without invalidating the grid; the whole grid is
							// repainted once EndUpdate runs.
							SetCellValueAndInvalidateGrid( i, cols[j], row[j], false, true, false );
						}
						if( hasKeyCol ) {
							SetRowKey( i, row[keyColIdx].ToString(), true );
						}
						if( hasLevCol ) {
							// The level field is unboxed straight to int, so it must hold an
							// Int32; any other type, or DBNull, throws InvalidCastException.
							int l = (int)row[levColIdx];
							SetRowLevel( i, l );
							// Every row starts with a hidden tree button, and the previous row's
							// button is shown only when this row is exactly one level deeper.
							// Example: levels 0,1,1,0 show a button on row 0 only.
							if( addTreeButtons ) {
								SetRowTreeButton( i, iGTreeButtonState.Hidden );
								if( i > 0 && l == lev + 1 ) {
									SetRowTreeButton( i - 1, iGTreeButtonState.Visible );
								}
								lev = l;
							}
						}
					}
					// The event args carry the source DataRow and a null reader, unlike the reader
					// loader which passes the reader instead.
					if( FillWithDataRowAdded != null ) {
						iGFillWithDataRowAddedEventArgs args = new iGFillWithDataRowAddedEventArgs( i, row, null );
						OnFillWithDataRowAdded( args );
					}
				}
				// Totals are recalculated once after all values are set, and both scroll positions
				// are reset to the top-left.
				RecalcTotals();
				fVScrollBar.Value = 0;
				fHScrollBar.Value = 0;
			} finally {
				StaySorted = savedStaySorted;
				EndUpdate();
			}
		}

		private void FillWithData_DbCommand( IDbCommand command,
											 bool useCurColSet,
											 string rowKeyCol, bool addRowKeyCol,
											 string rowLevelCol, bool addRowLevelCol, bool addTreeButtons,
											 int dataStartRow, int dataRowCount )
		{
			if( command == null ) {
				throw new ArgumentNullException();
			}
			// The reader is closed in finally, so it does not stay open when loading throws.
			IDataReader dataReader = command.ExecuteReader();
			try {
				FillWithData_DataReader( dataReader,
										 useCurColSet,
										 rowKeyCol, addRowKeyCol,
										 rowLevelCol, addRowLevelCol, addTreeButtons,
										 dataStartRow, dataRowCount );
			} finally {
				dataReader.Close();
			}
		}

		/// <summary>
		/// Loader for forward-only readers: the row count is not known in advance, so rows are
		/// added one at a time as records are read and the first dataStartRow records are skipped.
		/// </summary>
		private void FillWithData_DataReader( IDataReader dataReader,
											  bool useCurColSet,
											  string rowKeyCol, bool addRowKeyCol,
											  string rowLevelCol, bool addRowLevelCol, bool addTreeButtons,
											  int dataStartRow, int dataRowCount )
		{
			if( dataReader == null ) {
				throw new ArgumentNullException();
			}
			if( dataStartRow < 0 ) {
				throw new ArgumentOutOfRangeException( "dataStartRow" );
			}
			if( dataRowCount < 0 ) {
				throw new ArgumentOutOfRangeException( "dataRowCount" );
			}
			bool savedStaySorted = StaySorted;
			BeginUpdate();
			StaySorted = false;
			try {
				// get schema table
				DataTable schemaTable = dataReader.GetSchemaTable();
				// With CaseSensitive off, the Select filters below match rowKeyCol and rowLevelCol
				// against column names without regard to case.
				schemaTable.CaseSensitive = false;
				int schemaRowCount = schemaTable.Rows.Count;
				int colCount = schemaRowCount;
				// determine key and lev cols
				bool hasKeyCol = false;
				int keyColIdx = -1;
				bool hasLevCol = false;
				int levColIdx = -1;
				if( !String.IsNullOrEmpty( rowKeyCol ) ) {
					// Single quotes are doubled so that a name containing an apostrophe stays a
					// valid string literal in the filter expression.
					DataRow[] rows = schemaTable.Select( "ColumnName = '" + rowKeyCol.Replace( "'", "''" ) + "'" );
					hasKeyCol = rows.Length > 0;
					if( hasKeyCol ) {
						// The schema's ColumnOrdinal value gives the field position used later to
						// index the values array.
						keyColIdx = (int)rows[0]["ColumnOrdinal"];
					}
				}
				if( !String.IsNullOrEmpty( rowLevelCol ) ) {
					DataRow[] rows = schemaTable.Select( "ColumnName = '" + rowLevelCol.Replace( "'", "''" ) + "'" );
					hasLevCol = rows.Length > 0;
					if( hasLevCol ) {
						levColIdx = (int)rows[0]["ColumnOrdinal"];
					}
				}
				// cache iGrid columns
				int[] cols = new int[schemaRowCount];
				// Unlike the DataView path, the column map here is filled during column setup when
				// columns are rebuilt, and looked up by key only when the current column set is
				// kept.
				if( !useCurColSet ) {
					// prepare cols
					bool hasRTC = false;
					string rtcKey = RowTextCol.Key;
					int rtcColIdx = 0;
					if( !String.IsNullOrEmpty( rtcKey ) ) {
						for( int i = schemaTable.Rows.Count - 1; i >= 0; i-- ) {
							// The row text column is matched ignoring case, in line with the
							// case-insensitive key and level lookups above.
							if( (schemaTable.Rows[i]["ColumnName"] as string).Equals( rtcKey, StringComparison.InvariantCultureIgnoreCase ) ) {
								hasRTC = true;
								rtcColIdx = i;
								colCount--;
								break;
							}
						}
					}
					if( hasKeyCol && !addRowKeyCol ) {
						colCount--;
					}
					if( hasLevCol && !addRowLevelCol ) {
						colCount--;
					}
					// set cols
					FillWithData_SetColCount( colCount );
					for( int i = 0; i < schemaRowCount; i++ ) {
						// Key and level columns that are not added keep -1, so their values are
						// not written to any cell.
						cols[i] = -1;
						if( hasKeyCol && !addRowKeyCol && i == keyColIdx ) {
							continue;
						}
						if( hasLevCol && !addRowLevelCol && i == levColIdx ) {
							continue;
						}
						DataRow schemaRow = schemaTable.Rows[i];
						int colIdx = i;
						if( hasRTC ) {
							if( i > rtcColIdx ) {
								colIdx--;
							} else if( i == rtcColIdx ) {
								colIdx = -1;
							}
						}
						if( hasKeyCol && !addRowKeyCol && i > keyColIdx ) {
							colIdx--;
						}
						if( hasLevCol && !addRowLevelCol && i > levColIdx ) {
							colIdx--;
						}
						cols[i] = colIdx + 1;
						FillWithData_SetColumnParams
						( Cols[colIdx],
						  schemaRow["DataType"] as Type, schemaRow["ColumnName"] as string, schemaRow["ColumnName"] as string,
						  (bool)schemaRow["IsReadOnly"], null );
					}
				} else {
					for( int i = 0; i < schemaRowCount; i++ ) {
						cols[i] = ColKeyToIndex( schemaTable.Rows[i]["ColumnName"] as string, false );
					}
				}
				// set rows
				FillWithData_SetRowCount( 0 );
				object[] dataRow = new object[schemaRowCount];
				int lev = 0, readCount = 0;
				// Stops after dataRowCount rows have been added or when the reader runs out;
				// skipped records are counted in readCount but never added. Example: start 2,
				// count 3 reads 5 records and adds the last three.
				while( fRowCount < dataRowCount && dataReader.Read() ) {
					readCount++;
					if( readCount <= dataStartRow ) {
						continue;
					}
					// Appends one row at the end and uses the index it returns as the target row.
					int rowIdx = AddRowRange( fRowCount, 1 );
					// All field values of the current record are copied into the reused buffer,
					// which is sized to the schema's column count.
					dataReader.GetValues( dataRow );
					for( int i = 0; i < schemaRowCount; i++ ) {
						if( cols[i] >= 0 ) {
							SetCellValueAndInvalidateGrid( rowIdx, cols[i], dataRow[i], false, true, false );
						}
						if( hasKeyCol ) {
							SetRowKey( rowIdx, dataRow[keyColIdx].ToString(), true );
						}
						if( hasLevCol ) {
							// As in the DataView loader, the level field must hold a boxed Int32
							// or this cast throws.
							int l = (int)dataRow[levColIdx];
							SetRowLevel( rowIdx, l );
							if( addTreeButtons ) {
								SetRowTreeButton( rowIdx, iGTreeButtonState.Hidden );
								if( rowIdx > 0 && l == lev + 1 ) {
									SetRowTreeButton( rowIdx - 1, iGTreeButtonState.Visible );
								}
								lev = l;
							}
						}
					}
					if( FillWithDataRowAdded != null ) {
						// The args carry the reader positioned on the record just added, and a
						// null DataRow.
						iGFillWithDataRowAddedEventArgs args = new iGFillWithDataRowAddedEventArgs( rowIdx, null, dataReader );
						OnFillWithDataRowAdded( args );
					}
				}
				RecalcTotals();
				fVScrollBar.Value = 0;
				fHScrollBar.Value = 0;
			} finally {
				StaySorted = savedStaySorted;
				EndUpdate();
				// The reader is closed here as well as by the command loader, so a caller-supplied
				// reader is always closed after loading.
				dataReader.Close();
			}
		}

        protected virtual void OnFillWithDataRowAdded( iGFillWithDataRowAddedEventArgs e )
        {
            // Raises the event only when a handler is attached; derived classes can override this
            // to react to each added row.
            if( FillWithDataRowAdded != null ) {
                FillWithDataRowAdded( this, e );
            }
        }

        [
        Category( "Rows" ),
        Description( "Occurs when a next row has been created and populated from within the FillWithData method." )
        ]
        public event iGFillWithDataRowAddedEventHandler FillWithDataRowAdded;

        #endregion FillWithData

		#region Paint stuff

		protected override void OnPaintBackground( PaintEventArgs pevent )
		{
			// The designer always gets the standard background; at run time the custom background
			// is drawn into the clip rectangle when enabled.
			if( !fDrawCustomBackground || DesignMode ) {
				base.OnPaintBackground( pevent );
			} else {
				Graphics g = pevent.Graphics;
				Rectangle clipRect = pevent.ClipRectangle;
				DoCustomDrawBackground( g, clipRect );
			}
		}

		/// <summary>
		/// Paints layers in a fixed order, with each later layer drawn over the earlier ones: cells
		/// and row headers, footer, header, border, scroll bars, auto-scroll arrows, post-paint
		/// content, then the design-time watermark.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			Rectangle inRect = ClientRectangle;
			// The border is drawn inside the client rectangle, so the content rectangle is shrunk
			// by its width on each side.
			int bsize = GetBorderSize();
			int x = inRect.X + bsize;
			int y = inRect.Y + bsize;
			int w = inRect.Width - 2 * bsize;
			int h = inRect.Height - 2 * bsize;
			int headerAreaHeight = GetHeaderAreaHeight();
			int footerAreaHeight = GetFooterAreaHeight();
			// draw cells and col hdrs
			if( fRedraw ) {
				// The cell area lies between the header and footer areas; when redrawing is off
				// the cells are left unpainted, while the frame parts below are still drawn.
				DrawCellsAndRowHdrs( e.Graphics, x, y + headerAreaHeight, w, h - headerAreaHeight - footerAreaHeight, e.ClipRectangle );
				DrawControlNameAtDesignTime( e.Graphics ); 
			}
			// draw footer
			int footerTop = y + h - footerAreaHeight;
			// A visible horizontal scroll bar sits under the footer, so the footer is lifted by
			// its height.
			if( fHScrollBar.Visible ) {
				footerTop -= fHScrollBar.Height;
			}
			DrawFooter( e.Graphics, x, footerTop, w, footerAreaHeight, e.ClipRectangle );
			// draw header
			DrawHeader( e.Graphics, x, y, w, h, e.ClipRectangle );
			// draw border
			DrawBorder( e.Graphics, inRect.X, inRect.Y, inRect.Width, inRect.Height );
			// draw scroll bars
			DrawScrollBars( e.Graphics );
			// draw auto scroll arrows
			if( IsAutoScroll() && fCursor != null ) {
				DrawAutoScrollBitmap( e.Graphics );
			}
			// draw watermark
			DoPostPaint( e.Graphics, e.ClipRectangle );
            // Once drawn, the watermark keeps being drawn; the font, format and text are created
            // on first use and cached in fields.
            if( fWatermarkWasDrawn || DesignMode ) {
				fWatermarkWasDrawn = true;
				if( fWatermarkFont == null ) {
					fWatermarkFont = new Font( "Tahoma", 7f );
				}
				if( fWatermarkStringFormat == null ) {
					fWatermarkStringFormat = new StringFormat();
					// Far alignment on both axes places the text in the bottom-right corner of the
					// cell area.
					fWatermarkStringFormat.Alignment = StringAlignment.Far;
					fWatermarkStringFormat.LineAlignment = StringAlignment.Far;
				}
				if( fWatermarkText == null ) {
					fWatermarkText = String.Format( "10Tec iGrid.NET {0}", typeof( iGrid ).Assembly.GetName().Version );
				}
				Rectangle bounds = GetCellsAreaBoundsNoRowHdr();
                e.Graphics.TextRenderingHint = fTextRenderingHint;
				e.Graphics.DrawString( fWatermarkText, fWatermarkFont,
									   SystemBrushes.ControlDark, bounds, fWatermarkStringFormat );
			}
			base.OnPaint( e );
		}

		private void DrawControlNameAtDesignTime( Graphics g )
		{
			// Shows the control's Name in an empty grid in the designer, inset 3 pixels from the
			// cell area edges.
			if( DesignMode && fRowCount == 0 )
            {
                RectangleF rect = (RectangleF)GetCellsAreaBoundsNoRowHdr();
                rect.Inflate( -3, -3 );
                g.TextRenderingHint = fTextRenderingHint;
                g.DrawString( Name, Font, SystemBrushes.WindowText, rect );
            }
		}

		/// <summary>
		/// Draws an XOR line across the cells and row headers in screen coordinates; drawing the
		/// same line again restores the screen, so calls must come in pairs. Positions outside the
		/// area are ignored.
		/// </summary>
		private void DrawVResizeLine( int x )
		{
			Rectangle bnds = GetCellsAndRowHeaderAreaBounds( true );
            if( x < bnds.Left || x >= bnds.Right ) {
				return;
            }
			ControlPaint.DrawReversibleLine( PointToScreen( new Point( x, bnds.Top ) ),
											 PointToScreen( new Point( x, bnds.Bottom ) ),
											 Color.Black );
		}

		/// <summary>
		/// Horizontal counterpart of DrawVResizeLine with the same pairing rule for the reversible
		/// line.
		/// </summary>
		private void DrawHResizeLine( int y )
		{
			Rectangle bnds = GetCellsAndRowHeaderAreaBounds( true );
            if( y < bnds.Top || y >= bnds.Bottom ) {
                return;
            }
            ControlPaint.DrawReversibleLine( PointToScreen( new Point( bnds.Left, y ) ),
											 PointToScreen( new Point( bnds.Right, y ) ),
											 Color.Black );
        }

        /// <summary>
        /// Builds a 5x5 identity colour matrix whose alpha diagonal element is the transparency
        /// factor, so only opacity changes; for example 0.5 halves each pixel's alpha.
        /// </summary>
        private static System.Drawing.Imaging.ImageAttributes GetImageAttributes( float transparency )
        {
            float[][] matrixElements = new float[5][];
            for( int i = 0; i < 5; i++ )
            {
                matrixElements[i] = new float[5];
                if( i != 3 )
                    matrixElements[i][i] = 1.0f;
                else
                    matrixElements[i][i] = transparency;
            }
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            System.Drawing.Imaging.ColorMatrix colorMx = new System.Drawing.Imaging.ColorMatrix( matrixElements );
            ia.SetColorMatrix( colorMx );
            return ia;
        }

		/// <summary>
		/// Fonts measured in physical units are rebuilt in pixels at the vertical DPI; pixel and
		/// world fonts are returned as they are. Example: 12 points at 96 DPI gives 12 * 96 / 72 =
		/// 16 pixels.
		/// </summary>
		private Font AdjustFontForPrinting( Font font )
		{
			if( font == null ) {
				throw new ArgumentNullException();
			}
			GraphicsUnit unit = font.Unit;
			switch( unit ) {
				case GraphicsUnit.Inch:
				case GraphicsUnit.Document:
				case GraphicsUnit.Millimeter:
				case GraphicsUnit.Point:
					return new Font( font.Name, font.SizeInPoints * fDpiY / 72, font.Style,
									 GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont );
			}
			return font;
		}

		#endregion Paint stuff

		#region Level indent

		private void CalcLevelIndent()
		{
			// An explicit override wins over the automatic indent value.
			if( fLevelIndentOverride != null ) {
				fLevelIndent = fLevelIndentOverride.Value;
			} else {
				fLevelIndent = LevelIndentAutoValue;
			}
		}

		private void UpdateLevelIndentVars()
		{
			int prevLevelIndent = fLevelIndent;
			CalcLevelIndent();
			// Adjusts the cached width by the indent change for each group object column. Example:
			// indent 16 to 20 with 3 such columns adds 12.
			fVisibleColsWidthPlusGroupObjectLevelArea += ( fLevelIndent - prevLevelIndent ) * GetGroupObjectColCount();
		}

		/// <summary>
		/// Returns whether the first visible row after rowIndex is not a normal row; it is false
		/// when no such row exists or the grid holds no group rows.
		/// </summary>
		private bool IsNextVisibleRowGroup( int rowIndex )
		{
			if( fGroupRowCount > 0 ) {
				for( int i = rowIndex + 1; i < fRowCount; i++ ) {
					iGRowData rowData = GetRowDataInternal( i );
					if( IsRowVisibleInternal( rowData.Visible, rowData.VisibleParentExpanded ) ) {
						return rowData.Type != iGRowType.Normal;
					}
				}
			}
			return false;
		}

		#endregion Level indent

		private void InitializeDpiVars()
		{
			// DPI is read from a graphics object created on a small bitmap, and the factors are
			// relative to 96 DPI; 144 DPI gives 1.5.
			using( Bitmap bmp = new Bitmap(16, 16) ) {
				using( Graphics graph = Graphics.FromImage( bmp ) ) {
					fDpiX = graph.DpiX;
					fDpiY = graph.DpiY;
				}
			}
			fDpiFactorX = fDpiX / 96.0f;
			fDpiFactorY = fDpiY / 96.0f;
		}

		internal int DpiScaleX( int value )
		{
			// Scaling truncates toward zero, e.g. 11 at a factor of 1.25 gives 13.
			return (int)( value * fDpiFactorX );
		}

		internal int DpiScaleY( int value )
		{
			return (int)( value * fDpiFactorY );
		}

		#region ButtonImage

		/// <summary>
		/// Lists the actions for which the draw routines in this region can render a built-in icon.
		/// </summary>
		private bool DrawActionIconSupported( iGActions action )
		{
			switch( action ) {
				case iGActions.GoNextPage:
				case iGActions.GoPrevPage:
				case iGActions.GoFirstRow:
				case iGActions.GoFirstCol:
				case iGActions.GoLastRow:
				case iGActions.GoLastCol:
				case iGActions.SelectAllCells:
				case iGActions.DeselectAllCells:
				case iGActions.SelectAllRows:
				case iGActions.DeselectAllRows:
				case iGActions.ExpandAll:
				case iGActions.CollapseAll:
					return true;
			}
			return false;
		}

		private void DrawSelectDeselectAllCells( Graphics g, Rectangle bounds, iGActions action, Color color, bool enabled )
		{
			// An 8-pixel margin is taken from the shorter side; bounds of 8 pixels or less draw
			// nothing.
			int size = Math.Min( bounds.Width, bounds.Height );
			size -= 8;
			if( size <= 0 ) {
				return;
			}
			using( Pen pen = new Pen( color ) ) {
				Brush brush;
				if( enabled ) {
					brush = new SolidBrush( SystemColors.Highlight );
				} else {
					brush = new SolidBrush( SystemColors.ControlLight );
				}
				using( brush ) {
					// Below 7 pixels a single square is drawn, filled only for SelectAllCells.
					// DrawRectangle covers width plus one pixel, hence the size - 1 arguments.
					if( size < 7 ) {
						int d1 = bounds.X + ( bounds.Width - size ) / 2, d2 = bounds.Y + ( bounds.Height - size ) / 2;
						int smallerIconSize = size - 1;
						g.DrawRectangle( pen, d1, d2, smallerIconSize, smallerIconSize );
						if( size > 2 && action == iGActions.SelectAllCells ) {
							g.FillRectangle( brush, d1 + 1, d2 + 1, size - 2, size - 2 );
						}
						return;
					}
					// Rounds size down to an odd value so two squares and a 1-pixel gap fit
					// exactly. Example: 24x20 bounds give 12, rounded to 11, with squares of 5.
					size = 5 + 2 * ( ( size - 5 ) / 2 );
					int d = bounds.X + ( bounds.Width - size ) / 2, e = bounds.Y + ( bounds.Height - size ) / 2;
					// The four squares form a 2x2 grid, each step being the square size plus a
					// 1-pixel gap; SelectAllCells fills their insides, DeselectAllCells leaves
					// them outlined.
					int smallSquareSize = ( size - 5 ) / 2 + 2;
					if( smallSquareSize <= 0 ) {
						return;
					}
					g.DrawRectangle( pen, d, e,
									 smallSquareSize - 1, smallSquareSize - 1 );
					if( smallSquareSize > 2 && action == iGActions.SelectAllCells ) {
						g.FillRectangle( brush,
										 d + 1, e + 1,
										 smallSquareSize - 2, smallSquareSize - 2 );
					}
					g.DrawRectangle( pen, d + smallSquareSize + 1, e,
									 smallSquareSize - 1, smallSquareSize - 1 );
					if( smallSquareSize > 2 && action == iGActions.SelectAllCells ) {
						g.FillRectangle( brush,
										 d + smallSquareSize + 2, e + 1,
										 smallSquareSize - 2, smallSquareSize - 2 );
					}
					g.DrawRectangle( pen, d, e + smallSquareSize + 1,
									 smallSquareSize - 1, smallSquareSize - 1 );
					if( smallSquareSize > 2 && action == iGActions.SelectAllCells ) {
						g.FillRectangle( brush,
										 d + 1, e + smallSquareSize + 2,
										 smallSquareSize - 2, smallSquareSize - 2 );
					}
					g.DrawRectangle( pen, d + smallSquareSize + 1, e + smallSquareSize + 1,
									 smallSquareSize - 1, smallSquareSize - 1 );
					if( smallSquareSize > 2 && action == iGActions.SelectAllCells ) {
						g.FillRectangle( brush,
										 d + smallSquareSize + 2, e + smallSquareSize + 2,
										 smallSquareSize - 2, smallSquareSize - 2 );
					}
				}
			}
		}

		private void DrawSelectDeselectAllRows( Graphics g, Rectangle bounds, iGActions action, Color color, bool enabled )
		{
			// Same margin and rounding as the cells icon, but drawn as full-width horizontal bars
			// to suggest rows.
			int size = Math.Min( bounds.Width, bounds.Height );
			size -= 8;
			if( size <= 0 ) {
				return;
			}
			using( Pen pen = new Pen( color ) ) {
				Brush brush;
				if( enabled ) {
					brush = new SolidBrush( SystemColors.Highlight );
				} else {
					brush = new SolidBrush( SystemColors.ControlLight );
				}
				using( brush ) {
					int d, e;
					if( size < 7 ) {
						// A small icon is one bar half as tall as wide; for size 1 the height is 0
						// and nothing is drawn.
						int w = size, h = size / 2;
						if( h <= 0 ) {
							return;
						}
						d = bounds.X + ( bounds.Width - w ) / 2;
						e = bounds.Y + ( bounds.Height - h ) / 2;
						g.DrawRectangle( pen, d, e, w - 1, h - 1 );
						if( w > 2 && h > 2 && action == iGActions.SelectAllRows ) {
							g.FillRectangle( brush,
											 d + 1, e + 1,
											 w - 2, h - 2 );
						}
						return;
					}
					size = 5 + 2 * ( ( size - 5 ) / 2 );
					d = bounds.X + ( bounds.Width - size ) / 2;
					e = bounds.Y + ( bounds.Height - size ) / 2;
					// Two bars of the full size width, each as tall as one square of the cells
					// icon. Example: size 11 gives two 11x5 bars at e and e + 6.
					int squareSize = ( size - 5 ) / 2 + 2;
					if( squareSize <= 0 ) {
						return;
					}
					g.DrawRectangle( pen, d, e,
									 size - 1, squareSize - 1 );
					if( squareSize > 2 && size > 2 && action == iGActions.SelectAllRows ) {
						g.FillRectangle( brush,
										 d + 1, e + 1,
										 size - 2, squareSize - 2 );
					}
					g.DrawRectangle( pen, d, e + squareSize + 1,
									 size - 1, squareSize - 1 );
					if( squareSize > 2 && size > 2 && action == iGActions.SelectAllRows ) {
						g.FillRectangle( brush,
										 d + 1, e + squareSize + 2,
										 size - 2, squareSize - 2 );
					}
				}
			}
		}

		private void DrawExpandCollapseAll( Graphics g, Rectangle bounds, iGActions action, Color color )
		{
			int size = Math.Min( bounds.Width, bounds.Height );
			size -= 8;
			// The pen width and bar spacing both scale from this value; it is zero for sizes below
			// 9, which selects the fixed pixel icons.
			int w = size / 9; // width, height, spacing = 9
			if( w == 0 ) { // can draw just once pixel
				int d, e;
				if( size >= 7 ) { // the size pf the smallest icon
					d = bounds.X + ( bounds.Width - 7 ) / 2;
					if( action == iGActions.ExpandAll ) {
						e = bounds.Y + ( bounds.Height - 7 ) / 2;
						using( Pen pen = new Pen( color, w ) ) {
							// Expand icon: full top and bottom lines with two shorter indented
							// lines between them; collapse uses three full lines.
							g.DrawLine( pen, d, e, d + 6, e );
							g.DrawLine( pen, d + 3, e + 2, d + 6, e + 2 );
							g.DrawLine( pen, d + 3, e + 4, d + 6, e + 4 );
							g.DrawLine( pen, d, e + 6, d + 6, e + 6 );
						}
					} else {
						e = bounds.Y + ( bounds.Height - 5 ) / 2;
						using( Pen pen = new Pen( color, w ) ) {
							g.DrawLine( pen, d, e, d + 6, e );
							g.DrawLine( pen, d, e + 2, d + 6, e + 2 );
							g.DrawLine( pen, d, e + 4, d + 6, e + 4 );
						}
					}
				} else { // very small cell
					d = bounds.X + ( bounds.Width - 5 ) / 2;
					if( action == iGActions.ExpandAll ) {
						e = bounds.Y + ( bounds.Height - 5 ) / 2;
						using( Pen pen = new Pen( color, w ) ) {
							g.DrawLine( pen, d, e, d + 4, e );
							g.DrawLine( pen, d + 2, e + 2, d + 4, e + 2 );
							g.DrawLine( pen, d, e + 4, d + 4, e + 4 );
						}
					} else {
						e = bounds.Y + ( bounds.Height - 3 ) / 2;
						using( Pen pen = new Pen( color, w ) ) {
							g.DrawLine( pen, d, e, d + 4, e );
							g.DrawLine( pen, d, e + 2, d + 4, e + 2 );
						}
					}
				}
				return;
			}
			// Spacing s is what is left after five pen widths, split into four gaps, and size is
			// then recomputed so it is exact. Example: size 27 gives w 3, s 3 and size 27.
			int s = ( size - 5 * w ) / 4;
			size = 5 * w + 4 * s;
			// Half the pen width is added because a wide pen is centred on the rectangle outline,
			// so this keeps the stroke inside the icon.
			int x = bounds.X + ( bounds.Width - size ) / 2 + w / 2;
			if( action == iGActions.ExpandAll ) {
				int y = bounds.Y + ( bounds.Height - size ) / 2 + w / 2;
				// The two middle bars of the expand icon are two thirds as wide and aligned right,
				// so they look like child rows.
				int w2 = 2 * size / 3;
				using( Pen pen = new Pen( color, w ) ) {
					g.DrawRectangle( pen, x, y, size - w, s + w );
					g.DrawRectangle( pen, x + size - w2, y + ( w + s ), w2 - w, s + w );
					g.DrawRectangle( pen, x + size - w2, y + 2 * ( w + s ), w2 - w, s + w );
					g.DrawRectangle( pen, x, y + 3 * ( w + s ), size - w, s + w );
				}
			} else {
				// The collapse icon has three bars, so its height is four pen widths and three
				// gaps and it is centred on that height.
				int h = 4 * w + 3 * s;
				int y = bounds.Y + ( bounds.Height - h ) / 2 + w / 2;
				using( Pen pen = new Pen( color, w ) ) {
					g.DrawRectangle( pen, x, y, size - w, s + w );
					g.DrawRectangle( pen, x, y + ( w + s ), size - w, s + w );
					g.DrawRectangle( pen, x, y + 2 * ( w + s ), size - w, s + w );
				}
			}
		}

		#endregion ButtonImage

		#endregion Members
	}

}

/*
 * Small value types support the grid: event data carrying a selected value, and row/column
 * position structs for cells and column headers that use (-1, -1) as their empty marker. A
 * comparer orders cell positions by row first and then by column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Carries the object chosen in an auto-complete control; the value is fixed when the instance
    /// is created.
    /// </summary>
    public class iGAutoCompleteControlValueSelectedEventArgs: EventArgs
    {
        public readonly object Value;
        public iGAutoCompleteControlValueSelectedEventArgs(object value)
        { Value = value; }
    }

    internal class iGCellNavigatorComparer: IComparer<iGCellNavigator>
    {
        /// <summary>
        /// Sorts in row-major order: any cell in an earlier row comes first, for example (1,5)
        /// before (2,0), and column decides only within the same row.
        /// </summary>
        public int Compare(iGCellNavigator x, iGCellNavigator y)
        {
            if (x.RowIndex != y.RowIndex)
                return x.RowIndex - y.RowIndex;
            else
                return x.ColIndex - y.ColIndex;
        }
    }

    internal struct iGCellNavigator
    {
        public int RowIndex;
        public int ColIndex;

        public iGCellNavigator(int rowIndex, int colIndex)
        {
            ColIndex = colIndex;
            RowIndex = rowIndex;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is iGCellNavigator))
                return false;
            iGCellNavigator r = (iGCellNavigator) obj;
            if (r.ColIndex != ColIndex || r.RowIndex != RowIndex)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Equal positions always give equal hashes. Swapped coordinates such as (1,2) and
            // (2,1) share the hash 3, but Equals still tells them apart.
            return ColIndex ^ RowIndex;
        }

        public static bool operator == (iGCellNavigator val1,
                                        iGCellNavigator val2)
        {
            if (val1.ColIndex != val2.ColIndex ||
                val1.RowIndex != val2.RowIndex)
                return false;
                
            return true;
        }

        public static bool operator != (iGCellNavigator val1,
                                        iGCellNavigator val2)
        {
            return !(val1 == val2);
        }

        public override string ToString()
        {
            return "{" + "RowIndex=" + RowIndex +
                       ",ColIndex=" + ColIndex + "}";
        }

        /// <summary>
        /// Gets a value indicating whether this struct is uninitialized.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Only the exact pair (-1, -1) counts as empty; a position such as (-1, 5) does
                // not.
                if (RowIndex == -1 && ColIndex == -1)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Do not use. For internal use only.
        /// </summary>
        public static iGCellNavigator Empty
        {
            // Each access builds a new (-1, -1) value, which IsEmpty recognises.
            get { return new iGCellNavigator(-1, -1); }
        }
    }

    internal struct iGColHdrNavigator
    {
        public int RowIndex;
        public int ColIndex;
        public Rectangle Bounds;

        public iGColHdrNavigator(int rowIndex, int colIndex, Rectangle bounds)
        {
            ColIndex = colIndex;
            RowIndex = rowIndex;
            Bounds = bounds;
        }

        /// <summary>
        /// Compares row and column only, so two header positions with different Bounds count as
        /// equal. This overload is private and does not override object.Equals.
        /// </summary>
        private bool Equals(iGColHdrNavigator compareTo)
        {
            return ((this.RowIndex == compareTo.RowIndex) && (this.ColIndex == compareTo.ColIndex));
        }

        /// <summary>
        /// Gets a value indicating whether this struct is uninitialized.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Empty here also needs Bounds to be Rectangle.Empty, so a (-1, -1) header that
                // still carries bounds is not empty.
                if (RowIndex == -1 && ColIndex == -1 && Bounds.IsEmpty)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Do not use. For internal use only.
        /// </summary>
        public static iGColHdrNavigator Empty
        {
            get { return new iGColHdrNavigator(-1, -1, Rectangle.Empty); }
        }
    }
}

namespace Infragistics.Win.Description
{
    using System;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Describes the grid's active-cell change: the cell that became active and the one before.
    /// </summary>
    [DontHide()]
    [DontObfuscate()]
    public class GridActiveCellChangedEventArgsDescription : Description
    {
        /// <summary>
        /// Each setter stores the value and marks its property dirty by name without an equality
        /// check, so assigning the same cell again still marks it.
        /// </summary>
        private GridCellPositionDescription _newActiveCell;
        private GridCellPositionDescription _oldActiveCell;

        public GridActiveCellChangedEventArgsDescription() { }

        /// <summary>
        /// A fixed type name that a subclass may override.
        /// </summary>
        public virtual string Type { get { return "GridActiveCellChangedEventArgs"; } }

        [ClientName("newActiveCell")]
        public GridCellPositionDescription NewActiveCell
        {
            get { return _newActiveCell; }
            set
            {
                _newActiveCell = value;
                MarkDirty("NewActiveCell");
            }
        }

        [ClientName("oldActiveCell")]
        public GridCellPositionDescription OldActiveCell
        {
            get { return _oldActiveCell; }
            set
            {
                _oldActiveCell = value;
                MarkDirty("OldActiveCell");
            }
        }
    }
}

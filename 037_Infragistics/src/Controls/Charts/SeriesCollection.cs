#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;

using System.Collections.ObjectModel;

using Infragistics.Portable.Runtime;

#endregion // Using directives

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Defines a collection of Series objects.
	/// </summary>
	[SwiftWidgetAttribute, WFWidget()]
	internal class SeriesCollection : ObservableCollection<Series>, IWidgetInternalObject
	{
        #region IWidgetInternalObject implementation
        internal Win.DataVisualization.SeriesCollection ExternalObject;
        internal virtual Win.DataVisualization.SeriesCollection CreateExternalObject() { return new Win.DataVisualization.SeriesCollection(this); }
        object IWidgetInternalObject.ExternalObject
        {
            // When the field is null, a new wrapper is built around this collection; this getter
            // does not store the result.
            get { return ExternalObject ?? this.CreateExternalObject(); }
        }
        #endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of the SeriesCollection class.
		/// </summary>
		public SeriesCollection()
		{
		}

		#endregion // Constructor

        #region Events
        /// <summary>
        /// Raised when items are being cleared from the collection.
        /// </summary>
        public event EventHandler<EventArgs> CollectionResetting;
        #endregion // Events

		#region Base Class Overrides

		#region ClearItems

        /// <summary>
		/// Called when the collection is about to be cleared.
		/// </summary>
		protected override void ClearItems()
		{
			// Raised before the base clear so handlers can still see every item about to be
			// removed. The event argument is passed as null, so handlers must not dereference it.
			if (null != this.CollectionResetting)
				this.CollectionResetting(this, null);

			// The base call removes the items and then raises CollectionChanged with a Reset
			// action.
			base.ClearItems();
		}

		#endregion // ClearItems

		#endregion // Base Class Overrides


    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using System.Diagnostics.CodeAnalysis;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Used to describe a Series.
	/// </summary>
	[ Editor( "Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
	[ TypeConverter( typeof( ChartCollectionObjectConverter ) ) ]
    public abstract class SeriesBase : ISeries, System.ICloneable, IProvideChartComponent
    {
		/// <summary>
		/// Can be null. Every place that uses it in this class checks for null first.
		/// </summary>
		private IChartComponent _ChartComponent;
		/// <summary>
		/// Replaced wholesale by SetPEs. PEs never returns null, because the constructor always
		/// creates a palette.
		/// </summary>
		private PaintElementCollection _Palette;

        #region Abstracts


		/// <summary>
		/// Returns a copy of this series.
		/// </summary>
		/// <returns></returns>
		protected abstract ISeries OnClone();

		/// <summary>
		/// Returns the collection of data points used by this series.
		/// </summary>
		/// <returns>A <see cref="IProvideDataPoints"/> object.</returns>
		public abstract IProvideDataPoints ProvidePoints();

        
		/// <summary>
		/// Returns this series's data appearance -- used for data binding.
		/// </summary>
		/// <returns></returns>
		protected abstract SeriesDataAppearance GetDataAppearance();

        #endregion

        #region Properties


        /// <summary>
		/// Specifies the unique key used to identify this PlotComponent within the plot component collection.
		/// </summary>
		/// <remarks>
		/// <para>The Key property is a required string property that must be unique for each plot component.  The Key is used as a unique
		/// identifier that is used for data binding, to reference this PlotComponent within an assisting chart component or axis properties, and
		/// for locating this PlotComponent in the plot component collection.</para>
		/// <para>If the key has not been specified explicitly via the UI Designers, at runtime the control will assign this property
		/// a dynamically generated unique key.  In this event the key will be based on the name of the control with a colon
		/// separator and a sequence number appended.</para>
		/// </remarks>
		[LocalizedDescription("SR_20053_31")]
		[DefaultValue("")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		public virtual string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				this._Key = value;
			}
		}




		#endregion //Key


		/// <summary>
		/// Constructs a new instance of a SeriesBase object and initializes the type.
		/// </summary>
		protected SeriesBase():this(null)
		{
		}

		/// <summary>
		/// Starts as "", which matches the DefaultValue("") on Key and Label, so a new series
		/// persists neither.
		/// </summary>
		private string _Key = "";
		private string _Label = "";

		// We need to keep track of the binding handlers we assign to the data source
		//
		private System.Collections.ArrayList ListChangedDelegates = new System.Collections.ArrayList();

        /// <summary>
        /// True by default, matching DefaultValue(true) on Visible.
        /// </summary>
        private bool _Visible = true;
		#region Constructors


		/// <summary>
		/// Initializes the PlotComponent and PaintElement objects.
		/// </summary>
		/// <param name="chartComponent">A class that implements the IChartComponent.</param>
		protected SeriesBase( IChartComponent chartComponent )
		{
			this._ChartComponent	= chartComponent;
			// The palette is created even when chartComponent is null. The ChartComponent setter
			// fills in its component later only if it is still null.
			this._Palette			= new PaintElementCollection( chartComponent );
        }


		/// <summary>
		/// Initializes the PlotComponent object.
		/// </summary>
		/// <param name="pes">The collection of PaintElement objects to use.</param>
		protected void SetPEs( PaintElementCollection pes )
		{
			// The series takes the given collection itself, not a copy. The collection's Component
			// is then overwritten with this series's component, which may be null.
			this._Palette			= pes;
			this._Palette.Component = ChartComponent;
		}


		#endregion Constructors	



        #region Base Overrides

        /// <summary>
        /// General purpose accessor to the IChartComponent interface.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
        public IChartComponent ChartComponent
        {
            get
            {
                return this._ChartComponent;
            }
            set
            {
                // Setting this spreads the component to the palette and the point provider.
                // Callers should set it after ProvidePoints can return the collection.
                this._ChartComponent = value;

                // The palette's component is filled in only when it has none. A palette already
                // tied to another component keeps it.
                if ( this.PEs.Component == null )
                {
                    this.PEs.Component = value;
                }


                // ProvidePoints is virtual, so this calls subclass code from a setter. A provider
                // that does not implement IProvideChartComponent is skipped.
                IProvideChartComponent provider = this.ProvidePoints() as IProvideChartComponent;

                if ( provider != null )
                {
                    provider.ChartComponent = this.ChartComponent;
                }

            }
        }



		/// <summary>
		/// Stores a collection of PaintElement objects.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20053_32")]
		public virtual PaintElementCollection PEs
		{
			get
			{
				return this._Palette;
			}
		}



		/// <summary>
		/// Returns the name of the Key property.
		/// </summary>
		/// <returns>A string containing the Key property.</returns>
		public override string ToString()
		{
			// Returns Key, so a series with no key shows as "" in editors and lists.
			return this.Key;
		}



		/// <summary>
		/// See <see cref="OnClone"/>.
		/// </summary>
		/// <returns></returns>
        object System.ICloneable.Clone()
		{
			// Clone is implemented only through the interface. Subclasses supply the copy in
			// OnClone.
			return this.OnClone();
		}



		/// <summary>
		/// Used to assign a label to this Series.
		/// </summary>
		/// <remarks>
		/// <para class="body">The label is used for legend assignment and may be used by data sources to match 
		/// an object to a corresponding Series property through the series editor.</para>
		/// </remarks>
		[LocalizedDescription("SR_20053_33")]
		[DefaultValue("")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Localizable(true)]
		[NotifyParentProperty(true)]
		public virtual string Label
		{
			get
			{
				return this._Label;
			}
			set
			{
				this._Label = value;
			}
		}

        #endregion // Base Overrides


        #region ISeries Members
        IProvideDataPoints ISeries.GetPoints()
        {
            return this.ProvidePoints();
        }

        #endregion


		#region data-binding support

		/// <summary>
		/// Removes the data-bound points left from a previous binding from the series's data point collection.
		/// </summary>
		/// <seealso cref="DataBind"/>
		/// <remarks>
		/// <para class="body">Points that were not created by data binding remain in the collection.</para>
		/// </remarks>
		protected virtual void InitializeData( )
		{
			// Clears out points created by an earlier binding. Points added by hand stay in place.
			IProvideDataPoints points = this.ProvidePoints( );

			// Only a DataPointCollection supports Remove here. Other providers are left unchanged.
			if ( points is DataPointCollection )
			{
				// Typically we would clear the data bound datapoints from the previous
				// databinding action but we need to allow a series to be rebound
				// without resetting entire dataset in that process.
				//
				for ( int i = 0; i < points.Count; i++ )
				{
					// Items that are not DataPointBase are skipped and never removed.
					DataPointBase point = points[ i ] as DataPointBase;

					if ( point != null && point.DataBound )
					{
						( points as DataPointCollection ).Remove( point );
						// Removing shifts the later items down by one. Stepping i back makes the
						// next pass check the item that moved into this slot. For example, with
						// bound points at 0 and 1, both get removed instead of just the first.
						i--;
					}
				}
			}
		}


		/// <summary>
		/// Binds the data in the associated ADO Data source to this series.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method uses the <i>DataAppearance</i> object to specify how the bind the ADO data source to the underlying values of this series.</para>
		/// </remarks>
		public virtual void DataBind( )
		{
			// The order matters. Old bound points are dropped first, then every handler this
			// series attached is detached, and only then is a single new handler added. Without
			// the clear, each DataBind call would stack another redraw handler on the view.
			this.InitializeData( );
			this.ClearListChangedEventHandlers();
            // Subscribes through the custom event accessor, which hooks the current source's
            // DefaultView. Nothing is subscribed when the data source is not a DataTable.
            this.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.BindingListChanged);
		}

        /// <summary>
        /// Returns the source dataview
        /// </summary>
        /// <returns></returns>
        private System.Data.DataView GetSourceDataView()
        {
            // Reads DataSource from the subclass's data appearance on every call. A null
            // appearance throws here.
            object source = this.GetDataAppearance().DataSource;

            // Only a DataTable yields a view. Any other source, or null, gives null, and binding
            // events are then not tracked.
            if (source is System.Data.DataTable)
            {
                System.Data.DataTable table = (System.Data.DataTable)source;
                // Uses the table's DefaultView, so handlers follow that shared view and not a view
                // created for this series.
                return table.DefaultView;
            }

            // Callers treat null as "nothing to hook or unhook".
            return null;
        }

        /// <summary>
        /// Used to track binding event subscriptions.
        /// </summary>
        private event System.ComponentModel.ListChangedEventHandler ListChanged
        {
            // The handler goes on the view and into ListChangedDelegates together, so
            // ClearListChangedEventHandlers can detach it later.
            add
            {
                System.Data.DataView view = this.GetSourceDataView();
                // With no DataTable source, the handler is neither attached nor recorded.
                if (view != null)
                {
                    view.ListChanged += value;
                    this.ListChangedDelegates.Add(value);
                }
            }
            remove
            {
                // The view is looked up again at removal time, so it is the current data source's
                // view that gets unhooked.
                System.Data.DataView view = this.GetSourceDataView();
                if (view != null)
                {
                    view.ListChanged -= value;
                    this.ListChangedDelegates.Remove(value);
                }
            }
        }

        /// <summary>
        /// Used to remove listchanged event handlers
        /// </summary>
        internal void ClearListChangedEventHandlers()
        {
            // Handlers are detached from the view the data source gives right now.
            System.Data.DataView view = this.GetSourceDataView();
            if (view != null)
            {
                foreach (System.ComponentModel.ListChangedEventHandler handler in this.ListChangedDelegates)
                    view.ListChanged -= handler;
            }
            // The list of recorded handlers is emptied even when no view was found.
            this.ListChangedDelegates.Clear();
        }

        /// <summary>
        /// Used to track when binding changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BindingListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // A change to the bound rows redraws at layer cache level. Without a chart component,
            // nothing happens.
            if (this.ChartComponent != null)
                this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }

		/// <summary>
		/// Notifies the series to ignore changes to the bound data source until all reset
		/// </summary>
		/// <param name="noUpdate"></param>
		public virtual void SetNoUpdate(bool noUpdate)
		{
			// Only DataPointCollection providers accept the no-update flag. Other providers ignore
			// the call.
			DataPointCollection points = this.ProvidePoints() as DataPointCollection;

			if (points != null)
				points.SetNoUpdate(noUpdate);
		}

		#endregion  // data-binding support
        #region Visible


        /// <summary>
        /// Determines if this series is visible or not
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_20063_01")]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				// The store and the invalidate happen on every assignment, even when the value
				// does not change, so each set triggers a redraw.
				this._Visible = value;
                this.Invalidate();
			}
		}

        /// <summary>
        /// Called to invalidate/cache this series
        /// </summary>
        protected virtual void Invalidate()
        {
            // The same layer-level invalidation that BindingListChanged uses. It does nothing
            // until a chart component is assigned.
            if (this.ChartComponent != null)
                this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }

        #endregion Visible
    }
}

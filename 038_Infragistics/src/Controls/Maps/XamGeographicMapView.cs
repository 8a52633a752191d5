/*
 * Implements the view side of the geographic map. It sets map defaults (Control as the drag
 * modifier, a small minimum window width, drag-zoom as the default interaction), supplies fixed
 * default brushes, and drives the background map imagery. The background canvas's context and
 * viewport are forwarded to the model's BackgroundContent when it is present, and MapViewport
 * keeps the last viewport so imagery swapped in later can be given it at once.
 * OnBackgroundImageryProvided moves the render scheduler's dependency from the old imagery's tile
 * scheduler to the new one's and replays viewport and context, or clears the background when the
 * imagery is removed.
 */
using System.Collections.Generic;
using Infragistics;
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
using Infragistics.Controls;
using Infragistics.Shared;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Represents the XamGeographicMap chart view
	/// </summary>
	internal class XamGeographicMapView : Infragistics.Controls.SeriesViewerView
	{
		#region Members

		/// <summary>
		/// Backing field for MapModel; the methods here read it directly or through the property.
		/// </summary>
		XamGeographicMap _MapModel;
		/// <summary>
		/// NaN until PixelScalingRatioChanged or the internal setter stores a real ratio.
		/// </summary>
		double _PixelScalingRatio = double.NaN;

		#endregion // Members

		#region Constructor

		public XamGeographicMapView(XamGeographicMap model)
			: base (model)
        {
            // Starts empty so OnBackgroundImageryProvided can tell that no viewport has arrived
            // yet and skip replaying one.
            this.MapViewport = Rect.Empty;
            this._MapModel = model;
            this._MapModel.DragModifier = ModifierKeys.Control;
            this._MapModel.WindowRectMinWidth = 0.000005;
        }
		#endregion // Constructor

		#region Base Class Overrides
		#region ResolveDefaultInteraction

		/// <summary>
		/// Overridden. Returns the InteractionState to assume.
		/// </summary>
		/// <param name="isFinger">Indicates whether finger direct input is being used.</param>
		/// <returns>Returns DragZoom by default.</returns>
		protected internal override InteractionState ResolveDefaultInteraction(bool isFinger)
		{
			// isFinger is ignored: mouse and touch both default to drag-zoom.
			return InteractionState.DragZoom;
		}
		#endregion // ResolveDefaultInteraction

		#region ActualMobileModeChanged

		/// <summary>
		/// Called when the value of the ActualMobileMode property has changed
		/// </summary>
		/// <param name="actualMobileMode">Indicates whether the Mobile Mode is in effect currently.</param>
		protected internal override void ActualMobileModeChanged(bool actualMobileMode)
		{
			this._MapModel.DoUpdateOPDMobileMode(actualMobileMode);
			this.UpdateOverviewPlusDetailPaneVisibility();
		}
		#endregion // ActualMobileModeChanged



        protected XamGeographicMap MapModel 
		{ 
			get { return _MapModel; } 
			set { _MapModel = value; }
		}

	

		#region RequiresBackground

		/// <summary>
		/// Overridden. Returns whether the view type requires a background thread to process its content fully.
		/// </summary>
		protected internal override bool RequiresBackground
		{
			get { return true; }
		}

        #endregion //RequiresBackground

        #region SetDefaultBrushes
        protected internal override void SetDefaultBrushes()
        {
            BrushCollection axisX, axisY;
            Brush fontBrush;
            FontInfo font;
            Brush axisLineBrush;

            // The palette also yields X and Y axis brush collections, but only the font brush,
            // font and axis line brush are kept.
            this.ViewManager.GetDefaultPalette(out axisX, out axisY, out fontBrush, out font, out axisLineBrush);
            this.FontBrush = fontBrush;
            this.Font = font;
            this.AxisLineBrush = axisLineBrush;
        }
        #endregion // SetDefaultBrushes

        #region GetMarkerBrushByIndex
        /// <summary>
        /// index is ignored: every call returns a new opaque black brush; the outline, fill and
        /// fill-outline getters below likewise return one fixed colour each.
        /// </summary>
        public Brush GetMarkerBrushByIndex(int index)
        {
            return new Brush() { Fill = "rgba(0,0,0,1)" };
        }
        #endregion // GetMarkerBrushByIndex

        #region GetMarkerOutlineByIndex
        public Brush GetMarkerOutlineByIndex(int index)
        {
            return new Brush() { Fill = "white" };
        }
        #endregion // GetMarkerOutlineByIndex

        #region GetBrushByIndex
        public Brush GetBrushByIndex(int index)
        {
            // Shape fills default to a half-transparent dark gray, so overlapping shapes and the
            // imagery beneath stay visible.
            return new Brush() { Fill = "rgba(50,50,50,.5)" };
        }
        #endregion // GetBrushByIndex

        #region GetOutlineByIndex
        public Brush GetOutlineByIndex(int index)
        {
            return new Brush() { Fill = "white" };
        }
        #endregion // GetOutlineByIndex

        #region ProvideBackgroundContext
        protected internal override void ProvideBackgroundContext(Infragistics.RenderingContext context)
        {
            base.ProvideBackgroundContext(context);

            // The local shadows the MapModel property and reads the backing field.
            var MapModel = this._MapModel;
            // BackgroundContent, when set, must be a GeographicMapImagery, or the cast throws.
            if (MapModel.BackgroundContent != null)
            {
                ((GeographicMapImagery)MapModel.BackgroundContent).ProvideContext(context);
            }
        }
        #endregion // ProvideBackgroundContext

        protected Rect MapViewport
        {
            get;
            set;
        }
        #region ProvideBackgroundViewport
        protected override void ProvideBackgroundViewport(Rect viewport)
        {
            base.ProvideBackgroundViewport(viewport);

            var MapModel = this._MapModel;
            // Stored before forwarding so OnBackgroundImageryProvided can replay it to imagery
            // assigned later.
            this.MapViewport = viewport;

            if (MapModel.BackgroundContent != null)
            {
                ((GeographicMapImagery)MapModel.BackgroundContent).ProvideViewport(this.MapViewport);
            }
        }
        #endregion // ProvideBackgroundViewport

        #region GetViewport
        public Rect GetViewport()
        {
            // Origin is always 0,0, whatever the stored offset: a viewport at (10, 20) sized 800
            // by 600 yields (0, 0, 800, 600).
            return new Rect(0, 0, MapViewport.Width, MapViewport.Height);
        }
        #endregion // GetViewport

        #region BackgroundContentNeedsRefresh
        internal void BackgroundContentNeedsRefresh()
        {
            var MapModel = this.MapModel;
            if (MapModel.BackgroundContent != null)
            {
                ((GeographicMapImagery)MapModel.BackgroundContent).NeedsRefresh();
            }
        }
        #endregion // BackgroundContentNeedsRefresh

        #region FontBrush
        /// <summary>
		/// Gets the default Brush which is used for the coloring of Axis fonts.
		/// </summary>
		public Brush FontBrush
		{
            get;
            set;
		}
		#endregion // FontBrush

        #region AxisLineBrush
        /// <summary>
		/// Gets the default Brush which is used for the coloring of Axis lines.
		/// </summary>
		public Brush AxisLineBrush
		{
            get;
            set;
		}
		#endregion // AxisLineBrush

        #region Font
        /// <summary>
		/// Gets the default FontInfo.
		/// </summary>
		public FontInfo Font
		{
            get;
            set;
		}
		#endregion // Font

        #region ActualWindowRectUpdated
        internal void ActualWindowRectUpdated(Rect actualWindowRect)
        {
            // Without imagery the rect is dropped, not stored; OnBackgroundImageryProvided later
            // hands the model's ActualWindowRect to new imagery instead.
            if (this._MapModel.BackgroundImagery != null)
            {
                this._MapModel.BackgroundImagery.WindowRect = actualWindowRect;
            }
        }
        #endregion // ActualWindowRectUpdated

        #region OnBackgroundImageryProvided
        internal void OnBackgroundImageryProvided(GeographicMapImagery oldImagery, GeographicMapImagery newImagery)
        {
            var MapModel = this._MapModel;

            if (MapModel.BackgroundImagery != null)
            {
                // Reads the model's current BackgroundImagery rather than the newImagery argument.
                MapModel.BackgroundImagery.WindowRect = MapModel.ActualWindowRect;
            }

            if (oldImagery != null)
            {
                var MSItilescheduler = oldImagery.MultiScaleImage;

                if (MSItilescheduler != null)
                {
                   // The canvas render scheduler stops depending on the old imagery's tile
                   // scheduler.
                   MapModel.CanvasRenderScheduler.DependsOn.Remove(MSItilescheduler.TileScheduler);
                }

                // Detaches the old imagery from the background rendering context.
                oldImagery.ProvideContext(null);
            }

            if (newImagery != null)
            {
                var MSItilescheduler = newImagery.MultiScaleImage;

                if (MSItilescheduler != null)
                {
                    // The render scheduler now depends on the new imagery's tile scheduler.
                    MapModel.CanvasRenderScheduler.DependsOn.Add(MSItilescheduler.TileScheduler);
                }
                // Replays the viewport and context already received, so new imagery can draw
                // without waiting for the next layout or context change.
                if (!this.MapViewport.IsEmpty)
                {
                    this.ProvideBackgroundViewport(this.MapViewport);
                }

                if (this.BackgroundContext != null)
                {
                    this.ProvideBackgroundContext(this.BackgroundContext);
                }
            }

            // With imagery removed, whatever the old imagery drew is wiped from the background
            // canvas.
            if (newImagery == null && this.BackgroundContext != null)
            {
                this.ClearBackgroundContent(this.BackgroundContext);
            }
        }
        #endregion // OnBackgroundImageryProvided

        private void ClearBackgroundContent(RenderingContext BackgroundContext)
        {
            // MapViewport is in logical units; at a ratio of 2, clearing 800 by 600 covers 1600 by
            // 1200 device pixels. Save and Restore bracket the scale so it does not stay on the
            // context, and both are skipped at ratio 1.
            double pixelScale = this.MapModel.ActualPixelScalingRatio;
            if (pixelScale != 1)
            {
                BackgroundContext.Save();
                BackgroundContext.Scale(pixelScale, pixelScale);
            }
            BackgroundContext.ClearRectangle(MapViewport.Left, MapViewport.Top, MapViewport.Width, MapViewport.Height);
            if (pixelScale != 1)
            {
                BackgroundContext.Restore();
            }
        }
        #region OnRender
       
		/// <summary>
		/// Called when the chart is rendered
		/// </summary>
		protected override void RenderOverride()
		{
            // The crosshair lines take a 1-unit stroke in the axis font colour before the base
            // renders.
            this.HorizontalCrosshairLine.StrokeThickness = 1;
            this.VerticalCrosshairLine.StrokeThickness = 1;

            this.HorizontalCrosshairLine.Stroke = this.FontBrush;
            this.VerticalCrosshairLine.Stroke = this.FontBrush;
            
			base.RenderOverride();
        }
		#endregion // OnRender
		#endregion // Base Class Overrides

        #region PixelScalingRatioChanged
        internal void PixelScalingRatioChanged(double pixelRatio)
        {
            // The ratio is stored even without background content, so PixelScalingRatio reports it
            // either way.
            _PixelScalingRatio = pixelRatio;
            if (this.MapModel.BackgroundContent != null)
            {
                ((GeographicMapImagery)this.MapModel.BackgroundContent).PixelScalingRatioChanged(pixelRatio);
            }
        }
        #endregion // PixelScalingRatioChanged

        #region PixelScalingRatio
        [XamWPSuppressWidgetMember]
        [WFSuppressWidgetMember]
        [XamiOSSuppressWidgetMember]
        [WidgetDefaultNumber(double.NaN)]
        public double PixelScalingRatio
        {
            get
            {
                return _PixelScalingRatio;
            }
            internal set
            {
                _PixelScalingRatio = value;
            }
        }
        #endregion // PixelScalingRatio
    }
}

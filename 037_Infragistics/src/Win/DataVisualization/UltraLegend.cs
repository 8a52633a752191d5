using System.Linq;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.DataVisualization;

using ChartType = Infragistics.Controls.Charts.ChartType;
using Infragistics.Portable;
using Infragistics.Shared;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a control that is able to provide a view of the chart's legend seperate from the chart.
	/// </summary>
	[ToolboxBitmap(typeof(UltraLegend), "ToolboxBitmaps.CLR4.UltraLegend.png")]
	[DefaultProperty("Series")]
	[ToolboxItem(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraLegend")]
	public sealed class UltraLegend : LegendBase, IUltraLicensedComponent
	{
		#region Private Members
		/// <summary>
		/// Stays null when validation throws FileNotFoundException, so the
		/// IUltraLicensedComponent.License getter can return null.
		/// </summary>
		private UltraLicense license;
        #endregion // Private Members

        #region Orientation
        /// <summary>
        /// Vertical is the default that ShouldSerializeOrientation and ResetOrientation compare
        /// against; change all three together.
        /// </summary>
        private Orientation orientation = Orientation.Vertical;

        /// <summary>
        /// Determines the orientation of the legend items.
        /// </summary>
        [LocalizedDescription("LD_UltraLegend_P_Orientation")]
        [LocalizedCategory("LC_Behavior")]
        public Orientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                // Skips the view call when the value is unchanged, so assigning the current
                // orientation does not touch the view.
                if (orientation != value)
                {
                    this.orientation = value;
                    // The field is updated before the view, so the getter already reports the new
                    // value while the view applies it.
                    this.Implementation.View.SetOrientation(value);
                }
            }
        }

        /// <summary>
        /// Returns whether or not the <see cref="P:Orientation" /> property has changed from its default value.
        /// </summary>
        protected bool ShouldSerializeOrientation()
        {
            return !(this.Orientation == Orientation.Vertical);
        }

        /// <summary>
        /// Resets the <see cref="P:Orientation" /> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOrientation()
        {
            this.Orientation = Orientation.Vertical;
        }
        #endregion Orientation

        #region Constructor

        /// <summary>
        /// Creates an instance of <see cref="UltraLegend"/>
        /// </summary>
		public UltraLegend()
			: this(new Infragistics.Controls.Charts.Legend()
		{
		})
        {
			
        }
		#endregion Constructor

		#region Internal Constructor
		/// <summary>
		/// Validation runs before OnCreateImplementation, so the licence is resolved before the
		/// legend container is created.
		/// </summary>
		internal UltraLegend(Infragistics.Controls.Charts.Legend impl)
			: base(impl)
		{
			try
			{
				// A missing file during validation is swallowed below and construction goes on
				// without a licence; other exceptions from Validate propagate out of the
				// constructor.
				license = LicenseManager.Validate(typeof(UltraLegend), this) as UltraLicense;
			}
			catch (FileNotFoundException )
			{
				//do nothing
			}
			// Must run after base(impl) has stored the implementation, because it reads
			// Implementation.View.
			OnCreateImplementation();
        }

		#endregion Internal Constructor

		#region Implementation

		internal Infragistics.Controls.Charts.Legend Implementation
		{
			get { return (Infragistics.Controls.Charts.Legend)this._implementation; }
		}

        #region OnCreateImplementation

        /// <summary>
        /// Installs the container factory before ProvideContainer, so the legend view builds its
        /// container as a proxy hosted by this control.
        /// </summary>
        private void OnCreateImplementation()
        {
            Implementation.View.ViewManager.CreateLegendContainer = 
                () => {
                    // Each call makes a new proxy bound to this control and shows it before
                    // handing it to the view.
                    var container = new CompositeContentProxy(this);
                    container.EnsureShown();
                    return container;
                };

            // Passing null leaves the container choice to the implementation; the factory assigned
            // above is already in place at this point.
            Implementation.ProvideContainer(null);
        }

        #endregion OnCreateImplementation
		#endregion Implementation

		#region Reset

		/// <summary>
		/// Resets the properties of this control.
		/// </summary>
		public override void Reset()
		{
			// Local properties are reset before the base reset runs.
			this.ResetInternal();
			base.Reset();
		}
        private void ResetInternal()
        {
            this.ResetOrientation();
        }

        #endregion Reset

        #region About
        /// <summary>
        /// Gets the dialog that shows information about this control and the component.
        /// </summary>
        [LocalizedDescription("LD_UltraLegend_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        public object About { get { return null; } }
        #endregion //About

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion IUltraLicensedComponent Members
    }
}

using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabControl
{	
    /// <summary>
    /// This class represents a tab appearance role for associating a single Appearance, ScrollBar
    /// and WatermarkAppearance with all of its states and other settable properties. 
    /// drawing, button face drawing, button frame drawing, button line drawing close button image,
    /// mouseover and pressed scrollbuttons, scrollbutton properties.
    /// </summary>
    public class WinTabRole : Infragistics.Win.AppStyling.UltraControlRole
	{
        #region Member Variables
        /// <summary>
        /// Fixed at construction; selects the component name passed to the base role.
        /// </summary>
        StyleUtils.ComponentType componentType;

        // Cache if possible
        private string[] cachedRoleNames;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="WinTabRole"/>
        /// </summary>
        /// <param name="ultraCtrl">Associates the <see cref="WinTabRole"/> with an <see cref="UltraControlBase"/></param>
        internal WinTabRole( UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType ) : base( ultraCtrl, StyleUtils.GetComponentName( componentType ) )
		{
            this.componentType = componentType;
            // Sets the base role's property cache size to 9 entries for this role.
            this.PropertiesCacheCount = 9;
         }
        #endregion Constructor

        #region Base Class Override


		#region ComponentType
		/// <summary>
		/// Returns the componentType passed in the constructor of this class.
		/// </summary>
		internal StyleUtils.ComponentType ComponentType
		{
			get { return this.componentType; }
		}
		#endregion //ComponentType

        #region GetRoleNames
        /// <summary>
        /// Returns a list of role names that map to a specified component.
        /// </summary>
        /// <returns>An array of strings containing a list of role names.</returns>
        protected override string[] GetRoleNames()
        {
            // The names are fetched once and reused on every later call; the same array instance
            // is returned each time, so callers must not modify it.
            if ( null == this.cachedRoleNames )
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            
            return this.cachedRoleNames; 
        }
        #endregion GetRoleNames

        #region OnStyleChanged
        /// <summary>
        /// Called when <see cref="UIRole.StyleSetName"/> or <see cref="UltraControlRole.StyleName"/> is changed 
        /// </summary> 
        protected override void OnStyleChanged()
        {
            // The base class runs first so the new style is in place before the control is
            // refreshed.
            base.OnStyleChanged();

            // Only tab control bases are refreshed; any other component type is left to the base
            // handling.
            UltraTabControlBase tabControl = this.Component as UltraTabControlBase;
            if ( null != tabControl )
                tabControl.OnAppStyleChanged();
        }
        #endregion OnStyleChanged

        #endregion Base Class Override

    }

}

using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Win.UltraWinEditors;
using System.Drawing.Printing;

using Infragistics.Win.UltraWinOfficeNavBar.Internal;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinOfficeNavBar.UIElements
{
    /// <summary>
    /// Element for displaying a collection of "item"s
    /// </summary>
    public class UltraOfficeNavBarUIElement : ControlUIElementBase
    {
        /// <summary>
        /// The overflow button always takes a fixed 32 pixels along the bar's direction, whatever
        /// the image size.
        /// </summary>
        private const int OverflowElementExtent = 32;

        private OverflowUIElement overflowElement;

        internal UltraOfficeNavBarUIElement(UltraOfficeNavBar control)
            : base( control, control )
        {
        }

        #region Methods

        #region PositionChildElements
        /// <summary>
        /// Positions the item elements and the overflow element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old item elements are kept here so they can be reused, via ExtractExistingElement,
            // instead of being recreated.
            UIElementsCollection oldChildElements = this.ChildElements;

            // null our child element collection so the base can create a new one
            this.childElementsCollection = null;
			
			UltraOfficeNavBar navBar = this.NavBar;

			if (navBar == null)
                return;

            // we'll keep a reference to the selected item so that it can be added
            // on top of the other items
            //
            NavBarItemUIElement selectedItemElement = null;

            // Get a bounding rect inside of our borders.
            //
            Rectangle rect = this.RectInsideBorders;
            int navBarItemSpacing = navBar.ItemSpacing;
            // The spacing is applied as a margin on all four sides, and again between items.
            rect.Inflate(-navBarItemSpacing, -navBarItemSpacing);

            NavBarOrientation orientation = navBar.OrientationResolved;
            Alignment alignment = navBar.ItemAlignment;
            OverflowVisibility overflowVisibility = navBar.OverflowVisibilityResolved;
            OverflowLocation overflowLocation = navBar.OverflowLocation;
            int spaceOfConstantAreas = navBar.StaticExtent;

            //Get a boolean indicating whether or not the overflow element is definitely visible
            bool overflowVisible = overflowVisibility == OverflowVisibility.Always;

            //Get the maximum allowable dimension for the nav bar
            int navBarMaximumExtent = orientation == NavBarOrientation.Horizontal ? rect.Width : rect.Height;

            //Get the maximum numbers of items that this navbar is allowed to display
            int actualVisibleItemsCount = navBar.VisibleItems.ActualVisibleItemsCount;

            //Determine if any of the border styles which require an item being selected might be applied.
            bool usingSelectedItemElement = false;
			NavBarStyle navBarStyle = navBar.StyleResolved;
			if (navBarStyle == NavBarStyle.Office2003 || navBarStyle == NavBarStyle.Office2007 || navBarStyle == NavBarStyle.VisualStudio2005)
            {
                usingSelectedItemElement = true;
            }

			#region Determine the positions of the items

			// count the width/height we've used up
			//
			int spaceUsedByItems = 0;

			// Store the items that we are going to actually display in a list.
			//
			List<NavBarItem> allVisibleItems = new List<NavBarItem>();

			// Determine the positions of the items up front and then create/position
			// the elements in one loop afterwards. First we need to determine how many
			// items we can really display.
			foreach (NavBarItem navBarItem in navBar.VisibleItems)
			{
				if (!navBarItem.VisibleResolved)
					continue;

				int itemExtent = navBarItem.ItemExtent;

				// Items fill the bar in order until the first one that does not fit; no smaller
				// item after it is tried.
				if (spaceUsedByItems + itemExtent > navBarMaximumExtent)
					break;
				
				spaceUsedByItems += navBarItem.ItemExtent;
				allVisibleItems.Add(navBarItem);

				// Spacing is added after every item, including the last one, so the total includes
				// one trailing gap. For example, two items of 40 with spacing 2 use 84.
				spaceUsedByItems += navBarItemSpacing;	// Account for the item spacing
			}

            // Overflow is shown when some items had to be left out, or always if the visibility
            // setting requires it.
            if (overflowVisibility == OverflowVisibility.OnlyWhenNecessary &&
                    (allVisibleItems.Count < actualVisibleItemsCount ||
                     allVisibleItems.Count > navBar.MaxVisibleItemsResolved))
                overflowVisible = true;

            if ( overflowVisible )
            {
                spaceUsedByItems += OverflowElementExtent;

                // Once room is made for the overflow button, items are dropped from the end until
                // everything fits. The loop stops at zero items even if the button alone is too
                // wide.
                while (spaceUsedByItems > navBarMaximumExtent && allVisibleItems.Count > 0)
                {
                    NavBarItem itemToRemove = allVisibleItems[allVisibleItems.Count - 1];
                    allVisibleItems.Remove(itemToRemove);
                    spaceUsedByItems -= itemToRemove.ItemExtent;
                    spaceUsedByItems -= navBarItemSpacing;
                }
            }

			int maxVisibleItems = navBar.MaxVisibleItemsResolved;
			// The maximum visible item count is applied after the space check, and the used space
			// is recomputed to match.
			while (allVisibleItems.Count > maxVisibleItems)
			{
				// Remove the "overflowed" items from the list.
				//
				NavBarItem itemToRemove = allVisibleItems[allVisibleItems.Count - 1];
				allVisibleItems.Remove(itemToRemove);
				spaceUsedByItems -= itemToRemove.ItemExtent;
                spaceUsedByItems -= navBarItemSpacing;
			}

			// Rect where none of the items and the overflow element have been
			// drawn so far.
			//
			Rectangle itemsRect = rect;

			// Horizontal NavBar:
			//
			if (orientation == NavBarOrientation.Horizontal)
			{
				// Adjust the rect to the actual item area.
				//
				itemsRect.Width = spaceUsedByItems;

				// Allign the items.
				//
				if (alignment == Alignment.Center)
					itemsRect.X += (rect.Width - spaceUsedByItems) / 2;
				else if (alignment == Alignment.Far)
					itemsRect.X = rect.Right - spaceUsedByItems;
			}
            // Vertical NavBar
			else
			{
				itemsRect.Height = spaceUsedByItems;

				if (alignment == Alignment.Center)
					itemsRect.Y += (rect.Height - spaceUsedByItems) / 2;
				else if (alignment == Alignment.Far)
					itemsRect.Y = rect.Bottom - spaceUsedByItems;
			}

			#endregion //Determine the positions of the items

			#region Overflow UIElement

			// When the overflow button comes first, it takes space from the front of the item
			// area. Its own extent plus one spacing is subtracted here.
			if ( overflowVisible && Infragistics.Win.UltraWinOfficeNavBar.OverflowLocation.BeforeItems == overflowLocation )
			{
				Rectangle overflowUIElementRect = itemsRect;

				int overflowWidth = OverflowElementExtent;
				if ( orientation == NavBarOrientation.Horizontal )
				{
					overflowUIElementRect.Width = overflowWidth;
					itemsRect.X += overflowWidth + navBarItemSpacing;
					itemsRect.Width -= overflowWidth + navBarItemSpacing;
				}
				else
				{
					overflowUIElementRect.Height = overflowWidth;
					itemsRect.Y += overflowWidth + navBarItemSpacing;
					itemsRect.Height -= overflowWidth + navBarItemSpacing;
				}

                this.OverflowUIElement.Rect = overflowUIElementRect;
                UIElementsCollection childElements = this.ChildElements;   
				childElements.Add(this.OverflowUIElement);
             }
			#endregion //Overflow UIElement

			#region Create the element

            // Now create the element.
			//
			Size imageSize = navBar.ImageSize;

			// Use the contents of the list we generated to position elements.
			//
			foreach (NavBarItem nbItem in allVisibleItems)
			{
                NavBarItemUIElement itemElement =
                    UIElement.ExtractExistingElement(oldChildElements, typeof(NavBarItemUIElement), true) as NavBarItemUIElement;

				if (itemElement == null)
                    itemElement = new NavBarItemUIElement(this, nbItem);
				else
					itemElement.Initialize(nbItem);

				itemElement.Vertical = navBar.IsTextVertical();

                // Set the ScaledImageSize so that it changes when the ImageSize is set.
                itemElement.ScaledImageSize = nbItem.ImageSizeResolved;

                Rectangle itemRect = itemsRect;
                int itemExtent = nbItem.ItemExtent;

                if (orientation == NavBarOrientation.Horizontal)
                {
                    itemRect.Width = itemExtent;
                    itemsRect.X += itemExtent + navBarItemSpacing;
                    itemsRect.Width -= itemExtent + navBarItemSpacing;
                }
                else
                {
                    itemRect.Height = itemExtent;
                    itemsRect.Y += itemExtent + navBarItemSpacing;
                    itemsRect.Height -= itemExtent + navBarItemSpacing;
                }

                // The selected item is positioned with the others but added last. It is widened by
                // one pixel on each side along the bar's direction so that it covers its
                // neighbours' borders.
                if (usingSelectedItemElement && nbItem.IsSelected)
				{
					// If we are using the selected item element, don't add it to the child elements right now.
					// We want to paint it later, so that it will be painted over the other items.

					// Inflate the element slightly, so that it overlaps the neighbouring elements.
					if (orientation == NavBarOrientation.Horizontal)
						itemRect.Inflate(1, 0);
					else
						itemRect.Inflate(0, 1);

					itemElement.Rect = itemRect;
					selectedItemElement = itemElement;
				}
				else
				{
                    // Set the rect of the item and add it to the child elements
					// so that it will get painted.
					itemElement.Rect = itemRect;
					this.ChildElements.Add(itemElement);
				}
			}
			#endregion //Create the element

			#region Overflow UIElement

			if ( Infragistics.Win.UltraWinOfficeNavBar.OverflowLocation.AfterItems == overflowLocation
				&& overflowVisible )
			{
                Rectangle overflowUIElementRect = itemsRect;

                int overflowWidth = OverflowElementExtent;
                if ( orientation == NavBarOrientation.Horizontal )
				{
					overflowUIElementRect.Width = overflowWidth;
					itemsRect.X += overflowWidth + navBarItemSpacing;
					itemsRect.Width -= overflowWidth + navBarItemSpacing;
				}
				else
				{
					overflowUIElementRect.Height = overflowWidth;
					itemsRect.Y += overflowWidth + navBarItemSpacing;
					itemsRect.Height -= overflowWidth + navBarItemSpacing;
				}

                this.OverflowUIElement.Rect = overflowUIElementRect;
                UIElementsCollection childElements = this.ChildElements;
				childElements.Add(this.OverflowUIElement);
			}
			#endregion Overflow UIElement
			
            // Set IndexOfLastDisplayedItem.
			//
			int visibleIndexOfLastDisplayedItem = allVisibleItems.Count;
			// Set to -1 when no items fit.
			navBar.IndexOfLastDisplayedItem = visibleIndexOfLastDisplayedItem > 0 ? allVisibleItems[visibleIndexOfLastDisplayedItem-1].VisibleIndex : -1;
            
            // Add the selected item element last so that it is painted on top of the others.
            //
            if (null != selectedItemElement)
            {
                // Added after the overflow button, so the selected item is painted on top of
                // everything else.
                this.ChildElements.Add(selectedItemElement);
            }
		}

		#endregion PositionChildElements

        #endregion Methods

        #region Properties

        #region BorderStyle

        /// <summary>
        /// Returns the current border style for the element.  This is called to resolve the element's border style if the
        /// element's propertybasedborderstyle flag is not set to indicated it was explicitly set.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.NavBar.BorderStyleResolved;
            }
        }
        #endregion BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes appearance information
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraOfficeNavBar navBar = this.NavBar;

            // set the ForeColor and BackColor props
            //
            navBar.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region NavBar
        /// <summary>
        /// Returns a reference to the NavBar control object
        /// </summary>
        /// <value></value>
        internal UltraOfficeNavBar NavBar 
        { 
            get { return this.Control as UltraOfficeNavBar; }
        }
        #endregion NavBar

        #region OverflowUIElement

        internal OverflowUIElement OverflowUIElement
        {
            get
            {
                // Created lazily and kept for the life of this element. The same instance is added
                // again on each layout.
                if (this.overflowElement == null)
                {
                    this.overflowElement = new OverflowUIElement(this);
                }
                return this.overflowElement;
            }
        }
        #endregion OverflowUIElement

		#region UIRole

		/// <summary>
		/// Called to get the current UIRole for the element
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraOfficeNavBar ctl = this.NavBar;
				if (null == ctl)
					return null;

				return ctl.GetUIRole("OfficeNavBar");
			}
		}
		#endregion

        #endregion Properties
   }

}

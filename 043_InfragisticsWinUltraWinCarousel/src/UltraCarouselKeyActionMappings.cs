using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// A collection of<see cref="UltraCarouselKeyActionMapping"/> objects that
	/// define the action that the control takes when a specific key is pressed.
	/// </summary>
	public class UltraCarouselKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCarouselKeyActionMappings"/> class.
		/// </summary>
		public UltraCarouselKeyActionMappings()
            : base( Enum.GetValues( typeof( UltraCarouselAction ) ).Length )
		{
		}
		#endregion Constructor

        /// <summary>
        /// Loads the default mapping used by the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method adds the default mapping supported by the <see cref="UltraCarousel"/> 
        /// class to the mappings collection. Note: When this method is called it will clear the 
        /// existing mappings before adding the default mappings. This restores the mappings collection
        /// to its original state.</p>
        /// </remarks> 
        public override void LoadDefaultMappings()
		{
			// Arrow, page, Home and End keys each appear in two entries that differ only in their
			// special-key arguments, so the modifier state picks the action. Each third argument
			// lists modifiers that must be absent and each fourth lists modifiers that must be
			// present. For example, a plain Left arrow activates the previous item, while
			// Ctrl+Left scrolls back one item instead.
			UltraCarouselKeyActionMapping[] mappings = new  UltraCarouselKeyActionMapping[]
                                     {
                    // Activate the active item
                    new UltraCarouselKeyActionMapping(Keys.Space, UltraCarouselAction.ClickActiveItem, 0, 0),
                
                    new UltraCarouselKeyActionMapping(Keys.Escape, UltraCarouselAction.StopScrolling, 0, 0),
        			
                    // Activate previous item.
                    new UltraCarouselKeyActionMapping(Keys.Left, UltraCarouselAction.ActivatePreviousItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),
                    new UltraCarouselKeyActionMapping(Keys.Up, UltraCarouselAction.ActivatePreviousItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),                    

                    // Activate next item.
                    new UltraCarouselKeyActionMapping(Keys.Right, UltraCarouselAction.ActivateNextItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),
                    new UltraCarouselKeyActionMapping(Keys.Down, UltraCarouselAction.ActivateNextItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),
        			
                    // Activate item on previous page.
                    new UltraCarouselKeyActionMapping(Keys.Prior, UltraCarouselAction.ScrollBackwardPageActivateItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),

                    // Activate item on next page.
                    new UltraCarouselKeyActionMapping(Keys.Next, UltraCarouselAction.ScrollForwardPageActivateItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),
        			
                    // Activate first item.
                    new UltraCarouselKeyActionMapping(Keys.Home, UltraCarouselAction.ActivateFirstItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),        			
        			
                    // Activate last item.
                    new UltraCarouselKeyActionMapping(Keys.End, UltraCarouselAction.ActivateLastItem, SpecialKeys.Shift | SpecialKeys.Ctrl, 0),

                    // Activate first visible item.
                    new UltraCarouselKeyActionMapping(Keys.Home, UltraCarouselAction.ActivateFirstVisibleItem, SpecialKeys.Ctrl, SpecialKeys.Shift),
        			
                    // Activate last visible item.
                    new UltraCarouselKeyActionMapping(Keys.End, UltraCarouselAction.ActivateLastVisibleItem, SpecialKeys.Ctrl, SpecialKeys.Shift),
        			
                    // Scroll to previous item.
                    new UltraCarouselKeyActionMapping(Keys.Left, UltraCarouselAction.ScrollBackwardItem, SpecialKeys.Shift, SpecialKeys.Ctrl),
                    new UltraCarouselKeyActionMapping(Keys.Up, UltraCarouselAction.ScrollBackwardItem, SpecialKeys.Shift, SpecialKeys.Ctrl),

                    // Scroll to next item.
                    new UltraCarouselKeyActionMapping(Keys.Right, UltraCarouselAction.ScrollForwardItem, SpecialKeys.Shift, SpecialKeys.Ctrl),
                    new UltraCarouselKeyActionMapping(Keys.Down, UltraCarouselAction.ScrollForwardItem, SpecialKeys.Shift, SpecialKeys.Ctrl),
        			
                    // Scroll items to previous page.
                    new UltraCarouselKeyActionMapping(Keys.Prior, UltraCarouselAction.ScrollBackwardPage, SpecialKeys.Shift, SpecialKeys.Ctrl),

                    // Scroll items to next page.
                    new UltraCarouselKeyActionMapping(Keys.Next, UltraCarouselAction.ScrollForwardPage, SpecialKeys.Shift, SpecialKeys.Ctrl),
        			
                    // Scroll items to the beginning of the items collection.
                    new UltraCarouselKeyActionMapping(Keys.Home, UltraCarouselAction.ScrollToBeginning, SpecialKeys.Shift, SpecialKeys.Ctrl),
        			
                    // Scroll items to the end of the items collection.
                    new UltraCarouselKeyActionMapping(Keys.End, UltraCarouselAction.ScrollToEnd, SpecialKeys.Shift, SpecialKeys.Ctrl)
           
        							};

			this.Clear();

			// The list is loaded by appending in array order, so entries that share a key and
			// modifier condition are added in the same relative order every time.
			for (int i = 0; i < mappings.Length; i++)
			{
				this.Add(mappings[i]);
			}
		}

		/// <summary>
		/// Returns or sets an item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to be returned.</param>
		public new UltraCarouselKeyActionMapping this[int index]
		{
			get
			{
				// Every access first makes sure the default mappings are loaded, so reading an
				// index on a fresh collection sees the defaults rather than an empty list.
				this.VerifyMappingsAreLoaded();
				return (UltraCarouselKeyActionMapping)this.GetItem(index);
			}
			set
			{
				this.VerifyMappingsAreLoaded();
				// The setter writes straight into the list without casting or checking the value,
				// so this path does not enforce the element type.
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Copies the contents of a <see cref="UltraCarouselKeyActionMappings"/> to an array.
		/// </summary>
		/// <param name="array">The array to which the contents of <b>UltraCarouselKeyActionMappings</b> is to be copied.</param>
		/// <param name="arrayIndex">The position within the target array where the copied elements are to be inserted.</param>
		public void CopyTo(UltraCarouselKeyActionMapping[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a collection
		/// </summary>
		public UltraCarouselKeyActionMappingEnumerator GetEnumerator()
		{
			// Mappings are loaded before enumeration starts, so a first foreach over a new
			// collection still yields the defaults.
			this.VerifyMappingsAreLoaded();
			return new UltraCarouselKeyActionMappingEnumerator(this);
		}

		/// <summary>
		/// Creates an <see cref="ActionStateMappingsCollection"/> to store StateActionPairs.
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
            // The UltraCarouselKeyActionMappings class doesn't use action/state pairs.
            // Returning null here will prevent the creation of a grid specific ActionStateMappingsCollection.
			return null;
		}

		/// <summary>
		/// Supports a simple iteration over a <see cref="UltraCarouselKeyActionMappings"/>.
		/// </summary>
		public class UltraCarouselKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initialized a new instance of the <see cref="UltraCarouselKeyActionMappingEnumerator"/> class.
			/// </summary>
			/// <param name="mappings">The <see cref="UltraCarouselKeyActionMappings"/> to enumerate.</param>
			public UltraCarouselKeyActionMappingEnumerator(UltraCarouselKeyActionMappings mappings) : base(mappings)
			{
			}
			
			/// <summary>
			///  Gets the current element in the collection.
			/// </summary>
			public UltraCarouselKeyActionMapping Current
			{
				get { return (UltraCarouselKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// A collection of buttons
    /// </summary>
    [Serializable]
    public class ApplicationBarButtonsCollection : KeyedCollectionBase<ApplicationBarButton> 
    {
        #region Constructor

        /// <summary>
        /// Delegates with createdForEvent false, and that flag is not used by the base constructor.
        /// </summary>
        internal ApplicationBarButtonsCollection(ApplicationBar owner)
            : this(owner, false)
        {
        }

        internal ApplicationBarButtonsCollection(ApplicationBar owner, bool createdForEvent)
            : base(owner)
        {
          
        }

        #endregion //Constructor

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Throws an exception if a default button is added to the collection.
        /// </summary>
        protected override void VerifyItemCanBeAdded(ApplicationBarButton item)
        {
            // Only DefaultApplicationBarButton instances are rejected; every other
            // ApplicationBarButton is accepted.
            DefaultApplicationBarButton defaultButton = item as DefaultApplicationBarButton;

            if (null != defaultButton)
                throw new Exception(SR.GetString("ApplicationBarButtonsCollection_Exception_CannotAddDefaultButton", defaultButton.ButtonType));
        }

        #endregion //Protected Methods

        #region Internal Methods

        #region OnItemAdded

        /// <summary>
        /// Called when an item is added, after the item is actually added
        /// </summary>
        protected override void OnItemAdded(ApplicationBarButton item)
        {
            // Back-reference kept in step with membership; it is cleared again on removal.
            item.Collection = this;
        }

        #endregion //OnItemAdded

        #region OnItemRemoved

        /// <summary>
        /// Called when an item is removed, after the item is actually removed
        /// </summary>
        protected override void OnItemRemoved(ApplicationBarButton item)
        {
            item.Collection = null;
        }

        #endregion //OnItemRemoved

        #endregion //Internal Methods

        #region Public Methods


        #region Add

        /// <summary>
        /// Adds a button to the collection.
        /// </summary>
        public void Add(ApplicationBarButton button)
        {
            this.AddItem(button);
        }

        #endregion //Add

        #region Insert

        /// <summary>
        /// Inserts the button at the specified index within the collection.
        /// </summary>
        public void Insert(int index, ApplicationBarButton button)
        {
            // Inserting goes through the base InsertItem; this class adds no checks of its own.
            base.InsertItem(index, button);
        }
        #endregion //Insert

        #region Remove

        /// <summary>
        /// Removes the specified button from the collection.
        /// </summary>
        public void Remove(ApplicationBarButton button)
        {
            // Removing a button that is not in the collection is a no-op rather than an error.
            int index = this.IndexOf(button);

            if (index < 0)
                return;

            this.RemoveItemAt(index);
        }

        #endregion //Remove

        #endregion //Public Methods

        #endregion //Methods

        #region Properties

            #region Internal Properties

            #region VisibleCount

            /// <summary>
            /// Gets the number of buttons that are visible.
            /// </summary>
            internal int VisibleCount
            {
                get
                {
                    // Use a copy of the list to determine this count.
                    List<ApplicationBarButton> buttonsList = this.ToList();

                    if (buttonsList == null || buttonsList.Count == 0)
                        return 0;

                    int count = 0;
                    foreach (ApplicationBarButton button in buttonsList)
                    {
                        if ( button.VisibleResolved)
                            count++;
                    }
                    return count;
                }
            }
            #endregion //VisibleCount

            #endregion //Internal Properties

        #endregion //Properties

        #region Construction / Disposal

        /// <summary>
        /// Deserialization constructor for loading. Loading calls this one : 
        /// </summary>
        protected ApplicationBarButtonsCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion //Construction / Disposal

        #region Serialization / Deserialization

        /// <summary>
        /// Serializes the specified item.
        /// </summary>
        protected override void SerializeItem(SerializationInfo info, ApplicationBarButton item, int index)
        {
            // Use the index to build a unique property name for the item.
            string name = string.Format( "button{0}", index );
            Utils.SerializeProperty( info, name, item );
        }


        /// <summary>
        /// Deserializes the specified entry.
        /// </summary>
        protected override void DeserializeItem(SerializationEntry entry)
        {
            ApplicationBarButton value = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ApplicationBarButton), null) as ApplicationBarButton;

            // On load the name written above is not used as the key; GenerateKey keeps an existing
            // key or creates a GUID.
            string internalKey = value.GenerateKey();

            this.AddHelper(internalKey, value, false);
        }

        #endregion //Serialization / Deserialization
    }
}

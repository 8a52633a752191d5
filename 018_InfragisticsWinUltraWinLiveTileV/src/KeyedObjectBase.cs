/*
 * Base for objects kept in keyed collections: it remembers the owning collection and a key, plus a
 * flag telling whether that key was set explicitly. SetInternalKey turns a blank explicit key into
 * a generated GUID string and tells the owning collection about the change before storing the new
 * key. GenerateKey fills in a GUID key on demand without notifying any collection.
 */
using System;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The base class for objects that can be added to IKeyedCollections.
    /// </summary>
    public class KeyedObjectBase : SubObjectBase
    {
        #region KeyInfo struct

        /// <summary>
        /// Pairs a key with its explicit flag; ToString shows "{No Key}" whenever hasKey is false,
        /// even if key holds a generated value.
        /// </summary>
        internal struct KeyInfo
        {
            internal KeyInfo(string key, bool explicitlySet)
            {
                this.key = key;
                this.hasKey = explicitlySet;
            }

            internal string key;
            internal bool hasKey;

            public override string ToString()
            {
                return this.hasKey ? this.key : "{No Key}";
            }
        }

        #endregion // KeyInfo struct

        #region Member Variables

        private IKeyedCollection collection = null;
        /// <summary>
        /// Starts with a null key that is not explicit, so GetInternalKey returns null until a key
        /// is set or generated.
        /// </summary>
        private KeyInfo key = new KeyInfo(null, false);

        #endregion // Member Variables

        #region Constructor

        internal KeyedObjectBase()
        {
        }

        #endregion // Constructor

        #region Properties

        internal IKeyedCollection Collection
        {
            get { return this.collection; }
            set { this.collection = value; }
        }

        internal bool HasExplicitKey
        {
            get { return this.key.hasKey; }
        }
        #endregion // Properties

        #region Methods

        #region GetInternalKey

        internal string GetInternalKey()
        {
            bool explicitlySet = false;

            return this.GetInternalKey(out explicitlySet);
        }

        internal string GetInternalKey(out bool explicitlySet)
        {
            explicitlySet = this.key.hasKey;

            return this.key.key;
        }
        #endregion // GetInternalKey

        #region SetInternalKey

        internal bool SetInternalKey(string value, bool explicitlySet)
        {
            // An explicit but null or empty key becomes a generated, non-explicit one; for
            // example, SetInternalKey("", true) stores a new GUID string with hasKey false.
            if (explicitlySet && string.IsNullOrEmpty(value))
            {
                explicitlySet = false;
                value = AutoGenerateKey();
            }

            // Only a different key string counts as a change; passing the same string with another
            // explicit flag returns false and leaves the old flag in place.
            if (value != this.key.key)
            {
                // The collection gets the old and new keys before the stored key changes, so it
                // can still find the entry under the old key.
                if (null != this.collection)
                    this.collection.ChangeKey(this.key.key, value);

                this.key = new KeyInfo(value, explicitlySet);

                return true;
            }

            return false;
        }

        #endregion // SetInternalKey

        #region OnDispose

        /// <summary>
        /// Releases the reference to the owning collection.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            this.collection = null;
        }

        #endregion //OnDispose

        #region AutoGenerateKey

        internal static string AutoGenerateKey()
        {
            return Guid.NewGuid().ToString();
        }

        #endregion // AutoGenerateKey

        #region GenerateKey

        /// <summary>
        /// Returns the current key for this object and 'auto-creates' one if the object does not currently
        /// have a key.
        /// </summary>
        internal string GenerateKey()
        {
            // Used during deserialization, where the collection adds the item under the returned
            // key, so no ChangeKey call is made here.
            if (string.IsNullOrEmpty(this.key.key))
            {
                this.key = new KeyInfo(AutoGenerateKey(), false);
            }

            return this.key.key;
        }

        #endregion // GenerateKey

        #region ToString

        /// <summary>
        /// Returns the key of the instance if one has been explicitly set.
        /// </summary>
        public override string ToString()
        {
            bool hasExplicitKey = false;
            string key = this.GetInternalKey(out hasExplicitKey);

            return (hasExplicitKey && !string.IsNullOrEmpty(key)) 
                ? key
                : base.ToString();
        }

        #endregion // ToString

        #endregion // Methods
    }
}

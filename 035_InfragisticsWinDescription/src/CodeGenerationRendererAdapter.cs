using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Adapter of the code generating renderer: instead of platform objects it builds
    /// <see cref="CodeGenerationItemBuilder"/> items, which record the described type and its
    /// property values for the emitters, inside <see cref="CodeGenerationContainer"/>s.
    /// </summary>
    internal class CodeGenerationRendererAdapter : IComponentRendererAdapter
    {
        private CodeGenerationTargetPlatforms _platform;
        private IComponentRendererAdapter _innerAdapter;
        private Control _threadOwner;

        public CodeGenerationRendererAdapter(CodeGenerationTargetPlatforms platform, IComponentRendererAdapter innerAdapter, Control threadOwner)
        {
            this._platform = platform;
            this._innerAdapter = innerAdapter;
            this._threadOwner = threadOwner;
        }

        /// <summary>
        /// Items are only recorded, so no platform type stands behind a described type.
        /// </summary>
        public Type GetObjectType(string type, TypeDescriptionContext context)
        {
            // GetObjectTypeForArray in the renderer falls back to object for a null type, so
            // arrays rendered for code generation are object[].
            return null;
        }

        public Type GetDescriptionObjectType(string type, TypeDescriptionContext context)
        {
            return null;
        }

        public object CreateColorCollection(object[] colors)
        {
            // The colors are copied into a new list that the emitters read as the collection
            // value.
            return new List<object>(colors);
        }

        public object CreateBrushCollection(object[] brushes)
        {
            return new List<object>(brushes);
        }

        public object CreateObject(string type, object container, TypeDescriptionContext context)
        {
            // Never null, so CreateSubObject always applies the nested description to the builder.
            return new CodeGenerationItemBuilder(this._platform, type, context, container);
        }

        /// <summary>
        /// Enumeration values stay the names the description gives; the emitters write them.
        /// </summary>
        public object CoerceToEnum(string type, TypeDescriptionContext context, string value)
        {
            return value;
        }

        /// <summary>
        /// Runs the action on the thread of the owner control given to the renderer, waiting for it.
        /// </summary>
        public void OnUIThread(object container, Action action)
        {
            // Invoke needs a created handle, so without an owner or a handle the action runs on
            // the calling thread. Invoke blocks until the action has run.
            if (this._threadOwner != null && this._threadOwner.IsHandleCreated && this._threadOwner.InvokeRequired)
            {
                this._threadOwner.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// A collection is recorded as a plain property value without a source ref.
        /// </summary>
        public void SetOrUpdateCollectionOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, TypeDescriptionContext context, object target, object value)
        {
            ((CodeGenerationItemBuilder)target).SetPropertyValue(propertyName, propertyMetadata, value, null);
        }

        public void SetPropertyValue(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, object value, object oldValue, DescriptionRef sourceRef)
        {
            ((CodeGenerationItemBuilder)target).SetPropertyValue(propertyName, propertyMetadata, value, sourceRef);
        }

        public object GetPropertyValue(object target, string propertyName)
        {
            return ((CodeGenerationItemBuilder)target).GetPropertyValue(propertyName);
        }

        public object GetRootObject(object container)
        {
            List<CodeGenerationItemBuilder> items = ((CodeGenerationContainer)container).ChildItems;
            // The first child is the root; an empty container has none.
            return items.Count > 0 ? items[0] : null;
        }

        public void ClearContainer(object container, TypeDescriptionContext context, Action<bool> continueActions)
        {
            ((CodeGenerationContainer)container).ChildItems.Clear();
            // The continuation runs before this method returns, so a following render finds the
            // container already empty.
            continueActions(false);
        }

        public void ForPropertyValueItem(object target, string propertyName, Action<object> forItem)
        {
            // A property that is unset or not a list enumerates nothing.
            IList items = this.GetPropertyValue(target, propertyName) as IList;
            if (items != null)
            {
                foreach (object item in items)
                {
                    forItem(item);
                }
            }
        }

        public void ClearCollection(object target, string propertyName, TypeDescriptionMetadata metadata)
        {
            IList items = this.GetPropertyValue(target, propertyName) as IList;
            if (items != null)
            {
                items.Clear();
            }
        }

        public void AddItemToCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item)
        {
            IList items = this.GetPropertyValue(target, propertyName) as IList;
            // The first item added creates the list and stores it on the builder, so later calls
            // find it.
            if (items == null)
            {
                items = new List<object>();
                ((CodeGenerationItemBuilder)target).SetPropertyValue(propertyName, propertyMetadata, items, null);
            }
            // newIndex must lie between 0 and the item count, or Insert throws.
            items.Insert(newIndex, item);
        }

        public void ResetPropertyOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, object target)
        {
            ((CodeGenerationItemBuilder)target).ResetPropertyValue(propertyName, propertyMetadata);
        }

        public void ReplaceItemInCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item)
        {
            // The property must already hold a list; unlike AddItemToCollection, nothing is
            // created here.
            IList items = (IList)this.GetPropertyValue(target, propertyName);
            items[newIndex] = item;
        }

        public void ReplaceRootItem(object container, string type, TypeDescriptionContext context, Action<bool> continueActions)
        {
            CodeGenerationContainer c = (CodeGenerationContainer)container;
            // The container holds at most one item, which GetRootObject returns as the root.
            c.ChildItems.Clear();
            c.ChildItems.Add((CodeGenerationItemBuilder)this.CreateObject(type, container, context));
            // Called synchronously: the renderer's continuation, which applies the root's
            // properties, runs before this method returns.
            continueActions(false);
        }

        public void RemoveItemFromCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int oldIndex)
        {
            IList items = (IList)this.GetPropertyValue(target, propertyName);
            items.RemoveAt(oldIndex);
        }

        public void RemoveRootItem(object container, TypeDescriptionContext context, Action<bool> continueActions)
        {
            // Removing the root is the same as clearing, since the container holds nothing else.
            this.ClearContainer(container, context, continueActions);
        }

        /// <summary>
        /// Values are recorded as they are set, so there is nothing to flush.
        /// </summary>
        public void FlushChanges(object container)
        {
        }

        public void OnPendingRef(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, DescriptionRef sourceRef)
        {
            ((CodeGenerationItemBuilder)target).OnPendingRef(propertyName, propertyMetadata, sourceRef);
        }
    }
}

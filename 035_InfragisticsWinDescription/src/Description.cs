using System;
using System.Collections.Generic;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Base of every description: a plain object whose setters record, through MarkDirty, which
    /// properties were set, so only those travel to the renderer.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class Description
    {
        private List<string> _dirty = new List<string>();
        private string _name;

        /// <summary>
        /// The name of the described element; refs of the same render refer to it by this name.
        /// </summary>
        [ClientName("name")]
        public string Name
        {
            get { return this._name; }
            set
            {
                this._name = value;
                this.MarkDirty("Name");
            }
        }

        protected void MarkDirty(string propertyName)
        {
            if (!this._dirty.Contains(propertyName))
            {
                this._dirty.Add(propertyName);
            }
        }

        /// <summary>
        /// The properties that were set, in the order they were first set.
        /// </summary>
        public string[] GetDirtyProperties()
        {
            return this._dirty.ToArray();
        }

        public bool IsDirty(string propertyName)
        {
            return this._dirty.Contains(propertyName);
        }

        /// <summary>
        /// The described type name (the "Type" property of the description class), or the class
        /// name without "Description" when the class has none.
        /// </summary>
        public string GetDescriptionType()
        {
            System.Reflection.PropertyInfo typeProperty = this.GetType().GetProperty("Type", typeof(string));
            if (typeProperty != null)
            {
                return (string)typeProperty.GetValue(this, null);
            }
            string name = this.GetType().Name;
            return name.EndsWith("Description") ? name.Substring(0, name.Length - "Description".Length) : name;
        }
    }

    /// <summary>
    /// A named reference from a described property to a value outside the description: data, an
    /// event handler or method, or another described element. The value is provided later by name,
    /// or by the system when the name is that of a described element.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class DescriptionRef
    {
        public DescriptionRef(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public object Value { get; internal set; }

        public bool HasValue { get; internal set; }

        /// <summary>
        /// True when the value is a described element of the same render, not one provided by the
        /// caller.
        /// </summary>
        public bool HasSystemValue { get; internal set; }
    }

    /// <summary>
    /// One described object while it is rendered: its type and its property values as read from
    /// the description, before any transform.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class DescriptionTreeNode
    {
        private Dictionary<string, DescriptionTreeProperty> _properties = new Dictionary<string, DescriptionTreeProperty>();
        private List<string> _order = new List<string>();

        public DescriptionTreeNode(string type)
        {
            this.Type = type;
        }

        public string Type { get; private set; }

        public bool Has(string propertyName)
        {
            return this._properties.ContainsKey(propertyName);
        }

        public DescriptionTreeProperty Get(string propertyName)
        {
            DescriptionTreeProperty p;
            return this._properties.TryGetValue(propertyName, out p) ? p : null;
        }

        public void Set(string propertyName, object value)
        {
            if (!this._properties.ContainsKey(propertyName))
            {
                this._order.Add(propertyName);
            }
            this._properties[propertyName] = new DescriptionTreeProperty(propertyName, value);
        }

        public string[] GetPropertyNames()
        {
            return this._order.ToArray();
        }
    }

    [DontHide]
    [DontObfuscate]
    public class DescriptionTreeProperty
    {
        public DescriptionTreeProperty(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }

    /// <summary>
    /// The setting of one property of one node, handed to the property transforms.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class DescriptionTreeAction
    {
        public DescriptionTreeAction(DescriptionTreeNode targetNode, string propertyName, TypeDescriptionMetadata propertyMetadata)
        {
            this.TargetNode = targetNode;
            this.PropertyName = propertyName;
            this.PropertyMetadata = propertyMetadata;
        }

        public DescriptionTreeNode TargetNode { get; private set; }

        public string PropertyName { get; private set; }

        public TypeDescriptionMetadata PropertyMetadata { get; private set; }
    }

    /// <summary>
    /// What a renderer needs of a platform to build, update and clear the objects a description
    /// stands for.
    /// </summary>
    public interface IComponentRendererAdapter
    {
        Type GetObjectType(string type, TypeDescriptionContext context);
        Type GetDescriptionObjectType(string type, TypeDescriptionContext context);
        object CreateColorCollection(object[] colors);
        object CreateBrushCollection(object[] brushes);
        object CreateObject(string type, object container, TypeDescriptionContext context);
        object CoerceToEnum(string type, TypeDescriptionContext context, string value);
        void OnUIThread(object container, Action action);
        void SetOrUpdateCollectionOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, TypeDescriptionContext context, object target, object value);
        void SetPropertyValue(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, object value, object oldValue, DescriptionRef sourceRef);
        object GetPropertyValue(object target, string propertyName);
        object GetRootObject(object container);
        void ClearContainer(object container, TypeDescriptionContext context, Action<bool> continueActions);
        void ForPropertyValueItem(object target, string propertyName, Action<object> forItem);
        void ClearCollection(object target, string propertyName, TypeDescriptionMetadata metadata);
        void AddItemToCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item);
        void ResetPropertyOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, object target);
        void ReplaceItemInCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item);
        void ReplaceRootItem(object container, string type, TypeDescriptionContext context, Action<bool> continueActions);
        void RemoveItemFromCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int oldIndex);
        void RemoveRootItem(object container, TypeDescriptionContext context, Action<bool> continueActions);
        void FlushChanges(object container);
        void OnPendingRef(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, DescriptionRef sourceRef);
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
    /// <summary>
    /// Looks up, and caches per list, the property descriptors of the bound list's items that the
    /// carousel's display and image members name.
    /// </summary>
    internal class PropertyDescriptorManager : Shared.DisposableObject
    {
        private readonly Dictionary<string, PropertyDescriptor> cache = new Dictionary<string, PropertyDescriptor>(StringComparer.OrdinalIgnoreCase);
        private object list;

        /// <summary>The descriptor of the member of the list's items, or null.</summary>
        internal PropertyDescriptor GetPropertyDescriptor(object list, string member)
        {
            if (list == null || string.IsNullOrEmpty(member))
                return null;

            if (!object.ReferenceEquals(list, this.list))
            {
                this.cache.Clear();
                this.list = list;
            }

            PropertyDescriptor descriptor;
            if (!this.cache.TryGetValue(member, out descriptor))
            {
                descriptor = ListBindingHelper.GetListItemProperties(list).Find(member, true);
                this.cache[member] = descriptor;
            }
            return descriptor;
        }

        /// <summary>The first property of the list's items whose values are images (or image bytes), or null.</summary>
        internal PropertyDescriptor FindImageProperty(object list)
        {
            if (list == null)
                return null;
            foreach (PropertyDescriptor descriptor in ListBindingHelper.GetListItemProperties(list))
            {
                if (typeof(System.Drawing.Image).IsAssignableFrom(descriptor.PropertyType) || descriptor.PropertyType == typeof(byte[]))
                    return descriptor;
            }
            return null;
        }

        protected override void OnDispose()
        {
            this.cache.Clear();
            this.list = null;
            base.OnDispose();
        }
    }
}

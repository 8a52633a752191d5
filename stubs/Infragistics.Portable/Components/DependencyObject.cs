// Stand-in for the suite's portable platform (Infragistics.Portable.Components): the dependency
// property system. Properties are registered per owner type with a default value and an optional
// change callback; values are stored per object, read back (or the default), and a change of
// value calls the callback with the old and new values.
using System;
using System.Collections.Generic;

namespace Infragistics.Portable.Components
{
	public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

	public class DependencyPropertyChangedEventArgs : EventArgs
	{
		public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
		{
			this.Property = property;
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public DependencyProperty Property { get; private set; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
	}

	public class PropertyMetadata
	{
		public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }

		public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			this.DefaultValue = defaultValue;
			this.PropertyChangedCallback = propertyChangedCallback;
		}

		public object DefaultValue { get; internal set; }
		public PropertyChangedCallback PropertyChangedCallback { get; private set; }
	}

	public sealed class DependencyProperty
	{
		public static readonly object UnsetValue = new object();

		private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
		{
			this.Name = name;
			this.PropertyType = propertyType;
			this.OwnerType = ownerType;
			this.Metadata = metadata ?? new PropertyMetadata(null);
			// A default of another numeric type (0 for a double property) is stored as the
			// property's own type, so the typed getters can unbox it.
			object def = this.Metadata.DefaultValue;
			if (def == null && propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null)
			{
				this.Metadata.DefaultValue = Activator.CreateInstance(propertyType);
			}
			else if (def != null && !propertyType.IsInstanceOfType(def) && def is IConvertible && !propertyType.IsEnum)
			{
				Type target = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
				if (typeof(IConvertible).IsAssignableFrom(target))
				{
					this.Metadata.DefaultValue = Convert.ChangeType(def, target, System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}

		public string Name { get; private set; }
		public Type PropertyType { get; private set; }
		public Type OwnerType { get; private set; }
		public PropertyMetadata Metadata { get; private set; }

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
		{
			return new DependencyProperty(name, propertyType, ownerType, typeMetadata);
		}

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
		{
			return Register(name, propertyType, ownerType, null);
		}

		public PropertyMetadata GetMetadata(Type forType)
		{
			return this.Metadata;
		}

		public override string ToString() { return this.Name; }
	}

	public class DependencyObject
	{
		private readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();

		public object GetValue(DependencyProperty dp)
		{
			object value;
			if (_values.TryGetValue(dp, out value))
			{
				return value;
			}
			return dp.Metadata.DefaultValue;
		}

		public void SetValue(DependencyProperty dp, object value)
		{
			object oldValue = this.GetValue(dp);
			_values[dp] = value;
			this.NotifyIfChanged(dp, oldValue, value);
		}

		public void ClearValue(DependencyProperty dp)
		{
			object oldValue = this.GetValue(dp);
			_values.Remove(dp);
			this.NotifyIfChanged(dp, oldValue, dp.Metadata.DefaultValue);
		}

		public object ReadLocalValue(DependencyProperty dp)
		{
			object value;
			return _values.TryGetValue(dp, out value) ? value : DependencyProperty.UnsetValue;
		}

		private void NotifyIfChanged(DependencyProperty dp, object oldValue, object newValue)
		{
			if (object.Equals(oldValue, newValue))
			{
				return;
			}
			PropertyChangedCallback callback = dp.Metadata.PropertyChangedCallback;
			if (callback != null)
			{
				callback(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
			}
		}

	}
}

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region PropertySetBase

	/// <summary>
	/// The base of the property sets: a sub-object holding one value per key (display scale or text size)
	/// that serializes only what was set.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class PropertySetBase : SubObjectBase
	{
		internal PropertySetBase()
		{
		}

		/// <summary>Restores the tag.</summary>
		protected PropertySetBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Tag")
					this.tagValue = Utils.DeserializeProperty(entry, typeof(object), null);
			}
		}

		/// <summary>True when something was set.</summary>
		internal new virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag();
		}

		/// <summary>Clears every value that was set.</summary>
		internal new virtual void Reset()
		{
			this.ResetTag();
		}

		/// <summary>True when the tag was set.</summary>
		internal bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		/// <summary>Clears the tag.</summary>
		internal void ResetTag()
		{
			this.Tag = null;
		}

		/// <summary>Writes the set values.</summary>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeTag() && this.tagValue.GetType().IsSerializable)
				Utils.SerializeProperty(info, "Tag", this.tagValue);
		}
	}

	#endregion // PropertySetBase

	#region MultiResolutionPropertySet<T>

	/// <summary>
	/// A set of sub-objects, one per <see cref="ResolutionScale"/>, created when first asked for.
	/// </summary>
	[Serializable]
	public abstract class MultiResolutionPropertySet<T> : PropertySetBase where T : SubObjectBase
	{
		private readonly T[] values;

		internal MultiResolutionPropertySet(T[] values)
		{
			this.values = values;
		}

		/// <summary>Restores the values written by <see cref="GetObjectData"/>.</summary>
		protected MultiResolutionPropertySet(SerializationInfo info, StreamingContext context, T[] values)
			: base(info, context)
		{
			this.values = values;

			foreach (SerializationEntry entry in info)
			{
				ResolutionScale scale;

				if (Enum.TryParse(entry.Name, out scale) && Enum.IsDefined(typeof(ResolutionScale), scale) && (int)scale < values.Length)
				{
					T value = this.DeserializeItem(entry, scale);

					if (value != null)
					{
						value.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.values[(int)scale] = value;
					}
				}
			}
		}

		/// <summary>True when the items may not be replaced, only changed.</summary>
		protected virtual bool ReadOnly
		{
			get { return false; }
		}

		/// <summary>Creates the item for a scale.</summary>
		protected abstract T Create(ResolutionScale resolutionScale);

		/// <summary>Reads the item of a scale.</summary>
		protected abstract T DeserializeItem(SerializationEntry entry, ResolutionScale resolutionScale);

		/// <summary>The item of the scale, created when asked for.</summary>
		internal T this[ResolutionScale resolutionScale, bool create]
		{
			get
			{
				int index = (int)resolutionScale;
				T value = this.values[index];

				if (value == null && create)
				{
					value = this.Create(resolutionScale);
					value.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.values[index] = value;
				}

				return value;
			}
		}

		/// <summary>The item of the scale.</summary>
		public T this[ResolutionScale resolutionScale]
		{
			get { return this[resolutionScale, true]; }
		}

		/// <summary>The item for the 80% scale.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public T Scale80Percent { get { return this[ResolutionScale.Scale80Percent, true]; } }

		/// <summary>The item for the 100% scale.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public T Scale100Percent { get { return this[ResolutionScale.Scale100Percent, true]; } }

		/// <summary>The item for the 140% scale.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public T Scale140Percent { get { return this[ResolutionScale.Scale140Percent, true]; } }

		/// <summary>The item for the 180% scale.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public T Scale180Percent { get { return this[ResolutionScale.Scale180Percent, true]; } }

		protected bool ShouldSerializeScale80Percent() { return this.ShouldSerialize(ResolutionScale.Scale80Percent); }
		protected bool ShouldSerializeScale100Percent() { return this.ShouldSerialize(ResolutionScale.Scale100Percent); }
		protected bool ShouldSerializeScale140Percent() { return this.ShouldSerialize(ResolutionScale.Scale140Percent); }
		protected bool ShouldSerializeScale180Percent() { return this.ShouldSerialize(ResolutionScale.Scale180Percent); }
		protected void ResetScale80Percent() { this.Reset(ResolutionScale.Scale80Percent); }
		protected void ResetScale100Percent() { this.Reset(ResolutionScale.Scale100Percent); }
		protected void ResetScale140Percent() { this.Reset(ResolutionScale.Scale140Percent); }
		protected void ResetScale180Percent() { this.Reset(ResolutionScale.Scale180Percent); }

		/// <summary>True when the item of the scale has something set.</summary>
		internal virtual bool ShouldSerialize(ResolutionScale resolutionScale)
		{
			T value = this[resolutionScale, false];
			return value != null && value.ShouldSerialize();
		}

		/// <summary>Clears the item of the scale.</summary>
		protected virtual void Reset(ResolutionScale resolutionScale)
		{
			T value = this[resolutionScale, false];

			if (value != null)
				value.Reset();
		}

		internal override bool ShouldSerialize()
		{
			foreach (ResolutionScale scale in AllScales)
			{
				if (this.ShouldSerialize(scale))
					return true;
			}

			return base.ShouldSerialize();
		}

		internal override void Reset()
		{
			foreach (ResolutionScale scale in AllScales)
				this.Reset(scale);

			base.Reset();
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			foreach (ResolutionScale scale in AllScales)
			{
				if (this.ShouldSerialize(scale))
					Utils.SerializeProperty(info, scale.ToString(), this[scale, false]);
			}
		}

		private static readonly ResolutionScale[] AllScales =
		{
			ResolutionScale.Scale80Percent, ResolutionScale.Scale100Percent, ResolutionScale.Scale140Percent, ResolutionScale.Scale180Percent,
		};
	}

	#endregion // MultiResolutionPropertySet<T>

	#region MultiTextSizePropertySet<T>

	/// <summary>
	/// A set of values, one per <see cref="TileTemplateTextSize"/>. A value that was not set resolves
	/// through <see cref="ResolvePropertyValue"/> from its default.
	/// </summary>
	[Serializable]
	public abstract class MultiTextSizePropertySet<T> : PropertySetBase where T : struct, IEquatable<T>
	{
		/// <summary>The defaults, one per text size.</summary>
		protected T[] defaultValues;
		private T?[] values;
		private object notifier;

		internal MultiTextSizePropertySet(T[] defaultValues)
		{
			this.defaultValues = defaultValues;
			this.values = new T?[defaultValues.Length];
		}

		/// <summary>Restores the values written by <see cref="GetObjectData"/>.</summary>
		protected MultiTextSizePropertySet(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			int count = Enum.GetValues(typeof(TileTemplateTextSize)).Length;
			this.defaultValues = new T[count];
			this.values = new T?[count];

			foreach (SerializationEntry entry in info)
			{
				TileTemplateTextSize size;

				if (entry.Name == "DefaultValues")
				{
					T[] defaults = Utils.DeserializeProperty(entry, typeof(T[]), null) as T[];

					if (defaults != null)
						this.defaultValues = defaults;
				}
				else if (Enum.TryParse(entry.Name, out size) && Enum.IsDefined(typeof(TileTemplateTextSize), size))
				{
					this.values[(int)size] = (T)Utils.DeserializeProperty(entry, typeof(T), default(T));
				}
			}
		}

		/// <summary>The object that owns the set and is notified of its changes.</summary>
		internal object Notifier
		{
			get { return this.notifier; }
			set { this.notifier = value; }
		}

		/// <summary>The resolved value of the text size.</summary>
		public T this[TileTemplateTextSize textSize]
		{
			get
			{
				int index = (int)textSize;
				T defaultValue = this.defaultValues[index];
				T? value = this.values[index];

				return this.ResolvePropertyValue(textSize, value.HasValue ? value.Value : defaultValue, defaultValue);
			}
			set
			{
				int index = (int)textSize;

				if (this.values[index].HasValue && this.values[index].Value.Equals(value))
					return;

				this.VerifyPropertyValue(textSize, value);
				this.values[index] = value;
				this.NotifyPropChange(PropertyIds.TextSize);

				IPropChangeNotify owner = this.notifier as IPropChangeNotify;

				if (owner != null)
					owner.RaisePropChange(new PropChangeInfo(this, PropertyIds.TextSize, null));
			}
		}

		/// <summary>The value for small text.</summary>
		public T Small { get { return this[TileTemplateTextSize.Small]; } set { this[TileTemplateTextSize.Small] = value; } }

		/// <summary>The value for normal text.</summary>
		public T Normal { get { return this[TileTemplateTextSize.Normal]; } set { this[TileTemplateTextSize.Normal] = value; } }

		/// <summary>The value for heading text.</summary>
		public T Heading { get { return this[TileTemplateTextSize.Heading]; } set { this[TileTemplateTextSize.Heading] = value; } }

		/// <summary>The value for block text.</summary>
		public T Block { get { return this[TileTemplateTextSize.Block]; } set { this[TileTemplateTextSize.Block] = value; } }

		/// <summary>Returns the value used for a text size, given its raw (set or default) value.</summary>
		protected virtual T ResolvePropertyValue(TileTemplateTextSize textSize, T rawValue, T defaultValue)
		{
			return rawValue;
		}

		/// <summary>Throws when the value may not be set for the text size.</summary>
		protected virtual void VerifyPropertyValue(TileTemplateTextSize textSize, T value)
		{
		}

		/// <summary>True when the value of the text size was set.</summary>
		public bool ShouldSerialize(TileTemplateTextSize textSize)
		{
			return this.values[(int)textSize].HasValue;
		}

		/// <summary>Clears the value of the text size.</summary>
		public void Reset(TileTemplateTextSize textSize)
		{
			if (!this.values[(int)textSize].HasValue)
				return;

			this.values[(int)textSize] = null;
			this.NotifyPropChange(PropertyIds.TextSize);
		}

		internal override bool ShouldSerialize()
		{
			foreach (T? value in this.values)
			{
				if (value.HasValue)
					return true;
			}

			return base.ShouldSerialize();
		}

		internal override void Reset()
		{
			for (int i = 0; i < this.values.Length; i++)
				this.Reset((TileTemplateTextSize)i);

			base.Reset();
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			for (int i = 0; i < this.values.Length; i++)
			{
				if (this.values[i].HasValue)
					Utils.SerializeProperty(info, ((TileTemplateTextSize)i).ToString(), this.values[i].Value);
			}
		}
	}

	#endregion // MultiTextSizePropertySet<T>
}

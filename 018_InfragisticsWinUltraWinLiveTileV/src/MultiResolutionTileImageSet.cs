using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A <see cref="MultiResolutionPropertySet{T}"/> of <see cref="TileImage"/> 
	/// whose values are resolved using the containing <see cref="LiveTileMetrics"/> collection.
	/// </summary>
	[Serializable()]
	[Editor("Infragistics.Win.Design.LiveTileView.MultiResolutionImageSetUITypeEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(UITypeEditor))]
	public class MultiResolutionTileImageSet : 
		MultiResolutionPropertySet<TileImage>, 
		ISerializable, IImageResolver, IPropChangeNotify
	{
		#region Member Variables

		private IImageSizeProvider						owner;
		private TileImage								allResolutions;
		private ImageScaling?							scaling;
		private ImageScaling?							defaultScaling;
		private short?									alpha;
		private short?									defaultAlpha;

		#endregion // Member Variables

		#region Object Model

		#region Internal Methods

		
		#region InitializeFrom
		/// <summary>
		/// Copies every setting from source into this set and re-points it at owner. Existing
		/// per-resolution images are reset rather than replaced, so references already handed out
		/// stay valid; the owner gets one Image change at the end.
		/// </summary>
		internal virtual void InitializeFrom(MultiResolutionTileImageSet source, IImageSizeProvider owner)
		{
			// An existing shared image is reset rather than replaced, so references already handed
			// out stay valid and a source with no shared image leaves this one empty.
			if (this.allResolutions != null)
				this.allResolutions.Reset();
			// first copy the all-resolutions image
			if (source.allResolutions != null)
			{
				TileImage target = AllResolutions;
				target.InitializeFrom(source.allResolutions, this);
			}

			// initialize the individual images
			ResolutionScale[] resolutionScales = new ResolutionScale[] { 
				ResolutionScale.Scale80Percent,
				ResolutionScale.Scale100Percent, 
				ResolutionScale.Scale140Percent, 
				ResolutionScale.Scale180Percent, 
			};
			foreach (var resolutionScale in resolutionScales)
			{
				// reset the existing image so that it doesn't keep values 
				// that the source image doesn't have
				TileImage target = this[resolutionScale, false];
				// Only an image that already exists is reset; asking with false does not create a
				// missing one.
				if (target != null)
					target.Reset();

				TileImage source_ = source[resolutionScale, false];
				if (source_ != null)
				{
					// Asking with true creates the slot only when the source actually has an image
					// for that scale, so empty scales stay unallocated.
					target = this[resolutionScale, true];
					target.InitializeFrom(source_, this);
				}
			}

			this.alpha = source.alpha;
			this.defaultAlpha = source.defaultAlpha;

			this.scaling = source.scaling;
			this.defaultScaling = source.defaultScaling;
			this.tagValue = source.tagValue;

			// Done after copying so the owner is set even when the set came from another owner;
			// Clone passes the same owner for both.
			this.Initialize(owner);
			
			// notify the owner that it changed
			if (owner != null)
				owner.RaisePropChange(new PropChangeInfo(this, PropertyIds.Image, null));
		} 
		#endregion // InitializeFrom

		#region Clone
		internal virtual MultiResolutionTileImageSet Clone()
		{
			// The clone shares the owner, so its changes are reported to the same owner as this
			// set.
			MultiResolutionTileImageSet result = new MultiResolutionTileImageSet(this.Owner);
			result.InitializeFrom(this, this.Owner);
			return result;
		} 
		#endregion Clone

		#region Constructor
		/// <summary>
		/// The base holds four slots, one for each of the 80, 100, 140 and 180 percent scales used
		/// in InitializeFrom.
		/// </summary>
		internal MultiResolutionTileImageSet(IImageSizeProvider owner)
			: base(new TileImage[4])
		{
			this.Initialize(owner);
		}

		internal void Initialize(IImageSizeProvider owner)
		{
			this.owner = owner;
		}		
		#endregion // Constructor

		#endregion // Internal Methods

		#region Internal Members

		#region ReadOnly
		protected override bool ReadOnly
		{
			get { return true; }
		} 
		#endregion // ReadOnly

		#endregion // Internal Members

		#region Protected Members

		#region Create (override)
		/// <summary>
		/// Override that creates a <see cref="TileImage"/> object.		
		/// </summary>
		/// <param name="resolutionScale"></param>
		/// <returns></returns>
		protected override TileImage Create(ResolutionScale resolutionScale)
		{
			// Each created image points back at this set so it can resolve shared values and
			// report its changes here.
			TileImage result = new TileImage(this);
			result.Initialize(this);
			return result;
		} 
		#endregion // Create

		#region DeserializeItem (override)
		/// <summary>
		/// Override that deserializes the <see cref="TileImage"/> object without a source.
		/// </summary>
		/// <param name="entry"></param>
		/// <param name="resolutionScale"></param>
		/// <returns></returns>
		protected override TileImage DeserializeItem(SerializationEntry entry, ResolutionScale resolutionScale)
		{
			// The image is read without an existing instance and then re-attached to this set,
			// because the serialized data carries no owner.
			TileImage result = Utils.DeserializeProperty(entry, typeof(TileImage), null) as TileImage;
			result.Initialize(this);
			return result;
		} 
		#endregion // DeserializeItem

		#endregion // Protected Members 
	
		#endregion // Object Model

		#region Base Class Overrides

		#region AllResolutions
		/// <summary>Returns or sets an object that can be used to specify an image that should be used at all resolutions.</summary>
		/// <seealso cref="TileImage"/>
		/// <seealso cref="TileImage.Image"/>
		/// <seealso cref="MultiResolutionTileImageSet"/>
		[LocalizedDescription("LD_MultiResolutionTileImageSet_AllResolutions")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TileImage AllResolutions
		{
			get
			{
				// Created lazily, so reading the property alone allocates an empty image;
				// ShouldSerializeAllResolutions checks the field to avoid that.
				if (this.allResolutions == null)
					this.allResolutions = new TileImage(this);

				return this.allResolutions;
			}
	
		}
		/// <summary>
		/// Determines whether the <see cref="AllResolutions"/> should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeAllResolutions()
		{
			return this.allResolutions != null && this.allResolutions.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <see cref="AllResolutions"/> to its default value.
		/// </summary>
		protected void ResetAllResolutions()
		{
			if (this.allResolutions != null)
				this.allResolutions.Reset();
		} 
		#endregion // AllResolutions

		#region Scaling

		/// <summary>
		/// Gets or sets how an image that is smaller than its associated <see cref="LiveTileMetrics"/> element should be stretched.
		/// </summary>
		/// <seealso cref="UltraLiveTileView.ImageScaling"/>
		[LocalizedDescription("LD_MultiResolutionTileImageSet_Scaling")]
		[LocalizedCategory("LC_Behavior")]
		public ImageScaling Scaling
		{
			get 
			{
				
				// Lookup order is the explicit value, then the internal default, then the control,
				// and finally FillWhenLarger when there is no control.
				if (this.scaling != null)
					return this.scaling.Value;
				
				if (this.defaultScaling != null)
					return this.defaultScaling.Value;
					
				UltraLiveTileView control = this.Control;
				if (control == null)
					return ImageScaling.FillWhenLarger;

				return control.ImageScaling;
			}
			set 
			{
				// A first assignment always notifies even when it equals the resolved default,
				// because it turns an inherited value into an explicit one.
				if (null == this.scaling || value != this.scaling.Value)
				{
					this.scaling = value;
					this.NotifyPropChange(PropertyIds.Scaling);
				}
			}
		}
		/// <summary>
		/// This member supports the styling infrastructure and is not intended to be used directly from your code.		
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeScaling()
		{
			return this.scaling != null;
		}
		/// <summary>
		/// Resets the <see cref="Scaling"/> to its default value.
		/// </summary>
		protected void ResetScaling()
		{
			this.scaling = null;
			this.NotifyPropChange(PropertyIds.Scaling);
		}

		internal ImageScaling? DefaultScaling { get { return this.defaultScaling; } set { this.defaultScaling = value; } }

		#endregion // Scaling

		#region Alpha
		/// <summary>
		/// Gets or sets the alpha value used when drawing the image. 
		/// Values above 255 are treated as 255 and a value of 0 is treated as 255.
		/// </summary>
		[LocalizedDescription("LD_MultiResolutionTileImageSet_Alpha")]
		[LocalizedCategory("LC_Behavior")]
		public short Alpha
		{
			get
			{
				// Resolves explicit, then default, then 255, then caps at 255: 300 gives 255, 0
				// gives 255, 128 stays 128. Negative values are not raised by this getter.
				short result = this.alpha.GetValueOrDefault(this.defaultAlpha.GetValueOrDefault(Byte.MaxValue));
				result = (short)Math.Min(result, Byte.MaxValue);

				// a value of 0 is treated as 255
				return result != 0
					? result
					: Byte.MaxValue;
				
			}
			set
			{
				if (null == this.alpha || value != this.alpha.Value)
				{
					this.alpha = value;
					this.NotifyPropChange(PropertyIds.Alpha);
				}
			}
		}
		/// <summary>
		/// Determines whether the <see cref="Alpha"/> should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAlpha()
		{
			// Any explicit value is persisted, since it takes precedence over the default alpha.
			return this.alpha != null;
		}
		/// <summary>
		/// Resets the <see cref="Alpha"/> to its default value.
		/// </summary>
		protected internal void ResetAlpha()
		{
			this.alpha = null;
			this.NotifyPropChange(PropertyIds.Alpha);
		}

		internal short? DefaultAlpha { get { return this.defaultAlpha; } set { this.defaultAlpha = value; } }
		#endregion // Alpha

		#region Internal Members

		#region Owner
		internal IImageSizeProvider Owner
		{
			get { return this.owner; }
		} 
		#endregion Owner

		#region Control
		internal UltraLiveTileView Control
		{
			get
			{
				IAppearanceSetOwner owner = this.owner;
				// Walks through the owner because this set keeps no direct reference to the
				// control.
				return null != owner
					? owner.Control
					: null;
			}
		} 
		#endregion Control

		#region TemplateImageSize
		internal virtual TileImageSize TemplateImageSize
		{
			get
			{
				return TileImageSize.None;
			}
		}
		#endregion // TemplateImageSize

		#endregion // Internal Members

		#region Public Members

		/// <summary>
		/// Gets the <see cref="TileImage"/> object associated with the specified resolution scale.
		/// </summary>
		public new TileImage this[ResolutionScale resolutionScale]
		{
			get { return this[resolutionScale, true]; }
		}

		/// <summary>
		/// Returns the progammatically assigned, or resolved size of the image associated with the image at the specified resolution.
		/// </summary>
		/// <param name="resolutionScale">The resolution scale of interest.</param>
		/// <returns>A <see cref="Size"/> representing the image area within a metrics element at the specified resolution scale.</returns>
		/// <remarks>
		/// <para class="body">
		/// The returned size does not account for image stretching (see <see cref="Scaling"/>) or aspect ratio.
		/// </para>
		/// </remarks>
		public virtual Size GetImageSize(ResolutionScale resolutionScale)
		{
			IImageResolver resolver = this;
			// Routed through the interface so the owner's size for this template size is used, and
			// Size.Empty comes back when there is no owner.
			return resolver.GetImageSize(resolutionScale, this.TemplateImageSize);
		}
	
		#endregion // Public Members
	
		#endregion // Base Class Overrides

		#region ISerializable Members

		#region Constructor (protected)
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected MultiResolutionTileImageSet(SerializationInfo info, StreamingContext context)
			: base(info, context, new TileImage[4])
		{
			// Entries are matched by name, so unknown names are ignored and missing ones leave the
			// fields null.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AllResolutions":
						// The shared image is re-attached to this set after reading so its change
						// reports and resolution come back here.
						this.allResolutions = Utils.DeserializeProperty( entry, typeof(TileImage), this.allResolutions) as TileImage;
						this.allResolutions.Initialize(this);
						break;
					case "Scaling":
						this.scaling = Utils.DeserializeProperty<ImageScaling?>(entry, null);
						break;
					case "Alpha":
						this.alpha = Utils.DeserializeProperty<short?>(entry, null);
						break;
					case "DefaultAlpha":
						this.defaultAlpha = Utils.DeserializeProperty<short?>(entry, null);
						break;
					case "DefaultScaling":
						this.defaultScaling = Utils.DeserializeProperty<ImageScaling?>(entry, null);
						break;
				}
			}
		}
		#endregion //Constructor (protected)
	
		#region GetObjectData
		/// <summary>
		/// This member overrides <see cref="PropertySetBase.GetObjectData(SerializationInfo, StreamingContext)"/>.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeAllResolutions())
				Utils.SerializeProperty( info, "AllResolutions", this.allResolutions);

			if (this.ShouldSerializeScaling())
				Utils.SerializeProperty( info, "Scaling", this.scaling);

			if (this.ShouldSerializeAlpha())
				Utils.SerializeProperty( info, "Alpha", this.alpha);

			// The defaults are written whenever present, unlike Alpha and Scaling, so a restored
			// set keeps the same fallback values.
			if (this.defaultAlpha != null)
				Utils.SerializeProperty( info, "DefaultAlpha", this.defaultAlpha);

			if (this.defaultScaling != null)
				Utils.SerializeProperty(info, "DefaultScaling", this.defaultScaling);
			
		}
	
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion // GetObjectData 
	
		#endregion // ISerializable Members

		#region IPropChangeNotify Members

		#region OnObjectPropChanged (override)
		/// <summary>
		/// Called when a sub object has changed.
		/// </summary>
		protected override void OnObjectPropChanged(PropChangeInfo propChange)
		{
			base.OnObjectPropChanged(propChange);

			((IPropChangeNotify)this).RaisePropChange(propChange);
		} 
		#endregion // OnObjectPropChanged

		#region RaisePropChange
		void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
		{
			if (null != this.owner)
			{
				object source = pci != null ? pci.Source : null;
				PropertyIds propId = PropertyIds.None;

				// The source is mapped to a property id by identity; a change from anything else
				// keeps PropertyIds.None.
				if (source == this.allResolutions)
					propId = PropertyIds.AllResolutions;
				else if (source == this[ResolutionScale.Scale100Percent, false])
					propId = PropertyIds.Scale100Percent;
				else if (source == this[ResolutionScale.Scale80Percent, false])
					propId = PropertyIds.Scale80Percent;
				else if (source == this[ResolutionScale.Scale140Percent, false])
					propId = PropertyIds.Scale140Percent;
				else if (source == this[ResolutionScale.Scale180Percent, false])
					propId = PropertyIds.Scale180Percent;

				// A change raised by this set itself is passed on unchanged; a change from a child
				// image is wrapped so the owner sees it as coming from this set.
				if (source != this)
				{
					TileViewUtilities.VerifyPropChange(this, propId, pci);
					pci = new PropChangeInfo(this, propId, pci);
				}

				// notify the owner that it changed
				this.owner.RaisePropChange(pci);
			}
		} 
		#endregion // RaisePropChange

		#endregion // IPropChangeNotify Members

        #region IImageResolver Members

        UltraLiveTileView IImageResolver.Control
        {
            get { return this.Control; }
        }

        Image IImageResolver.ResolveImage(TileImage image, bool highContrast)
        {
            UltraLiveTileView control = this.Control;
            // Only a shared image that has content is used as a fallback, and the shared image
            // never falls back to itself, which avoids a loop.
            if (!this.ShouldSerializeAllResolutions() ||
                image == this.allResolutions)
                return null; // we are the all resolutions

            Image resolved = highContrast ? this.AllResolutions.HighContrastImage : this.AllResolutions.Image;
            return resolved;
        }

        Size IImageResolver.GetImageSize(ResolutionScale resolutionScale, TileImageSize templateImageSize)
        {
            if (this.owner == null)
                return Size.Empty;

            return this.owner.GetImageSize(resolutionScale, templateImageSize);
        }

        Color IImageResolver.GetTransparentColor(TileImage image, bool highContrast)
        {
            UltraLiveTileView control = this.Control;
            TileImage resolved = this.ShouldSerializeAllResolutions() ? this.AllResolutions : (TileImage)null;

            // A per-scale image uses the shared image's colour only when the shared one sets it
            // explicitly; in high contrast an unset shared colour gives Color.Empty.
            if (resolved != null && image != resolved)
            {
                if (highContrast)
                {
                    if (!resolved.ShouldSerializeHighContrastTransparentColor())
                        return Color.Empty;
                    else
                        return resolved.HighContrastTransparentColor;

                }
                else if (resolved.ShouldSerializeTransparentColor())
                    return resolved.TransparentColor;
            }

            // For normal drawing the control's colour applies, or Color.Transparent without a
            // control; high contrast gets Color.Empty.
            if (!highContrast)
                return control == null ? Color.Transparent : control.ImageTransparentColor;

            return Color.Empty;
        }

        ImageScaling IImageResolver.GetImageScaling(TileImage image)
        {
            // An explicit set-level scaling wins over the shared image's own scaling, which in
            // turn wins over the control.
            if (this.ShouldSerializeScaling())
                return this.Scaling;

            TileImage resolved = this.ShouldSerializeAllResolutions() ? this.AllResolutions : (TileImage)null;
            if (resolved != null &&
                image != resolved &&
                resolved.ShouldSerializeScaling())
                return resolved.Scaling;

            UltraLiveTileView control = this.Control;
            if (control == null)
                return ImageScaling.FillWhenLarger;

            return control.ImageScaling;
        }
        #endregion IImageResolver Members

        #region GenericPropertyCategoryDescriptor Members

		#region ShouldSerialize (override)

		internal override bool ShouldSerialize()
		{
			// Tag is included here even though this file does not write it; the base is expected
			// to persist the per-scale images.
			return this.ShouldSerializeAllResolutions() ||
				this.ShouldSerializeScaling() ||
				this.ShouldSerializeAlpha() ||
				this.ShouldSerializeTag() ||
				base.ShouldSerialize();
		}

		internal override bool ShouldSerialize(ResolutionScale resolutionScale)
		{
			TileImage tile = this[resolutionScale, false];
			return tile != null && tile.ShouldSerialize();
		} 
		#endregion // ShouldSerialize

		#region Reset (override)

		/// <summary>
		/// Every reset method below raises its own change notification, so one reset can notify
		/// several times.
		/// </summary>
		internal override void Reset()
		{
			this.ResetAllResolutions();
			this.ResetScaling();
			this.ResetAlpha();
			this.ResetTag();
			base.Reset();
		}

		protected override void Reset(ResolutionScale resolutionScale)
		{
			TileImage tile = this[resolutionScale, false];
			if (tile != null)
				tile.Reset();
		} 
		#endregion // Reset

		#region ToString
		/// <summary>
		/// Returns a string representing the current state of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns an empty string when nothing would be persisted, otherwise a list such as
			// "All, 100%" using the culture's list separator.
			if (this.ShouldSerialize() == false)
				return string.Empty;

			List<string> values = new List<string>(5);

			if (this.ShouldSerializeAllResolutions())
				values.Add("All");

			if (this.ShouldSerializeScale80Percent())
				values.Add("80%");

			if (this.ShouldSerializeScale100Percent())
				values.Add("100%");

			if (this.ShouldSerializeScale140Percent())
				values.Add("140%");

			if (this.ShouldSerializeScale180Percent())
				values.Add("180%");

			StringBuilder sb = new StringBuilder();
			int lastIndex = values.Count - 1;
			// The separator comes from the current culture, so the text changes with the user's
			// regional settings.
			string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			for (int i = 0; i <= lastIndex; i++)
			{
				sb.Append(values[i]);
				if (i < lastIndex)
					sb.AppendFormat("{0} ", listSeparator);
			}

			return sb.ToString();
		}
		#endregion // ToString

		#endregion // GenericPropertyCategoryDescriptor Members

		#region Miscellaneous

		/// <summary>
		/// Same rule as ResolveImage: an empty result means either no shared image or that the
		/// image asked about is the shared one.
		/// </summary>
		internal string GetResolvedImageSource(TileImage tileImage, bool highContrast)
		{
			if (!this.ShouldSerializeAllResolutions())
				return string.Empty;

			TileImage allResolutions = this.AllResolutions;
			if (allResolutions == tileImage)
				return string.Empty;

			return highContrast ? allResolutions.HighContrastImageSource : allResolutions.ImageSource;
		}

		#endregion // Miscellaneous
	}
}

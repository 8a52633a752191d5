using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// Provides numeric settings for wedge counts, angles, and relative sizes of menu elements.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MenuSettings : SubObjectBaseWithAppearanceManager, IMenuSettings
	{
		/// <summary>
		/// Lazily created by the Metrics property and owned by this instance. Dispose releases it.
		/// </summary>
		GraphicsPathMenuMetrics metrics;
		internal const int DEFAULT_WedgeCount = 8;
		const int DEFAULT_OuterRingThickness = 25;
		const int DEFAULT_WedgeSpacingInDegrees = 1;
		static readonly System.Drawing.Color DEFAULT_MenuBackColor = System.Drawing.Color.White;
		const UIElementBorderStyle DEFAULT_BorderStyle = UIElementBorderStyle.Default;
		const UIElementBorderStyle DEFAULT_BorderStyleCenterButton = UIElementBorderStyle.Default;
		const UIElementBorderStyle DEFAULT_BorderStyleInnerRing = UIElementBorderStyle.Default;
		const UIElementBorderStyle DEFAULT_BorderStyleOuterRing = UIElementBorderStyle.Default;
		static readonly Size DEFAULT_Size = new Size(265, 265);
		static readonly Size DEFAULT_CenterButtonImageSize = new Size(28, 28);
		/// <summary>
		/// The resolved constants give the style actually drawn when a property is left at Default.
		/// For example, the center button draws Solid, while the rings and the border draw None.
		/// </summary>
		internal const UIElementBorderStyle DEFAULT_BorderStyleResolved = UIElementBorderStyle.None;
		internal const UIElementBorderStyle DEFAULT_BorderStyleInnerRingResolved = UIElementBorderStyle.None;
		internal const UIElementBorderStyle DEFAULT_BorderStyleCenterButtonResolved = UIElementBorderStyle.Solid;
		internal const UIElementBorderStyle DEFAULT_BorderStyleOuterRingResolved = UIElementBorderStyle.None;
		/// <summary>
		/// The default is minus half a wedge, stored as a fraction of one wedge.
		/// </summary>
		internal const float DEFAULT_RotationAsPercentageOfWedge = -0.5F;
		internal const float DEFAULT_RotationInDegrees = 0;
		float rotationInDegrees;
		UIElementBorderStyle borderStyle;
		UIElementBorderStyle borderStyleCenterButton;
		UIElementBorderStyle borderStyleInnerRing;
		UIElementBorderStyle borderStyleOuterRing;
		/// <summary>
		/// Null, not an empty string, marks the key tip as unset.
		/// </summary>
		const string DEFAULT_CenterButtonKeyTip = null;
		string centerButtonKeyTip;
		/// <summary>
		/// Starts at the lowest int so the full int range is used before the counter wraps. See
		/// DirtyMetrics.
		/// </summary>
		int version = int.MinValue;

		#region Private Members

		#region Appearance

		int wedgeCount = DEFAULT_WedgeCount;

		#endregion // Appearance

		#region Misc.

		int outerRingThickness = DEFAULT_OuterRingThickness;
		int wedgeSpacingInDegrees = DEFAULT_WedgeSpacingInDegrees;

		#endregion // Misc.

		#region Size/FormMetrix

		Size size = DEFAULT_Size;
		float rotationAsPercentageOfWedge = DEFAULT_RotationAsPercentageOfWedge;
		Size centerButtonImageSize = DEFAULT_CenterButtonImageSize;

		#endregion // Size/FormMetrix

		#endregion // Private Members

		/// <summary>
		/// The appearances collection is handed to the base class, which manages the three
		/// appearance slots.
		/// </summary>
		internal MenuSettings( AppearancesCollection appearances ) : base( appearances ) { }

		#region Constructor for Deserialization

		/// <summary>
		/// Rebuilds the settings from the name/value pairs written by GetObjectData. Only
		/// non-default values are written. Any entry that is absent leaves the field at its
		/// initializer value. Names that are not listed here are ignored.
		/// </summary>
		internal MenuSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
			// Entries are matched by name, not by position, so their order in the stream does not
			// matter.
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "BorderStyle":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.borderStyle );
						#endregion // Migrated
						break;
					case "BorderStyleCenterButton":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.borderStyleCenterButton );
						#endregion // Migrated
						break;
					case "BorderStyleInnerRing":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.borderStyleInnerRing );
						#endregion // Migrated
						break;
					case "BorderStyleOuterRing":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.borderStyleOuterRing );
						#endregion // Migrated
						break;
					case "CenterButtonImageSize":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.centerButtonImageSize );
						#endregion // Migrated
						break;
					case "CenterButtonKeyTip":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.centerButtonKeyTip );
						#endregion // Migrated
						break;
					case "OuterRingThickness":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.outerRingThickness );
						#endregion // Migrated
						break;
					case "RotationAsPercentageOfWedge":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.rotationAsPercentageOfWedge );
						#endregion // Migrated
						break;
					case "RotationInDegrees":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref this.rotationInDegrees );
						#endregion // Migrated
						break;
					case "Size":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref size );
						#endregion // Migrated
						break;
					case "WedgeCount":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref wedgeCount );
						#endregion // Migrated
						break;
					case "WedgeSpacingInDegrees":
						#region Migrated
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, ref wedgeSpacingInDegrees );
						#endregion // Migrated
						break;
					// Appearances and Tag are recognised but read nothing here, so they are not
					// treated as settings of this class.
					case "Appearances":
						break;

					case "Tag":
						break;
				}
			}
		}

		#endregion // Constructor for Deserialization

		#region Properties

		/// <summary>
		/// Exposes the change counter so callers can tell whether cached geometry was built from
		/// older settings.
		/// </summary>
		internal int Version { get { return this.version; } }

		// Appearance
		/// <summary>
		/// Gets the logical array of managed appearance instances.
		/// </summary>
		protected override System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				// The order of these ids defines the appearance slots handled by the appearance
				// manager. Each id is also cast to int to address its slot.
				return new System.Enum[] {
					MenuSettingsPropertyIds.Appearance,
					MenuSettingsPropertyIds.InnerRingAppearance,
					MenuSettingsPropertyIds.OuterRingAppearance
				};
			}
		}

		#endregion Properties

		#region Methods

		#region Base class overrides

		// Disposal
		/// <summary>
		/// Cleans up unmanaged resources.
		/// </summary>
		public override void Dispose()
		{
			// Metrics may never have been requested, so there may be nothing to dispose.
			if ( this.metrics != null )
			{
				this.metrics.Dispose( );
				// Cleared so that a second Dispose does not dispose the same object twice.
				this.metrics = null;
			}

			// The base class is disposed last, after this class has released its own resources.
			base.Dispose();
		}

		// Serialization
		/// <summary>
		/// GetObjectData, serializes all non-default property values.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The base data is written first. After that, each setting is added only when it
			// differs from its default, which keeps the stored data small.
			base.GetObjectData( info, context );

			// The border style checks compare against UIElementBorderStyle.Default. The DEFAULT_
			// constants for these four properties hold the same value.
			if ( ShouldSerializeBorderStyle( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyle", this.BorderStyle );
			#endregion // Migrated

			if ( this.ShouldSerializeBorderStyleCenterButton( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyleCenterButton", this.BorderStyleCenterButton );
			#endregion // Migrated

			if ( this.ShouldSerializeBorderStyleInnerRing( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyleInnerRing", this.BorderStyleInnerRing );
			#endregion // Migrated

			if ( this.ShouldSerializeBorderStyleOuterRing( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyleOuterRing", this.BorderStyleOuterRing );
			#endregion // Migrated

			if ( this.ShouldSerializeCenterButtonImageSize( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CenterButtonImageSize", this.CenterButtonImageSize );
			#endregion // Migrated

			if ( this.ShouldSerializeCenterButtonKeyTip( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CenterButtonKeyTip", this.CenterButtonKeyTip );
			#endregion // Migrated

			if ( this.ShouldSerializeOuterRingThickness( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "OuterRingThickness", this.OuterRingThickness );
			#endregion // Migrated

			if ( this.ShouldSerializeRotationAsPercentageOfWedge( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RotationAsPercentageOfWedge", this.RotationAsPercentageOfWedge );
			#endregion // Migrated

			if ( this.ShouldSerializeRotationInDegrees( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RotationInDegrees", this.RotationInDegrees );
			#endregion // Migrated

			if ( this.ShouldSerializeSize( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Size", this.Size );
			#endregion // Migrated

			if ( this.ShouldSerializeWedgeCount( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "WedgeCount", this.WedgeCount );
			#endregion // Migrated

			if ( this.ShouldSerializeWedgeSpacingInDegrees( ) )
				#region Migrated
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "WedgeSpacingInDegrees", this.WedgeSpacingInDegrees );
			#endregion // Migrated
		}

		// Reset
		/// <summary>
		/// Resets all properties with non-default values to their default state.
		/// </summary>
		public override void Reset( )
		{
			// The base reset runs first. Each reset below then goes through the public setter. As
			// a result, only the properties that actually change raise a change notification.
			base.Reset( );

			this.ResetAppearance( );
			this.ResetBorderStyle( );
			this.ResetBorderStyleCenterButton( );
			this.ResetBorderStyleInnerRing( );
			this.ResetBorderStyleOuterRing( );
			this.ResetCenterButtonImageSize( );
			this.ResetCenterButtonKeyTip( );
			this.ResetOuterRingThickness( );
			this.ResetRotationAsPercentageOfWedge( );
			this.ResetRotationInDegrees( );
			this.ResetSize( );
			this.ResetWedgeCount( );
			this.ResetWedgeSpacingInDegrees( );
		}

		// Serialize
		/// <summary>
		/// Returns true if any properties are not defaulted
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize( )
		{
			// Short-circuits on the first non-default value. True here means GetObjectData will
			// write at least one setting or base value.
			return base.ShouldSerialize( )

				|| this.ShouldSerializeBorderStyle( )
				|| this.ShouldSerializeBorderStyleCenterButton( )
				|| this.ShouldSerializeBorderStyleInnerRing( )
				|| this.ShouldSerializeBorderStyleOuterRing( )
				|| this.ShouldSerializeCenterButtonImageSize( )
				|| this.ShouldSerializeCenterButtonKeyTip( )
				|| this.ShouldSerializeOuterRingThickness( )
				|| this.ShouldSerializeRotationAsPercentageOfWedge( )
				|| this.ShouldSerializeRotationInDegrees( )
				|| this.ShouldSerializeSize( )
				|| this.ShouldSerializeWedgeCount( )
				|| this.ShouldSerializeWedgeSpacingInDegrees( )
				;
		}

		#endregion


		/// <summary>
		/// Created lazily on first access from this settings instance. It stays cached until
		/// Dispose releases it.
		/// </summary>
		internal GraphicsPathMenuMetrics Metrics
		{
			get
			{
				// This check also rebuilds the metrics if they are read after Dispose, because
				// Dispose sets the field back to null.
				if( this.metrics == null )
					this.metrics = new GraphicsPathMenuMetrics( this );

				return this.metrics;
			}
		}



		#region AddProperties

		#region Appearance

		/// <summary>
		/// Provides access to a collection of properties used to control the settings of visual elements within the ultraradialmenu object.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				return this.GetAppearance( MenuSettingsPropertyIds.Appearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)MenuSettingsPropertyIds.Appearance, value );
			}
		}

		/// <summary>
		/// This member is used for the designer only and is not intended for developer use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return this.GetHasAppearance( MenuSettingsPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		protected internal bool ShouldSerializeAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)MenuSettingsPropertyIds.Appearance );
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			this.AppearanceManager.ResetAppearance( (int)MenuSettingsPropertyIds.Appearance );
		}

		#endregion Appearance

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style. Controls the drawing style of the border around the ring.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]

		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				// Assigning the current value returns early, so no notification is raised and no
				// validation runs.
				if ( borderStyle == value )
					return;

				// Validation runs before the assignment. An undefined enum value therefore never
				// reaches the field.
				RadialMenuUtilities.ValidateEnum( "BorderStyle", typeof( UIElementBorderStyle ), value );

				borderStyle = value;

				// This notification is raised only after the field holds the new value, so
				// listeners read the updated style.
				NotifyPropChange( MenuSettingsPropertyIds.BorderStyle );
			}
		}


		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBorderStyle( )
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// Resets the BorderStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBorderStyle( )
		{
			this.BorderStyle = MenuSettings.DEFAULT_BorderStyle;
		}

		/// <summary>
		/// Returns or sets the border style for the center button.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_BorderStyleCenterButton")]
		[LocalizedCategory("LC_Appearance")]

		public UIElementBorderStyle BorderStyleCenterButton
		{
			get
			{
				return borderStyleCenterButton;
			}
			set
			{
				if ( borderStyleCenterButton == value )
					return;

				// Validation happens before the field changes, so a rejected value leaves the old
				// style in place.
				RadialMenuUtilities.ValidateEnum( "BorderStyleCenterButton", typeof( UIElementBorderStyle ), value );

				borderStyleCenterButton = value;

				NotifyPropChange( MenuSettingsPropertyIds.BorderStyleCenterButton );
			}
		}


		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBorderStyleCenterButton( )
		{
			return UIElementBorderStyle.Default != this.borderStyleCenterButton;
		}

		/// <summary>
		/// Resets the BorderStyleCenterButton to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBorderStyleCenterButton( )
		{
			this.BorderStyleCenterButton = MenuSettings.DEFAULT_BorderStyleCenterButton;
		}

		/// <summary>
		/// Returns or sets the border style for the inner ring.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_BorderStyleInnerRing")]
		[LocalizedCategory("LC_Appearance")]

		public UIElementBorderStyle BorderStyleInnerRing
		{
			get
			{
				return borderStyleInnerRing;
			}
			set
			{
				if ( borderStyleInnerRing == value )
					return;

				// Validation happens before the field changes, so a rejected value leaves the old
				// style in place.
				RadialMenuUtilities.ValidateEnum( "BorderStyleInnerRing", typeof( UIElementBorderStyle ), value );

				borderStyleInnerRing = value;

				NotifyPropChange( MenuSettingsPropertyIds.BorderStyleInnerRing );
			}
		}


		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBorderStyleInnerRing( )
		{
			return UIElementBorderStyle.Default != this.borderStyleInnerRing;
		}

		/// <summary>
		/// Resets the BorderStyleInnerRing to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBorderStyleInnerRing( )
		{
			this.BorderStyleInnerRing = MenuSettings.DEFAULT_BorderStyleInnerRing;
		}

		/// <summary>
		/// Returns or sets the border style for the outer ring.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_BorderStyleOuterRing")]
		[LocalizedCategory("LC_Appearance")]

		public UIElementBorderStyle BorderStyleOuterRing
		{
			get
			{
				return borderStyleOuterRing;
			}
			set
			{
				if ( borderStyleOuterRing == value )
					return;

				// Validation happens before the field changes, so a rejected value leaves the old
				// style in place.
				RadialMenuUtilities.ValidateEnum( "BorderStyleOuterRing", typeof( UIElementBorderStyle ), value );

				borderStyleOuterRing = value;

				NotifyPropChange( MenuSettingsPropertyIds.BorderStyleOuterRing );
			}
		}


		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBorderStyleOuterRing( )
		{
			return UIElementBorderStyle.Default != this.borderStyleOuterRing;
		}

		/// <summary>
		/// Resets the BorderStyleOuterRing to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBorderStyleOuterRing( )
		{
			this.BorderStyleOuterRing = MenuSettings.DEFAULT_BorderStyleOuterRing;
		}
		#endregion BorderStyle

		#region CenterButtonBorderStyle

		/// <summary>
		/// Gets/Sets the size of the center button image.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_CenterButtonImageSize")]
		[LocalizedCategory("LC_Layout")]
		public Size CenterButtonImageSize
		{
			get
			{
				return this.centerButtonImageSize;
			}
			set
			{
				// Size equality compares both width and height. Changing either one triggers a
				// notification.
				if ( this.centerButtonImageSize == value )
					return;

				this.centerButtonImageSize = value;

				this.NotifyPropChange( MenuSettingsPropertyIds.CenterButtonImageSize );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCenterButtonImageSize( )
		{
			return this.centerButtonImageSize != MenuSettings.DEFAULT_CenterButtonImageSize;
		}

		/// <summary>
		/// Resets the CenterButtonImageSize to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCenterButtonImageSize( )
		{
			this.CenterButtonImageSize = MenuSettings.DEFAULT_CenterButtonImageSize;
		}

		/// <summary>
		/// Gets/Sets the keytip to use for the center button of the menu.
		/// </summary>
		[LocalizedDescription( "LD_MenuSettings_P_CenterButtonKeyTip" )]
		[LocalizedCategory("LC_Layout")]
		public string CenterButtonKeyTip
		{
			get
			{
				return this.centerButtonKeyTip;
			}
			set
			{
				// String equality compares by value. Assigning an equal string therefore raises no
				// notification.
				if ( this.centerButtonKeyTip == value )
					return;

				this.centerButtonKeyTip = value;

				this.NotifyPropChange( MenuSettingsPropertyIds.CenterButtonKeyTip );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCenterButtonKeyTip()
		{
			// Only null counts as the default. An empty string is treated as a set value and is
			// serialized.
			return this.centerButtonKeyTip != null;
		}

		/// <summary>
		/// Resets the CenterButtonKeyTip to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCenterButtonKeyTip()
		{
			// Sets the key tip back to null through the setter, so a notification is raised if it
			// was set.
			this.CenterButtonKeyTip = MenuSettings.DEFAULT_CenterButtonKeyTip;
		}
		#endregion CenterButtonBorderStyle

		#region InnerRingAppearance

		/// <summary>
		/// Provides access to a collection of properties used to control the settings of visual elements within the ultraradialmenu object.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_InnerRingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase InnerRingAppearance
		{
			get
			{
				return this.GetAppearance( MenuSettingsPropertyIds.InnerRingAppearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)MenuSettingsPropertyIds.InnerRingAppearance, value );
			}
		}

		/// <summary>
		/// This member is used for the designer only and is not intended for developer use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasInnerRingAppearance
		{
			get
			{
				return this.GetHasAppearance( MenuSettingsPropertyIds.InnerRingAppearance );
			}
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		protected internal bool ShouldSerializeInnerRingAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)MenuSettingsPropertyIds.InnerRingAppearance );
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetInnerRingAppearance( )
		{
			this.AppearanceManager.ResetAppearance( (int)MenuSettingsPropertyIds.InnerRingAppearance );
		}

		#endregion InnerRingAppearance

		#region OuterRingAppearance

		/// <summary>
		/// Provides access to a collection of properties used to control the settings of visual elements within the ultraradialmenu object.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_OuterRingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase OuterRingAppearance
		{
			get
			{
				return this.GetAppearance( MenuSettingsPropertyIds.OuterRingAppearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)MenuSettingsPropertyIds.OuterRingAppearance, value );
			}
		}

		/// <summary>
		/// This member is used for the designer only and is not intended for developer use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasOuterRingAppearance
		{
			get
			{
				return this.GetHasAppearance( MenuSettingsPropertyIds.OuterRingAppearance );
			}
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		protected internal bool ShouldSerializeOuterRingAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)MenuSettingsPropertyIds.OuterRingAppearance );
		}

		/// <summary>
		/// This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetOuterRingAppearance( )
		{
			this.AppearanceManager.ResetAppearance( (int)MenuSettingsPropertyIds.OuterRingAppearance );
		}

		#endregion OuterRingAppearance

		#region OuterRingThickness

		/// <summary>
		/// Gets or Sets the thickness of the outer ring in pixels.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_OuterRingThickness")]
		[LocalizedCategory("LC_Layout")]
		public int OuterRingThickness
		{
			get
			{
				return outerRingThickness;
			}
			set
			{
				if ( outerRingThickness == value )
					return;

				outerRingThickness = value;
				NotifyPropChange( MenuSettingsPropertyIds.OuterRingThickness );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeOuterRingThickness( )
		{
			return MenuSettings.DEFAULT_OuterRingThickness != this.outerRingThickness;
		}

		/// <summary>
		/// Resets the OuterRingThickness to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOuterRingThickness( )
		{
			this.OuterRingThickness = MenuSettings.DEFAULT_OuterRingThickness;
		}
		#endregion OuterRingThickness

		#region RotationAsPercentageOfWedge

		/// <summary>
		/// Returns or sets the amount in which the wedges are rotated, as a fraction of one wedge.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_RotationAsPercentageOfWedge")]
		[LocalizedCategory("LC_Layout")]

		public float RotationAsPercentageOfWedge
		{
			get
			{
				return rotationAsPercentageOfWedge;
			}
			set
			{
				// Exact float comparison. Any different value, however small the difference,
				// counts as a change.
				if ( rotationAsPercentageOfWedge == value )
					return;

				rotationAsPercentageOfWedge = value;
				NotifyPropChange( MenuSettingsPropertyIds.RotationAsPercentageOfWedge );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRotationAsPercentageOfWedge( )
		{
			// Exact float comparison against -0.5. A value that only rounds to -0.5 is still
			// serialized.
			return MenuSettings.DEFAULT_RotationAsPercentageOfWedge != this.rotationAsPercentageOfWedge;
		}

		/// <summary>
		/// Resets the RotationAsPercentageOfWedge to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRotationAsPercentageOfWedge( )
		{
			this.RotationAsPercentageOfWedge = MenuSettings.DEFAULT_RotationAsPercentageOfWedge;
		}
		#endregion RotationAsPercentageOfWedge

		#region RotationInDegrees

		/// <summary>
		/// Returns or sets the amount in which the wedges are rotated in degrees.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_RotationInDegrees")]
		[LocalizedCategory("LC_Layout")]

		public float RotationInDegrees
		{
			get
			{
				return rotationInDegrees;
			}
			set
			{
				// Exact float comparison. Any different value counts as a change.
				if ( rotationInDegrees == value )
					return;

				rotationInDegrees = value;

				NotifyPropChange( MenuSettingsPropertyIds.RotationInDegrees );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRotationInDegrees( )
		{
			// Exact comparison with 0. Both 0 and -0 compare equal to it, so neither is
			// serialized.
			return MenuSettings.DEFAULT_RotationInDegrees != this.rotationInDegrees;
		}

		/// <summary>
		/// Resets the RotationInDegrees to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRotationInDegrees( )
		{
			this.RotationInDegrees = MenuSettings.DEFAULT_RotationInDegrees;
		}
		#endregion RotationInDegrees

		#region Size

		/// <summary>
		/// Sets or gets the size of the menu.
		/// </summary>
		/// <seealso cref="OuterRingThickness"/>
		[LocalizedDescription("LD_MenuSettings_P_Size")]
		[LocalizedCategory("LC_Layout")]

		public Size Size
		{
			get
			{
				return size;
			}
			set
			{
				if ( size == value )
					return;

				size = value;

				NotifyPropChange( MenuSettingsPropertyIds.Size );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeSize( )
		{
			// With the default of 265 by 265, changing either dimension causes the size to be
			// serialized.
			return MenuSettings.DEFAULT_Size != this.size;
		}

		/// <summary>
		/// Resets the Size to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetSize( )
		{
			this.Size = MenuSettings.DEFAULT_Size;
		}
		#endregion Size

		#region WedgeCount

		/// <summary>
		/// Returns or sets the number of wedges per ring.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_WedgeCount")]
		[LocalizedCategory("LC_Layout")]

		public int WedgeCount
		{
			get
			{
				return wedgeCount;
			}
			set
			{
				// Assigning the same count returns early, which avoids an unneeded notification.
				if ( wedgeCount == value )
					return;

				wedgeCount = value;
				NotifyPropChange( MenuSettingsPropertyIds.WedgeCount );
			}
		}


		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeWedgeCount( )
		{
			return MenuSettings.DEFAULT_WedgeCount != this.wedgeCount;
		}

		/// <summary>
		/// Resets the WedgeCount to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetWedgeCount( )
		{
			this.WedgeCount = MenuSettings.DEFAULT_WedgeCount;
		}
		#endregion WedgeCount

		#region WedgeSpacingInDegrees

		/// <summary>
		/// Sets the number of degrees that should be used between neighboring wedges.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_WedgeSpacingInDegrees")]
		[LocalizedCategory("LC_Layout")]

		public int WedgeSpacingInDegrees
		{
			get
			{
				return wedgeSpacingInDegrees;
			}
			set
			{
				// Assigning the same spacing returns early, which avoids an unneeded notification.
				if ( wedgeSpacingInDegrees == value )
					return;

				wedgeSpacingInDegrees = value;
				NotifyPropChange( MenuSettingsPropertyIds.WedgeSpacingInDegrees );
			}
		}

		/// <summary>
		/// Returns whether this MenuSettings instance should be serialized or not.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeWedgeSpacingInDegrees( )
		{
			return MenuSettings.DEFAULT_WedgeSpacingInDegrees != this.wedgeSpacingInDegrees;
		}

		/// <summary>
		/// Resets the WedgeSpacingInDegrees to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetWedgeSpacingInDegrees( )
		{
			this.WedgeSpacingInDegrees = MenuSettings.DEFAULT_WedgeSpacingInDegrees;
		}

		#endregion

		#endregion AddProperties

		#endregion Methods

		#region Internal methods

		/// <summary>
		/// Advances the change counter that cached geometry compares against. The counter starts at
		/// int.MinValue. At int.MaxValue it wraps back to int.MinValue instead of incrementing, so
		/// it never overflows, even in a checked context. A reader holding an old value therefore
		/// sees a different number after each call. Matching again would take about 2^32 calls.
		/// </summary>
		internal void 	DirtyMetrics( )
		{		
			// Below int.MaxValue a plain increment is enough. For example, int.MinValue becomes
			// int.MinValue + 1.
			if ( this.version < int.MaxValue )
			{
				this.version++;

				return;
			}

			// This branch is only reached when the counter equals int.MaxValue.
			this.version = int.MinValue;				
		}

		#endregion Internal methods

		#region AppearanceVersion

		/// <summary>
		/// Gets the appearance for the given property id from the appearance manager.
		/// </summary>
		/// <param name="menuSettingsPropertyId"></param>
		/// <returns></returns>
		internal AppearanceBase GetAppearance( MenuSettingsPropertyIds menuSettingsPropertyId )
		{
			return this.AppearanceManager.GetAppearance( (int)menuSettingsPropertyId );
		}

		/// <summary>
		/// Checks whether the given appearance has been created by the appearance manager.
		/// </summary>
		/// <param name="menuSettingsPropertyId"></param>
		internal bool GetHasAppearance( MenuSettingsPropertyIds menuSettingsPropertyId )
		{
			return this.AppearanceManager.HasAppearance( (int)menuSettingsPropertyId );
		}

		/// <summary>
		/// Attaches this instance to the given appearances collection through the base Initialize
		/// call.
		/// </summary>
		internal void InitializeAppearances( AppearancesCollection appearancesCollection )
		{
			this.Initialize( appearancesCollection );
		}

		#endregion AppearanceVersion

		#region IMenuSettings Members

		/// <summary>
		/// Explicit interface implementation that forwards to the internal Version property.
		/// </summary>
		int IMenuSettings.Version { get { return this.Version; } }

		#endregion IMenuSettings Members
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using UIAction = Infragistics.Win.UIActionNotification.UIAction;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region ApplicationBarButton

	/// <summary>
	/// A button shown in the <see cref="ApplicationBar"/>. A button with a <see cref="ValueList"/>
	/// drops the list down when clicked; any other raises the control's ApplicationBarButtonClick event.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable]
	public class ApplicationBarButton : KeyedObjectBase, ISerializable, IAppearanceSetOwner, IPropChangeNotify
	{
		#region Member Variables

		private string text;
		private bool visible = true;
		private ValueList valueList;
		private ButtonAppearanceSet appearance;

		#endregion // Member Variables

		#region Constructors

		/// <summary>Creates a button.</summary>
		public ApplicationBarButton()
		{
		}

		/// <summary>Creates a button with the key and text.</summary>
		public ApplicationBarButton( string key, string text )
		{
			this.SetInternalKey( key, true );
			this.text = text;
		}

		/// <summary>Restores the button written by <see cref="GetObjectData"/>.</summary>
		protected ApplicationBarButton( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.SetInternalKey( Utils.DeserializeProperty( entry, typeof( string ), null ) as string, true );
						break;
					case "Text":
						this.text = Utils.DeserializeProperty( entry, typeof( string ), null ) as string;
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;
					case "Appearance":
						this.appearance = Utils.DeserializeProperty( entry, typeof( ButtonAppearanceSet ), null ) as ButtonAppearanceSet;
						if ( this.appearance != null )
							this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		/// <summary>The key of the button.</summary>
		[LocalizedDescription( "LD_ApplicationBarButton_Key" )]
		[LocalizedCategory( "LC_Misc" )]
		public string Key
		{
			get { return this.GetInternalKey(); }
			set
			{
				if ( this.SetInternalKey( value, true ) )
					this.NotifyPropChange( PropertyIds.Key );
			}
		}

		/// <summary>The caption shown under the button's image.</summary>
		[LocalizedDescription( "LD_ApplicationBarButton_Text" )]
		[LocalizedCategory( "LC_Appearance" )]
		public virtual string Text
		{
			get { return this.text ?? string.Empty; }
			set
			{
				if ( value == this.text )
					return;

				this.text = value;
				this.NotifyPropChange( PropertyIds.Text );
			}
		}

		/// <summary>Whether the button is put in the bar.</summary>
		[LocalizedDescription( "LD_ApplicationBarButton_Visible" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value == this.visible )
					return;

				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		/// <summary>Whether the button is shown: it is visible and belongs to a bar.</summary>
		internal bool VisibleResolved
		{
			get { return this.visible && this.ApplicationBar != null; }
		}

		/// <summary>The list dropped down when the button is clicked, or null.</summary>
		[LocalizedDescription( "LD_ApplicationBarButton_ValueList" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual ValueList ValueList
		{
			get { return this.valueList; }
			set
			{
				if ( value == this.valueList )
					return;

				this.valueList = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>The appearances of the button in its states.</summary>
		[LocalizedDescription( "LD_ApplicationBarButton_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ButtonAppearanceSet Appearance
		{
			get
			{
				if ( this.appearance == null )
				{
					this.appearance = new ButtonAppearanceSet( this );
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearance;
			}
		}

		internal bool ShouldSerializeAppearance()
		{
			return this.appearance != null && this.appearance.ShouldSerialize();
		}

		/// <summary>The bar the button is in, or null.</summary>
		internal ApplicationBar ApplicationBar
		{
			get
			{
				ApplicationBarButtonsCollection buttons = this.Collection as ApplicationBarButtonsCollection;
				if ( buttons != null )
					return buttons.Owner as ApplicationBar;

				DefaultApplicationBarButtonsCollection defaults = this.Collection as DefaultApplicationBarButtonsCollection;
				return defaults != null ? defaults.ApplicationBar : null;
			}
		}

		internal UltraLiveTileView Control
		{
			get
			{
				ApplicationBar bar = this.ApplicationBar;
				return bar != null ? bar.Control : null;
			}
		}

		internal UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.Control, StyleUtils.Role.LiveTileViewApplicationBarButton ); }
		}

		/// <summary>The size of the button's image: a small tile scaled to the control's resolution, halved.</summary>
		internal Size ImageSize
		{
			get
			{
				UltraLiveTileView control = this.Control;
				ResolutionScale scale = control != null ? control.ResolutionScale : ResolutionScale.Scale100Percent;
				int side = ResolutionIndependentMetrics.ScaleInteger( 35, ResolutionScale.Scale100Percent, scale );
				return new Size( side, side );
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>The image drawn when no appearance gives one; a plain button has none.</summary>
		internal virtual Image GetDefaultImage( Color foreColor )
		{
			return null;
		}

		/// <summary>Fills the list before it drops down and says which item is selected; a plain button's list is its own.</summary>
		internal virtual void InitializeDefaultValueList( out int selectedIndex, out string selectedValueKey )
		{
			selectedIndex = this.valueList != null ? this.valueList.SelectedIndex : -1;
			selectedValueKey = null;
		}

		/// <summary>Called when an item of the list is picked and no event handler handled it.</summary>
		internal virtual void OnValueListItemSelected( ValueListItem item )
		{
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			( (IPropChangeNotify)this ).RaisePropChange( propChange );
		}

		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.HasExplicitKey )
				Utils.SerializeProperty( info, "Key", this.GetInternalKey() );
			if ( this.text != null )
				Utils.SerializeProperty( info, "Text", this.text );
			if ( !this.visible )
				Utils.SerializeProperty( info, "Visible", this.visible );
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearance );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		public override string ToString()
		{
			return this.Text;
		}

		#endregion // Methods

		#region IAppearanceSetOwner Members

		UltraLiveTileView IAppearanceSetOwner.Control
		{
			get { return this.Control; }
		}

		AppearancesCollection IAppearanceSetOwner.Appearances
		{
			get
			{
				UltraLiveTileView control = this.Control;
				return control != null ? control.Appearances : null;
			}
		}

		#endregion // IAppearanceSetOwner Members

		#region IPropChangeNotify Members

		void IPropChangeNotify.RaisePropChange( PropChangeInfo pci )
		{
			object source = pci != null ? pci.Source : null;

			if ( source != this )
				pci = new PropChangeInfo( this, source == this.appearance ? PropertyIds.Appearance : PropertyIds.None, pci );

			IKeyedCollection collection = this.Collection;
			if ( collection != null )
				collection.RaisePropChange( pci );
		}

		#endregion // IPropChangeNotify Members
	}

	#endregion // ApplicationBarButton

	#region DefaultApplicationBarButton

	/// <summary>
	/// One of the buttons the <see cref="ApplicationBar"/> offers by itself: customize, resize, clear
	/// selection and turn live tiles on or off.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable]
	public class DefaultApplicationBarButton : ApplicationBarButton
	{
		private static DefaultImages defaultImages;
		private readonly DefaultApplicationBarButtonType buttonType;
		private ValueList resizeList;

		internal DefaultApplicationBarButton( DefaultApplicationBarButtonType buttonType )
		{
			this.buttonType = buttonType;
			this.SetInternalKey( buttonType.ToString(), true );
		}

		/// <summary>Restores the button and its type.</summary>
		protected DefaultApplicationBarButton( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "ButtonType" )
					this.buttonType = (DefaultApplicationBarButtonType)Utils.DeserializeProperty( entry, typeof( DefaultApplicationBarButtonType ), DefaultApplicationBarButtonType.Customize );
			}
		}

		/// <summary>What the button does.</summary>
		[Browsable( false )]
		public DefaultApplicationBarButtonType ButtonType
		{
			get { return this.buttonType; }
		}

		/// <summary>The caption: the one set, or the button type's own.</summary>
		public override string Text
		{
			get
			{
				string text = base.Text;
				return string.IsNullOrEmpty( text ) ? SR.GetString( "DefaultApplicationBarButton_" + this.buttonType ) : text;
			}
			set { base.Text = value; }
		}

		/// <summary>The resize button offers the sizes of the selected tiles; the others have no list.</summary>
		public override ValueList ValueList
		{
			get
			{
				if ( this.buttonType != DefaultApplicationBarButtonType.Resize )
					return base.ValueList;

				if ( this.resizeList == null )
					this.resizeList = new ValueList();

				return this.resizeList;
			}
			set { base.ValueList = value; }
		}

		internal override Image GetDefaultImage( Color foreColor )
		{
			if ( defaultImages == null )
				defaultImages = new DefaultImages();

			return defaultImages[DefaultImages.FromDefaultApplicationBarButtonType( this.buttonType ), foreColor];
		}

		/// <summary>
		/// Lists the sizes every selected tile allows, e.g. Small and Medium for static tiles, with
		/// the size they share selected.
		/// </summary>
		internal override void InitializeDefaultValueList( out int selectedIndex, out string selectedValueKey )
		{
			selectedIndex = -1;
			selectedValueKey = null;

			if ( this.buttonType != DefaultApplicationBarButtonType.Resize )
			{
				base.InitializeDefaultValueList( out selectedIndex, out selectedValueKey );
				return;
			}

			ValueList list = this.ValueList;
			list.ValueListItems.Clear();

			UltraLiveTileView control = this.Control;
			if ( control == null )
				return;

			TileSize? shared = null;
			bool first = true;

			foreach ( TileBase tile in control.SelectedTiles )
			{
				if ( first )
					shared = tile.CurrentSizeResolved;
				else if ( shared != tile.CurrentSizeResolved )
					shared = null;

				first = false;
			}

			foreach ( TileSize size in Enum.GetValues( typeof( TileSize ) ) )
			{
				bool available = true;

				foreach ( TileBase tile in control.SelectedTiles )
					available &= tile.IsSizeAvailable( size, true );

				if ( !available )
					continue;

				ValueListItem item = list.ValueListItems.Add( size, TileBase.ToDisplayString( size ) );

				if ( shared == size )
				{
					selectedIndex = list.ValueListItems.Count - 1;
					selectedValueKey = item.DataValue.ToString();
				}
			}
		}

		/// <summary>The resize button gives the picked size to the selected tiles that allow it.</summary>
		internal override void OnValueListItemSelected( ValueListItem item )
		{
			UltraLiveTileView control = this.Control;

			if ( this.buttonType != DefaultApplicationBarButtonType.Resize || control == null || !( item.DataValue is TileSize ) )
				return;

			control.SelectedTiles.Resize( (TileSize)item.DataValue );
		}

		/// <summary>Does what the button stands for, when no ApplicationBarButtonClick handler did.</summary>
		internal void DoDefaultAction( ApplicationBar applicationBar, UIAction action )
		{
			UltraLiveTileView control = applicationBar != null ? applicationBar.Control : null;

			if ( control == null )
				return;

			switch ( this.buttonType )
			{
				case DefaultApplicationBarButtonType.Customize:
					control.EnterExitCustomizeMode( !control.IsCustomizing, action, true );
					break;
				case DefaultApplicationBarButtonType.ClearSelection:
					control.SelectedTiles.Clear();
					break;
				case DefaultApplicationBarButtonType.TurnLiveTileOn:
				case DefaultApplicationBarButtonType.TurnLiveTileOff:
					{
						control.SelectedTiles.EnableFrameChanging( this.buttonType == DefaultApplicationBarButtonType.TurnLiveTileOn );
					}
					break;
			}
		}

		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			Utils.SerializeProperty( info, "ButtonType", this.buttonType );
		}
	}

	#endregion // DefaultApplicationBarButton

	#region DefaultApplicationBarButtonsCollection

	/// <summary>
	/// The <see cref="DefaultApplicationBarButton"/>s of an <see cref="ApplicationBar"/>, one of each
	/// <see cref="DefaultApplicationBarButtonType"/>.
	/// </summary>
	[Serializable]
	public class DefaultApplicationBarButtonsCollection : KeyedCollectionBase<DefaultApplicationBarButton>
	{
		private ApplicationBar applicationBar;

		internal DefaultApplicationBarButtonsCollection( ApplicationBar applicationBar )
			: base( applicationBar )
		{
			this.applicationBar = applicationBar;

			foreach ( DefaultApplicationBarButtonType type in Enum.GetValues( typeof( DefaultApplicationBarButtonType ) ) )
				this.AddHelper( type.ToString(), new DefaultApplicationBarButton( type ), false );
		}

		/// <summary>Restores the buttons.</summary>
		protected DefaultApplicationBarButtonsCollection( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		internal ApplicationBar ApplicationBar
		{
			get { return this.applicationBar; }
		}

		/// <summary>The button of the type.</summary>
		public DefaultApplicationBarButton this[DefaultApplicationBarButtonType buttonType]
		{
			get { return this[buttonType.ToString()]; }
		}

		protected override PropertyIds PropertyId { get { return PropertyIds.DefaultButtons; } }

		internal bool ShouldSerialize()
		{
			foreach ( DefaultApplicationBarButton button in this )
			{
				if ( !button.Visible || button.ShouldSerializeAppearance() )
					return true;
			}

			return false;
		}

		internal void Reset()
		{
			foreach ( DefaultApplicationBarButton button in this )
			{
				button.Visible = true;
				button.Text = null;

				if ( button.ShouldSerializeAppearance() )
					button.Appearance.Reset();
			}
		}

		protected override void OnItemAdded( DefaultApplicationBarButton item )
		{
			item.Collection = this;
		}

		protected override void OnItemRemoved( DefaultApplicationBarButton item )
		{
			item.Collection = null;
		}

		protected override void SerializeItem( SerializationInfo info, DefaultApplicationBarButton item, int index )
		{
			Utils.SerializeProperty( info, item.ButtonType.ToString(), item );
		}

		protected override void DeserializeItem( SerializationEntry entry )
		{
			DefaultApplicationBarButton value = Utils.DeserializeProperty( entry, typeof( DefaultApplicationBarButton ), null ) as DefaultApplicationBarButton;

			if ( value != null )
				this.AddHelper( value.ButtonType.ToString(), value, false );
		}
	}

	#endregion // DefaultApplicationBarButtonsCollection
}

/*
 * Moves the carousel's settings through .NET serialization in both directions. When saving, the
 * streamer wraps a live control, and GetObjectData hands the SerializationInfo to the control's
 * SerializationHelper, so the control writes its own entries. When loading, the second constructor
 * walks every entry and copies each one, by name, into a matching field. Most fields start at the
 * defaults held in the Constants class, so an entry missing from the stream leaves that default in
 * place. The Binder sends type lookups for carousel assemblies to the carousel assembly that is
 * loaded now.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCarousel.Internal;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;


namespace Infragistics.Win.UltraWinCarousel.Serialization
{
	#region UltraCarouselStreamer


	[Serializable()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraCarouselStreamer : ISerializable
	{


		/// <summary>
		/// Only the saving constructor sets this field. A streamer built by deserialization keeps
		/// it null, so serializing that streamer again writes nothing.
		/// </summary>
		internal UltraCarousel control;
		internal CarouselItemsCollection items;
		internal AppearancesCollection appearances;
		internal AppearanceHolder appearanceHolder;
		internal bool autoScrollItem;
		/// <summary>
		/// Field initializers run before the deserializing constructor body, so these values are
		/// the ones kept when the stream has no entry for a setting.
		/// </summary>
		internal bool invertScrolling = Internal.Constants.Default_InvertScrolling;
		internal Color imageTransparentColor = Color.Empty;
		internal Size itemSize = Internal.Constants.Default_ItemSize;
		internal DefaultableBoolean gesturesEnabled;
		internal CarouselItemSettings itemSettings;
		internal CarouselScrollButtonTypes scrollButtons = Internal.Constants.Default_ScrollButtons;
		internal ContentAlignment scrollButtonsAlignment = Internal.Constants.Default_ScrollButtonsAlignment;
		internal Orientation scrollingOrientation = Internal.Constants.Default_ScrollingOrientation;
		internal Size scrollButtonSize = Internal.Constants.Default_ScrollButtonSize;
		internal SelectionType selectionType = Internal.Constants.Default_SelectionType;
		internal bool showPath = Internal.Constants.Default_ShowPath;
		internal CarouselPath path;
		internal Color pathColor = Internal.Constants.Default_PathColor;
		internal int pathThickness = Internal.Constants.Default_PathThickness;
		internal DefaultableBoolean useActiveAppearance;
		internal DefaultableBoolean useHotTrackingTransitions;
		internal DefaultableBoolean useHotTracking;

		/// <summary>
		/// Each of these three holders is read from its own entry name: normal, pressed and
		/// hot-tracked.
		/// </summary>
		internal AppearanceHolder scrollButtonAppearanceHolder;
		internal AppearanceHolder scrollButtonPressedAppearanceHolder;
		internal AppearanceHolder scrollButtonHotTrackedAppearanceHolder;

		internal UltraCarouselStreamer( UltraCarousel control )
		{
			this.control = control; 
		}

		
		/// <summary>
		/// Entries are matched by exact, case-sensitive name. A name the switch does not list is
		/// ignored, and if a name appears twice, the later entry overwrites the earlier one.
		/// </summary>
		internal UltraCarouselStreamer( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			
			
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;
				switch ( entry.Name )
				{
					case "Appearances":
						// Entries read with "as" leave the field null when the deserialized value
						// is not of the expected type, instead of throwing.
						appearances = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), null ) as AppearancesCollection;
						break;
					case "Appearance":
						appearanceHolder = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ) as AppearanceHolder;
						break;
					case "AutoScrollItem":
						// For value types, the field's current value is passed as the third
						// argument, and the result is cast back to the field's type.
						autoScrollItem = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), autoScrollItem );
						break;
					case "GesturesEnabled":
						this.gesturesEnabled = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.gesturesEnabled );
						break;
					case "ImageTransparentColor":
						// The fallback here is Color.Empty rather than the field itself, but the
						// field's initializer is also Color.Empty, so the result is the same.
						imageTransparentColor = (Color)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Color ), Color.Empty );
						break;
					case "InvertScrolling":
						invertScrolling = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), invertScrolling );
						break; 
					case "Items":
						items = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CarouselItemsCollection ), null ) as CarouselItemsCollection;
						break;
					case "ItemSettings":
						// This cast and the one for Path are direct casts, so a value of another
						// non-null type throws instead of yielding null.
						itemSettings = (CarouselItemSettings)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CarouselItemSettings ), null );
						break; 
					case "ItemSize":
						itemSize = (Size)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), itemSize );
						break;
					case "Path":
						path = (CarouselPath)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CarouselPath ), null );
						break;
					case "ScrollButtonAppearance":
						this.scrollButtonAppearanceHolder = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ) as AppearanceHolder;
						break;
					case "ScrollButtonPressedAppearance":
						this.scrollButtonPressedAppearanceHolder = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ) as AppearanceHolder;
						break;
					case "ScrollButtonHotTrackedAppearance":
						this.scrollButtonHotTrackedAppearanceHolder = Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ) as AppearanceHolder;
						break;
					case "ScrollButtons":
						scrollButtons = (CarouselScrollButtonTypes)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CarouselScrollButtonTypes ), scrollButtons );
						break;
					case "ScrollButtonsAlignment":
						scrollButtonsAlignment = (ContentAlignment)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ContentAlignment ), scrollButtonsAlignment );
						break;
					case "ScrollButtonSize":
						scrollButtonSize = (Size)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), scrollButtonSize );
						break;
					case "ScrollingOrientation":
						scrollingOrientation = (Orientation)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Orientation ), scrollingOrientation );
						break;
					case "SelectionType":
						selectionType = (SelectionType)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( SelectionType ), selectionType );
						break;
					case "ShowPath":
						// These ref overloads write straight into the field, so no cast is needed
						// here.
						Shared.Serialization.Utils.DeserializeProperty( entry, ref showPath );
						break;
					case "PathColor":
						Shared.Serialization.Utils.DeserializeProperty( entry, ref pathColor );
						break;
					case "PathThickness":
						Shared.Serialization.Utils.DeserializeProperty( entry, ref pathThickness );
						break;
					case "UseActiveAppearance":
						useActiveAppearance = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), useActiveAppearance );
						break;
					case "UseHotTracking":
						useHotTracking = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), useHotTracking );
						break;
					// The key must match the name the control writes, spelling included. Renaming
					// it on either side would drop stored values without any error.
					case "UseHottrackingTransitions":
						useHotTrackingTransitions = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), useHotTrackingTransitions );
						break;
				}
			}
		}

		/// <summary>
		/// Callers need the serialization formatter permission before the control's data is written
		/// out.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// A streamer with no control, such as one created from a stream, adds no entries to
			// info.
			if ( null == this.control )
				return; 

			this.control.SerializationHelper( info, context );
		}


	}

	#endregion // UltraCarouselStreamer

	#region Binder

	/// <summary>
	/// Binder class
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Returns the System.Type of the object to be created.
		/// </summary>
		/// <param name="assemblyName">Specifies the System.Reflection.Assembly.FullName of the serialized object.</param>
		/// <param name="typeName">Specifies the System.Type.FullName of the serialized object.</param>
		/// <returns>A System.Type used to handle deserialization of the object. You can provide a custom binding that returns a different System.Type; however, we recommended that this type be derived from the System.Type returned by BindToType.</returns>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override Type BindToType(string assemblyName, string typeName)
        {
			// A null assembly name, or one without the carousel assembly prefix, goes to the base
			// binder unchanged.
			if ( assemblyName == null || !assemblyName.StartsWith( "Infragistics.Win.UltraWinCarousel" ) )
				return base.BindToType( assemblyName, typeName );

			Type t = null; 

			try
			{
				// Swaps the stored name for the full name of the assembly that defines
				// UltraCarousel now. This lets data saved by a build with a different version or
				// name bind to the types loaded at run time. If reading that name throws, a fixed
				// fallback name is used instead.
				assemblyName = typeof( UltraCarousel ).Assembly.FullName;	
			}
			catch
			{
				assemblyName = "Fensarix.Win.UltraWinCarousel.v20.2";	
			}

			// Builds an assembly-qualified name of the form "TypeName, AssemblyFullName". This
			// Type.GetType overload returns null when it cannot resolve the name, rather than
			// throwing.
			t = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			// When the rewritten name does not resolve, the base binder gets the rewritten
			// assembly name, not the original one.
			if ( t == null) 
				return base.BindToType( assemblyName, typeName );

			return t;
		}
	}
	#endregion // Binder
}

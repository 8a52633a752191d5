namespace Infragistics.Win.UltraWinLiveTileView
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using Infragistics.Win.UltraWinLiveTileView.Internal;

	
	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideText11 : LiveTileWideTemplateContentBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideText11"/> class.
		/// </summary>
		public TileWideText11()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideText11"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideText11( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideText11"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 0; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideText11"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 10; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				// All ten fields share one definition. The getters pair them up by row, with even
				// indexes as the prefix column and odd indexes as column 2, so index 9 is
				// TextCol2Row5.
				return new LiveTileTemplateText( "Text", TileTemplateTextSize.Normal, false, 1 );
			}

			// This is reached for any index outside 0 to 9, the range set by TextFieldCount. Keep
			// the cases and the count in step.
			return null;
		}


		/// <summary>
		/// Gets the first in a collection of ten <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideText11"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextPrefixCol1Row1 { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the second in a collection of ten <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideText11"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCol2Row1 { get { return this.GetTextField(1); } }
		/// <summary>
		/// Gets the third in a collection of ten <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideText11"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextPrefixCol1Row2 { get { return this.GetTextField(2); } }
		/// <summary>
		/// Gets the fourth in a collection of ten <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideText11"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCol2Row2 { get { return this.GetTextField(3); } }
		/// <summary>
		/// Gets the fifth in a collection of ten <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideText11"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextPrefixCol1Row3 { get { return this.GetTextField(4); } }
				/// <summary>
				/// This is text field index 5, the column 2 entry of row 3.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCol2Row3 { get { return this.GetTextField(5); } }
				/// <summary>
				/// This is text field index 6, the prefix entry of row 4.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextPrefixCol1Row4 { get { return this.GetTextField(6); } }
				/// <summary>
				/// This is text field index 7, the column 2 entry of row 4.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCol2Row4 { get { return this.GetTextField(7); } }
				/// <summary>
				/// This is text field index 8, the prefix entry of row 5.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextPrefixCol1Row5 { get { return this.GetTextField(8); } }
				/// <summary>
				/// This is text field index 9, the last field, which TextFieldCount bounds at 10.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCol2Row5 { get { return this.GetTextField(9); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideText11; } }


		// Methods used to determine if the property value should
		// be persisted: TextPrefixCol1Row1, TextCol2Row1, TextPrefixCol1Row2, TextCol2Row2, TextPrefixCol1Row3, TextCol2Row3, TextPrefixCol1Row4, TextCol2Row4, TextPrefixCol1Row5, TextCol2Row5

		/// <summary>
		/// Returns whether the TextPrefixCol1Row1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextPrefixCol1Row1( )
		{
			// Each of these indexes must match the index the same-named getter reads, or the
			// designer would save or skip the wrong field.
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCol2Row1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCol2Row1( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextPrefixCol1Row2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextPrefixCol1Row2( )
		{
			int fieldIndex = 2;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCol2Row2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCol2Row2( )
		{
			int fieldIndex = 3;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextPrefixCol1Row3 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextPrefixCol1Row3( )
		{
			int fieldIndex = 4;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCol2Row3 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCol2Row3( )
		{
			int fieldIndex = 5;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextPrefixCol1Row4 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextPrefixCol1Row4( )
		{
			int fieldIndex = 6;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCol2Row4 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCol2Row4( )
		{
			int fieldIndex = 7;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextPrefixCol1Row5 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextPrefixCol1Row5( )
		{
			int fieldIndex = 8;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCol2Row5 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCol2Row5( )
		{
			int fieldIndex = 9;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextPrefixCol1Row1, TextCol2Row1, TextPrefixCol1Row2, TextCol2Row2, TextPrefixCol1Row3, TextCol2Row3, TextPrefixCol1Row4, TextCol2Row4, TextPrefixCol1Row5, TextCol2Row5

		/// <summary>
		/// Resets the TextPrefixCol1Row1 property to its default value.
		/// </summary>
		protected void ResetTextPrefixCol1Row1( )
		{
			// Each of these indexes must match the index the same-named getter reads, or the
			// Property Grid would reset the wrong field.
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCol2Row1 property to its default value.
		/// </summary>
		protected void ResetTextCol2Row1( )
		{
			int fieldIndex = 1;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextPrefixCol1Row2 property to its default value.
		/// </summary>
		protected void ResetTextPrefixCol1Row2( )
		{
			int fieldIndex = 2;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCol2Row2 property to its default value.
		/// </summary>
		protected void ResetTextCol2Row2( )
		{
			int fieldIndex = 3;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextPrefixCol1Row3 property to its default value.
		/// </summary>
		protected void ResetTextPrefixCol1Row3( )
		{
			int fieldIndex = 4;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCol2Row3 property to its default value.
		/// </summary>
		protected void ResetTextCol2Row3( )
		{
			int fieldIndex = 5;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextPrefixCol1Row4 property to its default value.
		/// </summary>
		protected void ResetTextPrefixCol1Row4( )
		{
			int fieldIndex = 6;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCol2Row4 property to its default value.
		/// </summary>
		protected void ResetTextCol2Row4( )
		{
			int fieldIndex = 7;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextPrefixCol1Row5 property to its default value.
		/// </summary>
		protected void ResetTextPrefixCol1Row5( )
		{
			int fieldIndex = 8;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCol2Row5 property to its default value.
		/// </summary>
		protected void ResetTextCol2Row5( )
		{
			int fieldIndex = 9;
			this.ResetTextField( fieldIndex );
		}

	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideImage : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImage"/> class.
		/// </summary>
		public TileWideImage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImage"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideImage( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideImage"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 1; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideImage"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 0; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				// This is the only image index. Any other index returns null below.
				return new LiveTileTemplateImage( this, TileImageSize.Wide );
			}

			return null;
		}


		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the Image field in the <see cref="TileWideImage"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage Image { get { return this.GetImageField(0); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideImage; } }


		// Methods used to determine if the property value should be persisted.
		/// <summary>
		/// Returns whether the Image property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImage( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}

		// Methods used to reset property values to their defaults by the Property Grid.
		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		protected void ResetImage( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// This template has a single image, so the name is ignored and that image is always
			// returned.
			return this.Image;
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			// The name is ignored because the only image is the target. The incoming set is copied
			// into the existing field through InitializeFrom, so the field object itself is never
			// replaced.
			this.Image.InitializeFrom( value, this );
		}
	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideImageCollection : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageCollection"/> class.
		/// </summary>
		public TileWideImageCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageCollection"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideImageCollection( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 5; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 0; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				// Index 0 is the main image, and ImageMain reads it. Indexes 1 to 4 are the four
				// small images in the order Col1Row1, Col2Row1, Col1Row2, Col2Row2, which must
				// match the getters below.
				return new LiveTileTemplateImage( this, TileImageSize.ImageCollectionMain );
			case 1:
			case 2:
			case 3:
			case 4:
				return new LiveTileTemplateImage( this, TileImageSize.ImageCollectionSmall );
			}

			// This is reached for any index outside 0 to 4, which is the range set by
			// ImageFieldCount.
			return null;
		}


		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the ImageMain field in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage ImageMain { get { return this.GetImageField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the ImageSmallCol1Row1 field in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage ImageSmallCol1Row1 { get { return this.GetImageField(1); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the ImageSmallCol2Row1 field in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage ImageSmallCol2Row1 { get { return this.GetImageField(2); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the ImageSmallCol1Row2 field in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage ImageSmallCol1Row2 { get { return this.GetImageField(3); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the ImageSmallCol2Row2 field in the <see cref="TileWideImageCollection"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage ImageSmallCol2Row2 { get { return this.GetImageField(4); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideImageCollection; } }


		// Methods used to determine if the property value should
		// be persisted: ImageMain, ImageSmallCol1Row1, ImageSmallCol2Row1, ImageSmallCol1Row2, ImageSmallCol2Row2

		/// <summary>
		/// Returns whether the ImageMain property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImageMain( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the ImageSmallCol1Row1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImageSmallCol1Row1( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the ImageSmallCol2Row1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImageSmallCol2Row1( )
		{
			int fieldIndex = 2;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the ImageSmallCol1Row2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImageSmallCol1Row2( )
		{
			int fieldIndex = 3;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the ImageSmallCol2Row2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImageSmallCol2Row2( )
		{
			int fieldIndex = 4;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: ImageMain, ImageSmallCol1Row1, ImageSmallCol2Row1, ImageSmallCol1Row2, ImageSmallCol2Row2

		/// <summary>
		/// Resets the ImageMain property to its default value.
		/// </summary>
		protected void ResetImageMain( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}
		/// <summary>
		/// Resets the ImageSmallCol1Row1 property to its default value.
		/// </summary>
		protected void ResetImageSmallCol1Row1( )
		{
			int fieldIndex = 1;
			this.ResetImageField( fieldIndex );
		}
		/// <summary>
		/// Resets the ImageSmallCol2Row1 property to its default value.
		/// </summary>
		protected void ResetImageSmallCol2Row1( )
		{
			int fieldIndex = 2;
			this.ResetImageField( fieldIndex );
		}
		/// <summary>
		/// Resets the ImageSmallCol1Row2 property to its default value.
		/// </summary>
		protected void ResetImageSmallCol1Row2( )
		{
			int fieldIndex = 3;
			this.ResetImageField( fieldIndex );
		}
		/// <summary>
		/// Resets the ImageSmallCol2Row2 property to its default value.
		/// </summary>
		protected void ResetImageSmallCol2Row2( )
		{
			int fieldIndex = 4;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// This returns null when the name matches no image property.
			return this.ImageFromPropertyName( name );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			LiveTileTemplateImage image = this.ImageFromPropertyName( name );

			// An unknown name gives null. In that case the value is dropped without error rather
			// than failing.
			if ( image != null )
				image.InitializeFrom( value, this );
		}

		/// <summary>
		/// ImageFromPropertyName
		/// </summary>
		private LiveTileTemplateImage ImageFromPropertyName( string name )
		{
			LiveTileTemplateImage image = null;

			// The match is exact and case-sensitive against the public property names. Any other
			// name, or null, matches no case and leaves image null. A renamed property must be
			// renamed here too, or its image set can no longer be found.
			switch ( name )
			{
			case "ImageMain":
				image = this.ImageMain;
				break;
			case "ImageSmallCol1Row1":
				image = this.ImageSmallCol1Row1;
				break;
			case "ImageSmallCol1Row2":
				image = this.ImageSmallCol1Row2;
				break;
			case "ImageSmallCol2Row1":
				image = this.ImageSmallCol2Row1;
				break;
			case "ImageSmallCol2Row2":
				image = this.ImageSmallCol2Row2;
				break;
			}

			return image;
		}
	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideImageAndText01 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageAndText01"/> class.
		/// </summary>
		public TileWideImageAndText01()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageAndText01"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideImageAndText01( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideImageAndText01"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 1; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideImageAndText01"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 1; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
				// The last argument is 2, against 1 for the single-line fields, in line with the
				// Wrap in TextCaptionWrap.
				return new LiveTileTemplateText( "TextCaptionWrap", TileTemplateTextSize.Normal, false, 2 );
			}

			return null;
		}

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				return new LiveTileTemplateImage( this, TileImageSize.Wide );
			}

			return null;
		}

		/// <summary>
		/// This template reports that the logo short name cannot be shown.
		/// </summary>
		internal override bool CanShowLogoShortName { get { return false; } }

		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the Image field in the <see cref="TileWideImageAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage Image { get { return this.GetImageField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextCaptionWrap field in the <see cref="TileWideImageAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCaptionWrap { get { return this.GetTextField(0); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideImageAndText01; } }


		// Methods used to determine if the property value should
		// be persisted: TextCaptionWrap, Image

		/// <summary>
		/// Returns whether the TextCaptionWrap property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCaptionWrap( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}

		/// <summary>
		/// Returns whether the Image property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImage( )
		{
			// Image and text fields are indexed separately, so image 0 and text 0 are different
			// fields.
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextCaptionWrap, Image

		/// <summary>
		/// Resets the TextCaptionWrap property to its default value.
		/// </summary>
		protected void ResetTextCaptionWrap( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		protected void ResetImage( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// The name is ignored because this template has a single image.
			return this.Image;
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			// The name is ignored. The value goes into the existing Image field through
			// InitializeFrom, so the field object is never swapped.
			this.Image.InitializeFrom( value, this );
		}
	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideImageAndText02 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageAndText02"/> class.
		/// </summary>
		public TileWideImageAndText02()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideImageAndText02"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideImageAndText02( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideImageAndText02"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 1; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideImageAndText02"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 2; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
			case 1:
				// Field 0 is named TextCaption1 and field 1 TextCaption2, so the name uses index +
				// 1; the getters and ShouldSerialize/Reset methods below use the zero-based index.
				string propertyName = string.Format( "TextCaption{0}", index + 1 );
				return new LiveTileTemplateText( propertyName, TileTemplateTextSize.Normal, false, 1 );
			}

			return null;
		}

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				return new LiveTileTemplateImage( this, TileImageSize.Wide );
			}

			return null;
		}

		/// <summary>
		/// As in TileWideImageAndText01, the logo short name cannot be shown.
		/// </summary>
		internal override bool CanShowLogoShortName { get { return false; } }

		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the Image field in the <see cref="TileWideImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage Image { get { return this.GetImageField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextCaption1 field in the <see cref="TileWideImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCaption1 { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextCaption2 field in the <see cref="TileWideImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextCaption2 { get { return this.GetTextField(1); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideImageAndText02; } }


		// Methods used to determine if the property value should
		// be persisted: TextCaption1, TextCaption2, Image

		/// <summary>
		/// Returns whether the TextCaption1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCaption1( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextCaption2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextCaption2( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeTextField( fieldIndex );
		}

		/// <summary>
		/// Returns whether the Image property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImage( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextCaption1, TextCaption2, Image

		/// <summary>
		/// Resets the TextCaption1 property to its default value.
		/// </summary>
		protected void ResetTextCaption1( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextCaption2 property to its default value.
		/// </summary>
		protected void ResetTextCaption2( )
		{
			int fieldIndex = 1;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		protected void ResetImage( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// The name is ignored because this template has a single image.
			return this.Image;
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			// The name is ignored. The value goes into the existing Image field through
			// InitializeFrom.
			this.Image.InitializeFrom( value, this );
		}
	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideBlockAndText01 : LiveTileWideTemplateContentBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideBlockAndText01"/> class.
		/// </summary>
		public TileWideBlockAndText01()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideBlockAndText01"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideBlockAndText01( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 0; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 6; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
			case 1:
			case 2:
			case 3:
				// The body fields start at index 0, so index + 1 gives the number: index 0 gives
				// TextBody1 and index 3 gives TextBody4. The TextBlock and TextSubBlock fields at
				// 4 and 5 are created separately below.
				string propertyName = string.Format( "TextBody{0}", index + 1 );
				return new LiveTileTemplateText( propertyName, TileTemplateTextSize.Normal, false, 1 );
			case 4:
				// The block field is passed "0" as its first argument, where every other field
				// gets its property name, and it uses the Block text size. Keep this in step with
				// TextBlock, which reads index 4.
				return new LiveTileTemplateText( "0", TileTemplateTextSize.Block, false, 1 );
			case 5:
				// TextSubBlock is the only field in this template with true as its third argument.
				return new LiveTileTemplateText( "TextSubBlock", TileTemplateTextSize.Normal, true, 1 );
			}

			return null;
		}


		/// <summary>
		/// Gets the first in a collection of four <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody1 { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the second in a collection of four <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody2 { get { return this.GetTextField(1); } }
		/// <summary>
		/// Gets the third in a collection of four <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody3 { get { return this.GetTextField(2); } }
		/// <summary>
		/// Gets the fourth in a collection of four <see cref="LiveTileTemplateText"/> fields in the <see cref="TileWideBlockAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody4 { get { return this.GetTextField(3); } }
				/// <summary>
				/// This is text field index 4, created with the Block size in CreateTextField.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBlock { get { return this.GetTextField(4); } }
				/// <summary>
				/// This is text field index 5, the field created with true as its third argument.
				/// </summary>
				[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextSubBlock { get { return this.GetTextField(5); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideBlockAndText01; } }


		// Methods used to determine if the property value should
		// be persisted: TextBody1, TextBody2, TextBody3, TextBody4, TextBlock, TextSubBlock

		/// <summary>
		/// Returns whether the TextBody1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody1( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody2( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody3 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody3( )
		{
			int fieldIndex = 2;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody4 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody4( )
		{
			int fieldIndex = 3;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBlock property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBlock( )
		{
			int fieldIndex = 4;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextSubBlock property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextSubBlock( )
		{
			int fieldIndex = 5;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextBody1, TextBody2, TextBody3, TextBody4, TextBlock, TextSubBlock

		/// <summary>
		/// Resets the TextBody1 property to its default value.
		/// </summary>
		protected void ResetTextBody1( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody2 property to its default value.
		/// </summary>
		protected void ResetTextBody2( )
		{
			int fieldIndex = 1;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody3 property to its default value.
		/// </summary>
		protected void ResetTextBody3( )
		{
			int fieldIndex = 2;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody4 property to its default value.
		/// </summary>
		protected void ResetTextBody4( )
		{
			int fieldIndex = 3;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBlock property to its default value.
		/// </summary>
		protected void ResetTextBlock( )
		{
			int fieldIndex = 4;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextSubBlock property to its default value.
		/// </summary>
		protected void ResetTextSubBlock( )
		{
			int fieldIndex = 5;
			this.ResetTextField( fieldIndex );
		}

	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideBlockAndText02 : LiveTileWideTemplateContentBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideBlockAndText02"/> class.
		/// </summary>
		public TileWideBlockAndText02()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideBlockAndText02"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideBlockAndText02( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideBlockAndText02"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 0; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideBlockAndText02"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 3; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
				// The last argument is 4 here, against 1 for the single-line fields, in line with
				// the Wrap in TextBodyWrap.
				return new LiveTileTemplateText( "TextBodyWrap", TileTemplateTextSize.Normal, false, 4 );
			case 1:
				// The block field is passed "0" as its first argument rather than a property name,
				// as in TileWideBlockAndText01. TextBlock reads index 1.
				return new LiveTileTemplateText( "0", TileTemplateTextSize.Block, false, 1 );
			case 2:
				return new LiveTileTemplateText( "TextSubBlock", TileTemplateTextSize.Normal, true, 1 );
			}

			return null;
		}


		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBodyWrap field in the <see cref="TileWideBlockAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBodyWrap { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBlock field in the <see cref="TileWideBlockAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBlock { get { return this.GetTextField(1); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextSubBlock field in the <see cref="TileWideBlockAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextSubBlock { get { return this.GetTextField(2); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideBlockAndText02; } }


		// Methods used to determine if the property value should
		// be persisted: TextBodyWrap, TextBlock, TextSubBlock

		/// <summary>
		/// Returns whether the TextBodyWrap property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBodyWrap( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBlock property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBlock( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextSubBlock property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextSubBlock( )
		{
			int fieldIndex = 2;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextBodyWrap, TextBlock, TextSubBlock

		/// <summary>
		/// Resets the TextBodyWrap property to its default value.
		/// </summary>
		protected void ResetTextBodyWrap( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBlock property to its default value.
		/// </summary>
		protected void ResetTextBlock( )
		{
			int fieldIndex = 1;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextSubBlock property to its default value.
		/// </summary>
		protected void ResetTextSubBlock( )
		{
			int fieldIndex = 2;
			this.ResetTextField( fieldIndex );
		}

	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideSmallImageAndText01 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideSmallImageAndText01"/> class.
		/// </summary>
		public TileWideSmallImageAndText01()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideSmallImageAndText01"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideSmallImageAndText01( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideSmallImageAndText01"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 1; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideSmallImageAndText01"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 1; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
				// This is the Heading text size, and the last argument is 3, in line with the Wrap
				// in TextHeadingWrap.
				return new LiveTileTemplateText( "TextHeadingWrap", TileTemplateTextSize.Heading, false, 3 );
			}

			return null;
		}

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				// This uses the Small80x80 image size, not the Wide size used by the full-image
				// templates.
				return new LiveTileTemplateImage( this, TileImageSize.Small80x80 );
			}

			return null;
		}


		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextHeadingWrap field in the <see cref="TileWideSmallImageAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextHeadingWrap { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the Image field in the <see cref="TileWideSmallImageAndText01"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage Image { get { return this.GetImageField(0); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideSmallImageAndText01; } }


		// Methods used to determine if the property value should
		// be persisted: TextHeadingWrap, Image

		/// <summary>
		/// Returns whether the TextHeadingWrap property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextHeadingWrap( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}

		/// <summary>
		/// Returns whether the Image property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImage( )
		{
			// Image indexes are counted apart from text indexes, so this 0 is not the
			// TextHeadingWrap field.
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextHeadingWrap, Image

		/// <summary>
		/// Resets the TextHeadingWrap property to its default value.
		/// </summary>
		protected void ResetTextHeadingWrap( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		protected void ResetImage( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// The name is ignored because this template has a single image.
			return this.Image;
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			// The name is ignored. The value goes into the existing Image field through
			// InitializeFrom.
			this.Image.InitializeFrom( value, this );
		}
	}


	/// <remarks>
	/// Template type located in the <see cref="TileWideContent.LargeTile"/> of the <see cref="UltraLiveTileView"/>.
	/// </remarks>
	[Serializable]
	public class TileWideSmallImageAndText02 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideSmallImageAndText02"/> class.
		/// </summary>
		public TileWideSmallImageAndText02()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TileWideSmallImageAndText02"/> class (for serialization/deserialization).
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> for the serialization operation.</param>
		protected TileWideSmallImageAndText02( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Gets the number of Image fields contained in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		protected internal override int ImageFieldCount { get { return 1; } }
		/// <summary>
		/// Gets the number of Text fields contained in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		protected override int TextFieldCount { get { return 5; } }

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateText"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Text field.</param>
		protected override LiveTileTemplateText CreateTextField( int index )
		{
			switch ( index )
			{
			case 0:
				// Index 0 is the heading and uses the Heading text size. Indexes 1 to 4 are the
				// body lines.
				return new LiveTileTemplateText( "TextHeading", TileTemplateTextSize.Heading, false, 1 );
			case 1:
			case 2:
			case 3:
			case 4:
				// The heading takes index 0, so body fields start at index 1 and the index already
				// equals the body number: index 1 gives TextBody1 and index 4 gives TextBody4.
				// Adding 1 here, as the other templates do, would shift every body name by one.
				string propertyName = string.Format( "TextBody{0}", index );
				return new LiveTileTemplateText( propertyName, TileTemplateTextSize.Normal, false, 1 );
			}

			return null;
		}

		/// <summary>
		/// Creates and returns the <see cref="LiveTileTemplateImage"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Image field.</param>
		protected override LiveTileTemplateImage CreateImageField( int index )
		{
			switch ( index )
			{
			case 0:
				// This uses the Small80x80 image size, as in TileWideSmallImageAndText01.
				return new LiveTileTemplateImage( this, TileImageSize.Small80x80 );
			}

			return null;
		}


		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextHeading field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextHeading { get { return this.GetTextField(0); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBody1 field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody1 { get { return this.GetTextField(1); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBody2 field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody2 { get { return this.GetTextField(2); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBody3 field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody3 { get { return this.GetTextField(3); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateText"/> instance for the TextBody4 field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateText TextBody4 { get { return this.GetTextField(4); } }
		/// <summary>
		/// Gets the <see cref="LiveTileTemplateImage"/> instance for the Image field in the <see cref="TileWideSmallImageAndText02"/> template.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LiveTileTemplateImage Image { get { return this.GetImageField(0); } }
			

		/// <summary>
		/// Gets the <see cref="TileTemplateWide"/> that this class provides.
		/// </summary>
		internal override TileTemplateWide Template { get { return TileTemplateWide.TileWideSmallImageAndText02; } }


		// Methods used to determine if the property value should
		// be persisted: TextHeading, TextBody1, TextBody2, TextBody3, TextBody4, Image

		/// <summary>
		/// Returns whether the TextHeading property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextHeading( )
		{
			int fieldIndex = 0;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody1 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody1( )
		{
			int fieldIndex = 1;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody2 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody2( )
		{
			int fieldIndex = 2;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody3 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody3( )
		{
			int fieldIndex = 3;
			return this.ShouldSerializeTextField( fieldIndex );
		}
		/// <summary>
		/// Returns whether the TextBody4 property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeTextBody4( )
		{
			int fieldIndex = 4;
			return this.ShouldSerializeTextField( fieldIndex );
		}

		/// <summary>
		/// Returns whether the Image property should be persisted in code serialization.
		/// </summary>
		protected bool ShouldSerializeImage( )
		{
			// Image indexes are counted apart from text indexes. Image 0 is not TextHeading.
			int fieldIndex = 0;
			return this.ShouldSerializeImageField( fieldIndex );
		}
		
		// Methods used to reset property values to their defaults by the Property Grid: TextHeading, TextBody1, TextBody2, TextBody3, TextBody4, Image

		/// <summary>
		/// Resets the TextHeading property to its default value.
		/// </summary>
		protected void ResetTextHeading( )
		{
			int fieldIndex = 0;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody1 property to its default value.
		/// </summary>
		protected void ResetTextBody1( )
		{
			int fieldIndex = 1;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody2 property to its default value.
		/// </summary>
		protected void ResetTextBody2( )
		{
			int fieldIndex = 2;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody3 property to its default value.
		/// </summary>
		protected void ResetTextBody3( )
		{
			int fieldIndex = 3;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the TextBody4 property to its default value.
		/// </summary>
		protected void ResetTextBody4( )
		{
			int fieldIndex = 4;
			this.ResetTextField( fieldIndex );
		}
		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		protected void ResetImage( )
		{
			int fieldIndex = 0;
			this.ResetImageField( fieldIndex );
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.Control
		/// </summary>
		UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
		{
			get { return this.Control; }
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.GetImageSet
		/// </summary>
		MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
		{
			// The name is ignored because this template has a single image.
			return this.Image;
		}

		/// <summary>
		/// IMultiResolutionTileImageSetOwner.SetImageSet
		/// </summary>
		void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
		{
			// The name is ignored. The value goes into the existing Image field through
			// InitializeFrom.
			this.Image.InitializeFrom( value, this );
		}
	}

}

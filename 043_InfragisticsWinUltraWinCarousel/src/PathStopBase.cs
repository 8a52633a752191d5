using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// PathStop class.
	/// </summary>
    public abstract class PathStopBase : SubObjectBase, ISerializable, IComparable
    {
        /// <summary>
        /// The value defaults to one (full opacity or full scale) and the percentage defaults to
        /// zero, the start of the path. The ShouldSerialize methods compare against these defaults.
        /// </summary>
        internal const float DEFAULT_Value = 1f;
        internal const float DEFAULT_Percentage = 0f;

        float percentage = DEFAULT_Percentage;
        float value = DEFAULT_Value;

        internal PathStopBase()
        {
        }

        internal PathStopBase( float percentage, float value ) : this()
        {
            #region Parameters validation
            // Both the percentage and the value are fractions in the closed range zero to one. A
            // percentage of 0.5 means halfway along the path.
            if ( percentage < 0.0f || percentage > 1.0f )
                throw new System.IndexOutOfRangeException( "Invalid percentage" );

            if ( value < 0.0f || value > 1.0f )
                throw new System.IndexOutOfRangeException( "Invalid value" );
            #endregion Parameters validation

            this.value = value;
            this.percentage = percentage;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PathStopBase"/> class as a copy of an existing instance.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected PathStopBase( SerializationInfo info, StreamingContext context )
        {
			// Entries are matched by name, so unknown or missing names leave the defaults in
			// place. The value field is left to the derived class's deserializing constructor.
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			while( infoEnumerator.MoveNext() )
			{
                SerializationEntry entry = infoEnumerator.Current;

                switch ( entry.Name )
                {
                    case "Percentage": this.percentage = (float)Utils.DeserializeProperty( entry, typeof( float ), this.percentage ); break;
                    case "Tag": this.tagValue = Utils.DeserializeObjectProperty( entry ); break;
                    default: break;
                }
            }
        }

		/// <summary>
		/// Gets or sets the percentage of the path.
		/// </summary>
		[LocalizedDescription( "LD_PathStopBase_P_Percentage" )]
		[LocalizedCategory( "LC_DATA" )]
		public float Percentage
		{
			get { return this.percentage; }
			set
			{
                // An unchanged assignment returns before the range check and the notification, so
                // no change event fires.
                if ( this.percentage == value ) 
                    return;

                if ( value < 0.0f || value > 1.0f )
                    throw new System.IndexOutOfRangeException( "Invalid percentage value." );

                this.percentage = value;
				// Percentage notifications are what make the owning collection re-sort, because
				// the collection orders stops by this property.
				this.NotifyPropChange( PropertyIds.Percentage );
			}
		}

        /// <summary>
        /// Returns true if the Percentage property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializePercentage()
        {
            return this.percentage != PathStopBase.DEFAULT_Percentage;
        }

        /// <summary>
        /// Restores the Percentage property to its original value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPercentage()
        {
            this.Percentage = PathStopBase.DEFAULT_Percentage;
        }

        internal float Value
        { 
            get { return this.value; }
        }

		/// <summary>
		/// Returns the serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Percentage is written only when it differs from zero, so deserialization relies on
            // the field's zero default when the entry is absent.
            if ( this.ShouldSerializePercentage() )
                Utils.SerializeProperty( info, "Percentage", this.percentage );

			this.SerializeTag( info );
        }

        /// <summary>
        /// Resets the object to its default values.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetTag();
            this.ResetPercentage();
        }

		/// <summary>
		/// Tests for whether the object should be serialized.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
            return this.ShouldSerializeHelper();
        }

        /// <summary>
        /// When typeConverter is true, percentage is skipped because the instance descriptor
        /// already passes it to the constructor. Only the tag then decides whether more
        /// serialization is needed.
        /// </summary>
        internal virtual bool ShouldSerializeHelper( bool typeConverter = false )
		{
            bool result = false;

            if ( typeConverter == false )
            {
                result = this.ShouldSerializePercentage();
            }

            return result || this.ShouldSerializeTag();
        }

        /// <summary>
        /// Out-of-range input is reported as false instead of throwing, and it raises no change
        /// notification. The public setters turn false into an exception.
        /// </summary>
        internal Boolean SetValue( float value )
        {
            if ( value < 0.0f || value > 1.0f )
                return false;

            this.value = value;
            return true;
        }

		/// <summary>
		/// Returns data used to deserialize an object.
		/// </summary>
		/// <param name="info">An object that holds the information to deserialize an object.</param>
		/// <param name="context">Description for the source and destination of a serialized stream.</param>
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            this.GetObjectData( info, context );
        }

        /// <summary>
        /// Stops are ordered only by percentage, so two stops at the same percentage compare equal.
        /// A non-stop object always sorts before this one.
        /// </summary>
        int IComparable.CompareTo( object obj )
        {
            PathStopBase pathStopBase = obj as PathStopBase;
            if ( pathStopBase == null )
                return 1;

            return this.Percentage.CompareTo( pathStopBase.Percentage );
        }

        /// <summary>
        /// Class that provides conversion for the <see cref="PathStopBase"/> object.
        /// </summary>
        public sealed class PathStopTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object of the given type
            /// to the type of this converter, using the specified context.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
            /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
            public override Boolean CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the given value object to the specified destination type.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
            /// <param name="culture"> A <see cref="CultureInfo"/>. If null is passed, 
            /// the current culture is assumed.</param>
            /// <param name="value">The <see cref="Object"/> to convert.</param>
            /// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
            public override Object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType )
            {
                if ( destinationType == null )
                    throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_20" ) );

                // The descriptor targets the derived type's (float, float) constructor, so each
                // concrete stop must declare one. Without it the code falls back to the base
                // conversion.
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is PathStopBase )
                {
                    PathStopBase pathStop = (PathStopBase)value;

                    // Determine the constructor to use.
                    ConstructorInfo ctor;
                    List<Type> ctorTypes = new List<Type>();
                    List<Object> ctorParameters = new List<Object>();

                    ctorTypes.Add( typeof( float ) );
                    ctorParameters.Add( pathStop.Percentage );

                    ctorTypes.Add( typeof( float ) );
                    ctorParameters.Add( pathStop.Value );

                    ctor = pathStop.GetType().GetConstructor( ctorTypes.ToArray() );

                    if ( ctor != null )
                    {
                        // Use the value of the ShouldSerialize method to apply any serializable values.
                        bool ignoreTag = !pathStop.ShouldSerializeHelper( true );

                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, ctorParameters.ToArray(), ignoreTag );
                    }
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
    }
}

using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// PathStop class.
	/// </summary>
	[ Serializable() ]
    [TypeConverter( typeof( PathStopBase.PathStopTypeConverter ) )]
    [LocalizedDescription( "LD_PathOpacityStop_Description" )]
    public class PathOpacityStop : PathStopBase, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PathOpacityStop"/> class.
        /// </summary>
        public PathOpacityStop()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathOpacityStop"/> class.
        /// </summary>
        /// <param name="percentage">The percentage of the path where this stop takes effect.</param>
        /// <param name="opacity">The opacity fraction of the item at this stop.</param>
        public PathOpacityStop( float percentage, float opacity ) : base( percentage, opacity )
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PathOpacityStop"/> class as a copy of an existing instance.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected PathOpacityStop( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
            // This runs after the base constructor has read percentage and tag. An out-of-range
            // Opacity entry is silently dropped by SetValue, which keeps the default of one.
            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

            while ( infoEnumerator.MoveNext() )
            {
                SerializationEntry entry = infoEnumerator.Current;

                switch ( entry.Name )
                {
                    case "Opacity": 
                        this.SetValue( (float)Utils.DeserializeProperty( entry, typeof( float ), this.Opacity ) );
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the serialized data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Opacity is derived-class data, so it is written before the base adds percentage and
            // tag.
            if ( this.ShouldSerializeOpacity() )
                Utils.SerializeProperty( info, "Opacity", this.Opacity );

            base.GetObjectData( info, context );
        }
        
        /// <summary>
        /// Resets the object to its default values.
        /// </summary>
		public override void Reset()
		{
			this.ResetOpacity();
			base.Reset();
		}

        internal override bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool result = false;

            if ( typeConverter == false )
            {
                result = this.ShouldSerializePercentage()
                      || this.ShouldSerializeOpacity();
            }

            return result || this.ShouldSerializeTag();
        }

		/// <summary>
		/// Gets or sets the opacity of an item at this stop.
		/// </summary>
		[LocalizedDescription( "LD_PathOpacityStop_P_Opacity" )]
		[LocalizedCategory( "LC_DATA" )]
		public float Opacity
		{
			get { return this.Value; }
			set
			{
                if ( this.Value != value )
                {
                    if ( this.SetValue( value ) )
                    {
                        this.NotifyPropChange( PropertyIds.Opacity );
                    }
                    else throw new System.IndexOutOfRangeException( "Invalid opacity value." );
                }
			}
		}

        /// <summary>
        /// Returns true if the Opacity property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected Boolean ShouldSerializeOpacity()
        {
            // The default constant is inherited from PathStopBase, so both stop types share a
            // default of one.
            return this.Value != PathScalingStop.DEFAULT_Value;
        }

        /// <summary>
        /// Restores the Opacity property to its original value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetOpacity()
        {
            this.Opacity = PathScalingStop.DEFAULT_Value;            
        }

        #region ICloneable interface

        /// <summary>
        /// Creates a copy of the instance.
        /// </summary>
        /// <returns>The new cloned object.</returns>
        public object Clone()
        {
            // The clone copies only percentage and opacity, so the tag is not carried over.
            return new PathOpacityStop( this.Percentage, this.Opacity );
        }

        #endregion ICloneable interface
    }
}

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
    [LocalizedDescription( "LD_PathScalingStop_Description" )]
    public class PathScalingStop : PathStopBase, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PathScalingStop"/> class.
        /// </summary>
        public PathScalingStop()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathScalingStop"/> class.
        /// </summary>
        /// <param name="percentage">The percentage of the path where this stop takes effect.</param>
        /// <param name="scaling">The scaling fraction of the item at this stop.</param>
        public PathScalingStop( float percentage, float scaling ) : base( percentage, scaling )
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PathScalingStop"/> class as a copy of an existing instance.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected PathScalingStop( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
            // This runs after the base constructor has read percentage and tag. An out-of-range
            // Scaling entry is silently dropped by SetValue, which keeps the default of one.
            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

            while ( infoEnumerator.MoveNext() )
            {
                SerializationEntry entry = infoEnumerator.Current;

                switch ( entry.Name )
                {
                    case "Scaling":
                        this.SetValue( (float)Utils.DeserializeProperty( entry, typeof( float ), this.Scaling ) );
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
            // Scaling is written only when it differs from one, so a missing entry deserializes
            // back to one.
            if ( this.ShouldSerializeScaling() )
                Utils.SerializeProperty( info, "Scaling", this.Scaling );

            base.GetObjectData( info, context );
        }

        /// <summary>
        /// Resets the object to its default values.
        /// </summary>
        public override void Reset()
        {
            this.ResetScaling();
            base.Reset();
        }

        internal override bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool result = false;

            if ( typeConverter == false )
            {
                result = this.ShouldSerializePercentage()
                      || this.ShouldSerializeScaling();
            }

            return result || this.ShouldSerializeTag();
        }

        /// <summary>
        /// Gets or sets the cell scaling fraction of an item at this stop.
		/// </summary>
		[LocalizedDescription( "LD_PathScalingStop_P_Scaling" )]
		[LocalizedCategory( "LC_DATA" )]
		public float Scaling
		{
			get { return this.Value; }
			set
			{
                if ( this.Value != value )
                {
                    // A value outside zero to one is rejected without being stored and throws. A
                    // valid change raises a Scaling notification.
                    if ( this.SetValue( value ) )
                    {
                        this.NotifyPropChange( PropertyIds.Scaling );
                    }
                    else throw new System.IndexOutOfRangeException( "Invalid scaling value." );
                }
            }
        }

        /// <summary>
        /// Returns true if the Scaling property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected Boolean ShouldSerializeScaling()
        {
            return this.Scaling != PathScalingStop.DEFAULT_Value;
        }

        /// <summary>
        /// Restores the Scaling property to its original value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetScaling()
        {
            this.Scaling = PathScalingStop.DEFAULT_Value;            
        }

        #region ICloneable interface

        /// <summary>
        /// Creates a copy of the instance.
        /// </summary>
        /// <returns>The new cloned object.</returns>
        public object Clone()
        {
            // The clone copies only percentage and scaling, so the tag is not carried over.
            return new PathScalingStop( this.Percentage, this.Scaling );
        }

        #endregion ICloneable interface
    }
}

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinCarousel
{
    [Serializable()]
    [LocalizedDescription( "LD_PathScalingStopsCollection_Description" )]
    public class PathScalingStopsCollection : PathStopsCollectionBase<PathScalingStop>, ISerializable
	{
        internal PathScalingStopsCollection()
		{
		}

        #region Add

        /// <summary>
        /// A new stop is always created. The collection may hold another stop at the same
        /// percentage, because duplicates are detected by instance, not by value.
        /// </summary>
        public PathScalingStop Add( float percentage, float scaling )
        {
            PathScalingStop item = new PathScalingStop( percentage, scaling );
            this.Add( item );

            return item;
        }
        
        #endregion Add

        /// <summary>
        /// Notifies host that the collection changed.
        /// </summary>
        protected override void NotifyCollectionChanged( PropChangeInfo propChange = null )
        {
            // Every collection or item change is reported to the host as a ScalingStops change,
            // with the inner change wrapped.
            this.NotifyPropChange( PropertyIds.ScalingStops, propChange );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathScalingStopsCollection"/> class from serialized data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected PathScalingStopsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }
    }
}

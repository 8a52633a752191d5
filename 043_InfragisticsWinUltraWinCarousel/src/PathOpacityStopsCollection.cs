using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
    [Serializable()]
    [LocalizedDescription( "LD_PathOpacityStopsCollection_Description" )]
    public class PathOpacityStopsCollection : PathStopsCollectionBase<PathOpacityStop>, ISerializable
	{
        internal PathOpacityStopsCollection()
		{
		}

        /// <summary>
        /// The constructor validates both arguments and throws if either is outside zero to one
        /// before anything is added.
        /// </summary>
        public PathOpacityStop Add( float percentage, float opacity )
        {
            PathOpacityStop item = new PathOpacityStop( percentage, opacity );
            this.Add( item );

            return item;
        }

        /// <summary>
        /// Notifies host that the collection changed.
        /// </summary>
        protected override void NotifyCollectionChanged( PropChangeInfo propChange = null )
        {
            // Every collection or item change is reported to the host as an OpacityStops change,
            // with the inner change wrapped.
            this.NotifyPropChange( PropertyIds.OpacityStops, propChange );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathOpacityStopsCollection"/> class from serialized data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected PathOpacityStopsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }
    }
}

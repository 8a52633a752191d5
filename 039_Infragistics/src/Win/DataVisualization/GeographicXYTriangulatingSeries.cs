namespace Infragistics.Win.DataVisualization
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using Infragistics.Controls.Maps;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Represents a series that renders triangles based on XY positions on the map.
    /// </summary>
    public abstract class GeographicXYTriangulatingSeries : GeographicXYTriangulatingSeriesBase
    {
        /// <summary>
        /// Only derived wrappers construct this class, each passing an inner triangulating series.
        /// </summary>
        internal GeographicXYTriangulatingSeries(Infragistics.Controls.Maps.GeographicXYTriangulatingSeries impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Typed view of the shared _implementation field; the cast holds because the constructor
        /// takes only this inner type.
        /// </summary>
        internal Infragistics.Controls.Maps.GeographicXYTriangulatingSeries Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicXYTriangulatingSeries)this._implementation;
            }
        }

        #region Properties
        #region LatitudeMemberPath
        /// <summary>
        /// Gets or sets the data member path for the latitude property.
        /// </summary>
        /// <value>The data member path for the latitude.</value>
        /// For Geographic maps latitude specifies the vertical geographic coordinate expressed in degrees. 
        /// If latitude values are not logarithmic, use a numeric data type such as System.Double. The latitude 
        /// values can also be logarithmic. Values must be convertible to System.Double.
        /// For Xam maps the LatitudeMemberPath defines the property used for the latitude used in the GetCoordinate method of the 
        /// geographic map to create a map coordinate.
        /// For more information about how to bind xamMap data, 
        /// see &apos;How to Bind Data&apos; in your Ultimate UI for WPF help installation.


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_LatitudeMemberPath")]
        
        public string LatitudeMemberPath
        {
            get
            {
                return this.Implementation.LatitudeMemberPath;
            }
            set
            {
                this.Implementation.LatitudeMemberPath = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeLatitudeMemberPath()
        {
            // Null means unset; an empty string is not null, so it is still serialized.
            return LatitudeMemberPath != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLatitudeMemberPath()
        {
            LatitudeMemberPath = null;
        }
        #endregion // LatitudeMemberPath
        #region LongitudeMemberPath
        /// <summary>
        /// Gets or sets the data member path for the longitude property.
        /// </summary>
        /// <value>The data member path for the longitude.</value>
        /// For Geographic maps longitude specifies the horizontal geographic coordinate expressed in degrees. 
        /// If longitude values are not logarithmic, use a numeric data type such as System.Double. The longitude
        /// values can also be logarithmic. Values must be convertible to System.Double.
        /// For Xam maps
        /// the LongitudeMemberPath defines the property used for the longitude used in the GetCoordinate method of the 
        /// geographic map to create a map coordinate.
        /// For more information about how to bind xamMap data, 
        /// see &apos;How to Bind Data&apos; in your Ultimate UI for WPF help installation.


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_LongitudeMemberPath")]
        
        public string LongitudeMemberPath
        {
            get
            {
                return this.Implementation.LongitudeMemberPath;
            }
            set
            {
                this.Implementation.LongitudeMemberPath = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeLongitudeMemberPath()
        {
            // Null means unset; an empty string is not null, so it is still serialized.
            return LongitudeMemberPath != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLongitudeMemberPath()
        {
            LongitudeMemberPath = null;
        }
        #endregion // LongitudeMemberPath
        #region TrianglesSource
        /// <summary>
        /// A source that provides triangle definitions for the series.
        /// </summary>
        /// <value>An enumerator to the data source for triangle definitions.</value>
        /// <seealso cref="TriangleVertexMemberPath1"/>
        /// <seealso cref="TriangleVertexMemberPath2"/>
        /// <seealso cref="TriangleVertexMemberPath3"/>
        /// <remarks>
        /// Provide a <see cref="TrianglesSource"/> to specify a set of data containing
        /// triangles that you want to draw on the map based on XY coordinates of space.
        /// This property accepts an enumerator which contains the data you want to draw,
        /// such as an IEnumerable or IQueryable collection. Triangles consist of three defining
        /// points. Each point must have a latitude and longitude property that will
        /// be used to position the point for each triangle.
        /// Use the <see cref="TriangleVertexMemberPath1"/>, <see cref="TriangleVertexMemberPath2"/> and
        /// <see cref="TriangleVertexMemberPath3"/> properties to specify how the underlying data model
        /// exposed via the <see cref="TrianglesSource"/> will be mapped into concrete triangles.
        /// </remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TrianglesSource")]
        
        [JsonAPITreatAsRef]
        public IEnumerable TrianglesSource
        {
            get
            {
                // Returns the source the inner series holds; the wrapper keeps no copy.
                return this.Implementation.TrianglesSource;
            }
            set
            {
                // The source is handed to the inner series as is; it is not copied or enumerated
                // here.
                this.Implementation.TrianglesSource = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTrianglesSource()
        {
            // Any non-null source is serialized; JsonAPITreatAsRef marks it to be written as a
            // reference.
            return TrianglesSource != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTrianglesSource()
        {
            TrianglesSource = null;
        }
        #endregion // TrianglesSource
        #region TriangleVertexMemberPath1
        /// <summary>
        /// Gets or sets the data member path for the first vertex of a triangle.
        /// </summary>
        /// <remarks>
        /// The <see cref="TriangleVertexMemberPath1"/>, <see cref="TriangleVertexMemberPath2"/>
        /// and <see cref="TriangleVertexMemberPath3"/> is used to define the shape of the triangles created based
        /// on the data items in the underlying <see cref="TrianglesSource"/> collection. If these properties
        /// are left unset then the series will assume that the <see cref="TrianglesSource"/> contains instances
        /// of <see cref="Triangle"/>.
        /// </remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath1")]
        
        public string TriangleVertexMemberPath1
        {
            get
            {
                return this.Implementation.TriangleVertexMemberPath1;
            }
            set
            {
                this.Implementation.TriangleVertexMemberPath1 = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTriangleVertexMemberPath1()
        {
            // Null means unset; when all three vertex paths are null the series expects the source
            // to hold Triangle items.
            return TriangleVertexMemberPath1 != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath1()
        {
            TriangleVertexMemberPath1 = null;
        }
        #endregion // TriangleVertexMemberPath1
        #region TriangleVertexMemberPath2
        /// <summary>
        /// Gets or sets the data member path for the second vertex of a triangle.
        /// </summary>
        /// <remarks>
        /// The <see cref="TriangleVertexMemberPath1"/>, <see cref="TriangleVertexMemberPath2"/>
        /// and <see cref="TriangleVertexMemberPath3"/> is used to define the shape of the triangles created based
        /// on the data items in the underlying <see cref="TrianglesSource"/> collection. If these properties
        /// are left unset then the series will assume that the <see cref="TrianglesSource"/> contains instances
        /// of <see cref="Triangle"/>.
        /// </remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath2")]
        
        public string TriangleVertexMemberPath2
        {
            get
            {
                return this.Implementation.TriangleVertexMemberPath2;
            }
            set
            {
                this.Implementation.TriangleVertexMemberPath2 = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTriangleVertexMemberPath2()
        {
            // Null means unset, the same rule as TriangleVertexMemberPath1.
            return TriangleVertexMemberPath2 != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath2()
        {
            TriangleVertexMemberPath2 = null;
        }
        #endregion // TriangleVertexMemberPath2
        #region TriangleVertexMemberPath3
        /// <summary>
        /// Gets or sets the data member path for the third vertex of a triangle.
        /// </summary>
        /// <remarks>
        /// The <see cref="TriangleVertexMemberPath1"/>, <see cref="TriangleVertexMemberPath2"/>
        /// and <see cref="TriangleVertexMemberPath3"/> is used to define the shape of the triangles created based
        /// on the data items in the underlying <see cref="TrianglesSource"/> collection. If these properties
        /// are left unset then the series will assume that the <see cref="TrianglesSource"/> contains instances
        /// of <see cref="Triangle"/>.
        /// </remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath3")]
        
        public string TriangleVertexMemberPath3
        {
            get
            {
                return this.Implementation.TriangleVertexMemberPath3;
            }
            set
            {
                this.Implementation.TriangleVertexMemberPath3 = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTriangleVertexMemberPath3()
        {
            // Null means unset, the same rule as TriangleVertexMemberPath1.
            return TriangleVertexMemberPath3 != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath3()
        {
            TriangleVertexMemberPath3 = null;
        }
        #endregion // TriangleVertexMemberPath3
        #endregion // Properties
        /// <exclude/>
        public override void Reset()
        {
            // Clears the coordinate paths, the triangle source and the vertex paths, then lets the
            // base classes reset their own properties.
            this.ResetLatitudeMemberPath();
            this.ResetLongitudeMemberPath();
            this.ResetTrianglesSource();
            this.ResetTriangleVertexMemberPath1();
            this.ResetTriangleVertexMemberPath2();
            this.ResetTriangleVertexMemberPath3();
            // Runs last, so base-class properties are restored after this class's own.
            base.Reset();
        }
    }
}

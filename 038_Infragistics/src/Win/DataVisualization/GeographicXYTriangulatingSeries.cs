using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region GeographicXYTriangulatingSeries

    /// <summary>
    /// Provides the properties related to the GeographicXYTriangulatingSeries.
    /// </summary>
    public abstract class GeographicXYTriangulatingSeries : GeographicXYTriangulatingSeriesBase
    {
        #region Constructor

        /// <summary>
        /// The engine object comes from a concrete subclass; this class only passes it up.
        /// </summary>
        internal GeographicXYTriangulatingSeries(Infragistics.Controls.Maps.GeographicXYTriangulatingSeries impl)
            : base(impl)
        {
        }

        /// <summary>
        /// The cast relies on the subclass constructors storing an engine triangulating series in
        /// the base field.
        /// </summary>
        internal new Infragistics.Controls.Maps.GeographicXYTriangulatingSeries Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicXYTriangulatingSeries)this._implementation;
            }
        }

        #endregion    //Constructor

        
        #region Public Properties

        #region LatitudeMemberPath

        /// <summary>
        /// Gets or sets the property path on the source to use for latitudes to represent the markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_LatitudeMemberPath")]
        public string LatitudeMemberPath
        {
            get
            {
                return Implementation.LatitudeMemberPath;
            }
            set
            {
                Implementation.LatitudeMemberPath = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeLatitudeMemberPath()
        {
            // Null counts as the default; only a set path is written to layout code.
            return this.LatitudeMemberPath != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetLatitudeMemberPath()
        {
            // Resets to null, matching the check above.
            this.LatitudeMemberPath = null;
        }

        #endregion //LatitudeMemberPath

        #region LongitudeMemberPath

        /// <summary>
        /// Gets or sets the property path on the source to use for longitudes to represent the markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_LongitudeMemberPath")]
        public string LongitudeMemberPath
        {
            get
            {
                return Implementation.LongitudeMemberPath;
            }
            set
            {
                Implementation.LongitudeMemberPath = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeLongitudeMemberPath()
        {
            // Same null-default rule as the latitude path.
            return this.LongitudeMemberPath != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetLongitudeMemberPath()
        {
            this.LongitudeMemberPath = null;
        }

        #endregion //LongitudeMemberPath

        #region TrianglesSource

        /// <summary>
        /// Gets or sets the source collection used to create triangles using XY Space.
        /// </summary>
        [Infragistics.Portable.Runtime.JsonAPITreatAsRefAttribute]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TrianglesSource")]
        public System.Collections.IEnumerable TrianglesSource
        {
            get
            {
                return Implementation.TrianglesSource;
            }
            set
            {
                Implementation.TrianglesSource = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTrianglesSource()
        {
            // Only checks for a non-null reference, so an empty collection still counts as set and
            // is persisted.
            return this.TrianglesSource != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTrianglesSource()
        {
            // Clears the source on the engine as well, since the setter passes null straight
            // through.
            this.TrianglesSource = null;
        }

        #endregion //TrianglesSource

        #region TriangleVertexMemberPath1

        /// <summary>
        /// Gets or sets the first index of triangles collected from TrianglesSource.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath1")]
        public string TriangleVertexMemberPath1
        {
            get
            {
                return Implementation.TriangleVertexMemberPath1;
            }
            set
            {
                Implementation.TriangleVertexMemberPath1 = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTriangleVertexMemberPath1()
        {
            // The three vertex paths are persisted separately, each only when it is non-null.
            return this.TriangleVertexMemberPath1 != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath1()
        {
            this.TriangleVertexMemberPath1 = null;
        }

        #endregion //TriangleVertexMemberPath1

        #region TriangleVertexMemberPath2

        /// <summary>
        /// Gets or sets the second index of triangles collected from TrianglesSource.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath2")]
        public string TriangleVertexMemberPath2
        {
            get
            {
                return Implementation.TriangleVertexMemberPath2;
            }
            set
            {
                Implementation.TriangleVertexMemberPath2 = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTriangleVertexMemberPath2()
        {
            return this.TriangleVertexMemberPath2 != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath2()
        {
            this.TriangleVertexMemberPath2 = null;
        }

        #endregion //TriangleVertexMemberPath2

        #region TriangleVertexMemberPath3

        /// <summary>
        /// Gets or sets the third index of triangles collected from TrianglesSource.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicXYTriangulatingSeries_P_TriangleVertexMemberPath3")]
        public string TriangleVertexMemberPath3
        {
            get
            {
                return Implementation.TriangleVertexMemberPath3;
            }
            set
            {
                Implementation.TriangleVertexMemberPath3 = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTriangleVertexMemberPath3()
        {
            return this.TriangleVertexMemberPath3 != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTriangleVertexMemberPath3()
        {
            this.TriangleVertexMemberPath3 = null;
        }

        #endregion //TriangleVertexMemberPath3	

        
        #endregion // Public Properties

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the GeographicXYTriangulatingSeries to their default values.
        /// </summary>
        public override void Reset()
        {
            // Resets the data paths and the triangle source before the base reset, each one
            // through its setter so the engine sees every default.
            this.ResetLatitudeMemberPath();
            this.ResetLongitudeMemberPath();
            this.ResetTrianglesSource();
            this.ResetTriangleVertexMemberPath1();
            this.ResetTriangleVertexMemberPath2();
            this.ResetTriangleVertexMemberPath3();
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // GeographicXYTriangulatingSeries
}

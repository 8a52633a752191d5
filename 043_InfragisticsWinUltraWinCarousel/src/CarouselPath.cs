/*
 * Wraps a GDI+ GraphicsPath and adds carousel layout settings around it: item slot count,
 * animation frame count, rendering order, wrapping, margin, snapping, and lazily created opacity
 * and scaling stop collections. The Add, Close, Flatten, Reverse, Rotate, Transform, Warp and
 * ResetPathData methods change the wrapped path and then raise a PathData change. The settings
 * setters each raise their own property id, and OnSubObjectPropChanged forwards edits made inside
 * the stop collections, so listeners hear about every kind of edit through NotifyPropChange. For
 * persistence, GetObjectData writes only non-default values and the protected constructor reads
 * them back, filtered by PropertyCategories. The XML and binary loaders deserialize a temporary
 * instance and copy the chosen categories into this one with Reset and then InitializeFrom. A
 * nested type converter lets the designer rebuild an instance through the public constructor that
 * takes a name, points and types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Runtime;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinCarousel.Internal;
using Infragistics.Win.UltraWinCarousel.Serialization;

namespace Infragistics.Win.UltraWinCarousel
{
    [Serializable]
    [TypeConverter(typeof(CarouselPath.CarouselPathTypeConverter))]
    [LocalizedDescription("LD_CarouselPath_Description")]
    public class CarouselPath : SubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Private Members

        /// <summary>
        /// Holds all point and type data for the path. It is replaced rather than edited when a
        /// path is loaded or copied, and it is set to null by Dispose, which is why ResetPathData
        /// checks it for null first.
        /// </summary>
        private GraphicsPath graphicsPath;
        /// <summary>
        /// A value of 0 is the default: ShouldSerializeAnimationFrames skips it and
        /// ResetAnimationFrames returns to it.
        /// </summary>
        private int animationFrames;
        private string name;
        private ItemRenderingOrder itemRenderingOrder;
        /// <summary>
        /// The value 5 is repeated as the default in ShouldSerializeItemSlots, ResetItemSlots and
        /// the deserializing constructor, so all four places must change together.
        /// </summary>
        private int itemSlots = 5;
        private ItemWrappingMode itemWrapping = ItemWrappingMode.Standard;
        /// <summary>
        /// Created on first access through OpacityStops. Code that must not create it, such as
        /// ShouldSerializeOpacityStops, ResetOpacityStops, CanSortItems and Dispose, reads the
        /// field and checks it for null.
        /// </summary>
        private PathOpacityStopsCollection opacityStops;
        /// <summary>
        /// Starts at Constants.Default_PathMargin. That same constant is the comparison value in
        /// ShouldSerializePathMargin and the target of ResetPathMargin.
        /// </summary>
        private Padding pathMargin = Constants.Default_PathMargin;
        /// <summary>
        /// Lazily created by ScalingStops, on the same pattern as opacityStops. Readers that must
        /// not allocate it test the field for null.
        /// </summary>
        private PathScalingStopsCollection scalingStops;
        private DefaultableBoolean snapToPosition;

        #endregion // Private Members		

        #region Constructors

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public CarouselPath()
        {
            // A parameterless instance starts with an empty path, so PointCount is 0 and
            // GetObjectData writes no point or type entries for it.
            this.graphicsPath = new GraphicsPath();
        }

        /// <summary>
        /// Chains to the named constructor with a null name. ShouldSerializeName treats a null name
        /// as unset, so the type converter picks this two-array signature for unnamed paths.
        /// </summary>
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public CarouselPath(PointF[] pts, byte[] types)
            : this(null, pts, types)
        {
        }

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public CarouselPath(string name, PointF[] pts, byte[] types)
        {
            this.name = name;
            // The points and types are parallel arrays, one type byte per point. They are handed
            // straight to GraphicsPath, and the type converter and Clone rebuild paths through the
            // same route.
            this.graphicsPath = new GraphicsPath(pts, types);
        }

        #endregion // Constructors

        #region Internal Properties

        /// <summary>
        /// Exposes the wrapped path inside the assembly. AddPath(CarouselPath, bool) uses it to
        /// read another instance's geometry without copying it first.
        /// </summary>
        internal GraphicsPath GraphicsPath
        {
            get { return this.graphicsPath; }
        }

        /// <summary>
        /// Only NoWrapping counts as not wrapping. Standard and any other mode make this true.
        /// </summary>
        internal Boolean IsItemWrapping
        {
            get { return this.itemWrapping != ItemWrappingMode.NoWrapping; }
        }

        internal PointF[] PathPoints
        {
            get { return this.graphicsPath.PathPoints; }
        }

        internal byte[] PathTypes
        {
            get { return this.graphicsPath.PathTypes; }
        }

        #endregion // Internal Properties		

        #region Public Properties

        [LocalizedDescription("LD_CarouselPath_P_AnimationFrames")]
        [LocalizedCategory("LC_Behavior")]
        public int AnimationFrames
        {
            get { return this.animationFrames; }

            set
            {
                if (value == this.animationFrames)
                    return;

                // Zero is allowed and is the default. Any negative count is rejected here. The
                // equality check above runs first, so assigning the current value never reaches
                // this test.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_InvalidNumberOfAnimationFrames"));

                this.animationFrames = value;
                this.NotifyPropChange(PropertyIds.AnimationFrames);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeAnimationFrames()
        {
            // Reads through the property getter. It returns false only at 0, which keeps the
            // default out of designer code and out of serialized data.
            return this.AnimationFrames != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationFrames()
        {
            this.AnimationFrames = 0;
        }

        [LocalizedDescription("LD_CarouselPath_P_ItemRenderingOrder")]
        [LocalizedCategory("LC_Behavior")]
        public ItemRenderingOrder ItemRenderingOrder
        {
            get { return this.itemRenderingOrder; }

            set
            {
                if (this.itemRenderingOrder != value)
                {
                    // Validation runs only when the value actually changes. Reassigning the
                    // current value, even one that is out of range, returns without checking.
                    CarouselUtilities.ValidateEnum("ItemRenderingOrder", typeof(ItemRenderingOrder), value);
                    this.itemRenderingOrder = value;
                    this.NotifyPropChange(PropertyIds.ItemRenderingOrder);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeItemRenderingOrder()
        {
            return this.itemRenderingOrder != ItemRenderingOrder.Default;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemRenderingOrder()
        {
            this.ItemRenderingOrder = ItemRenderingOrder.Default;
        }

        /// <summary>
        /// Picks the order actually used for drawing, because an order is usable only when
        /// CanSortItems allows it. Default tries Opacity first, then Scale, then Linear. For
        /// example, Default with three opacity stops gives Opacity. Default with one opacity stop
        /// and two scaling stops gives Scale. An explicit Scale with no scaling stops falls back to
        /// Linear.
        /// </summary>
        internal ItemRenderingOrder ItemRenderingOrderResolved
        {
            get
            {
                if (this.itemRenderingOrder == ItemRenderingOrder.Default)
                {
                    // Each sort needs more than one stop in its collection; CanSortItems checks
                    // this. Linear always passes, so the chain always ends with a valid order.
                    if (this.CanSortItems(ItemRenderingOrder.Opacity))
                        return ItemRenderingOrder.Opacity;
                    else if (this.CanSortItems(ItemRenderingOrder.Scale))
                        return ItemRenderingOrder.Scale;
                    else
                        return ItemRenderingOrder.Linear;
                }
                else
                {
                    if (this.CanSortItems(this.itemRenderingOrder))
                        return this.itemRenderingOrder;
                    else
                        return ItemRenderingOrder.Linear;
                }
            }
        }

        [LocalizedDescription("LD_CarouselPath_P_ItemSlots")]
        [LocalizedCategory("LC_Behavior")]
        public int ItemSlots
        {
            get { return this.itemSlots; }

            set
            {
                if (value == this.ItemSlots)
                    return;

                // The accepted range is 1 through 1000. For example, 0 and 1001 throw, while 1 and
                // 1000 are stored. The equality check above runs first, so assigning the current
                // value skips this range test.
                if (value <= 0 || value > 1000)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_InvalidNumberOfItemSlots"));

                this.itemSlots = value;
                this.NotifyPropChange(PropertyIds.ItemSlots);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeItemSlots()
        {
           // Compares against the same default of 5 as the field initializer and ResetItemSlots.
           return !(this.ItemSlots == 5);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSlots()
        {
            this.ItemSlots = 5;
        }

        [LocalizedDescription("LD_CarouselPath_P_ItemWrapping")]
        [LocalizedCategory("LC_Behavior")]
        public ItemWrappingMode ItemWrapping
        {
            get { return this.itemWrapping; }

            set
            {
                if (value == this.itemWrapping)
                    return;

                // Only a changed value is validated; setting the same mode returns early.
                CarouselUtilities.ValidateEnum("ItemWrapping", typeof(ItemWrappingMode), value);
                this.itemWrapping = value;
                this.NotifyPropChange(PropertyIds.ItemWrapping);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeItemWrapping()
        {
            return this.ItemWrapping != ItemWrappingMode.Standard;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemWrapping()
        {
            this.ItemWrapping = ItemWrappingMode.Standard;
        }

        [LocalizedDescription("LD_CarouselPath_P_Name")]
        [LocalizedCategory("LC_Misc")]
        public string Name
        {
            get { return this.name; }

            set
            {
                // The comparison is ordinal string equality, so assigning the same text raises no
                // change notification.
                if (value == this.name)
                    return;

                this.name = value;
                this.NotifyPropChange(PropertyIds.Name);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeName()
        {
            // Null and the empty string both count as having no name. This controls ToString,
            // serialization, and whether the type converter includes the name argument.
            return !String.IsNullOrEmpty(this.name);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetName()
        {
            // Resets to null instead of an empty string. Both values behave the same here because
            // ShouldSerializeName treats them alike.
            this.Name = null;
        }

        [LocalizedDescription("LD_CarouselPath_P_OpacityStops")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PathOpacityStopsCollection OpacityStops
        {
            get
            {
                // The collection is created on first read and subscribed at once, so edits inside
                // it reach OnSubObjectPropChanged. Dispose removes this subscription.
                if (this.opacityStops == null)
                {
                    this.opacityStops = new PathOpacityStopsCollection();
                    this.opacityStops.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.opacityStops;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeOpacityStops()
        {
            // Reads the field rather than the property, so checking for serialization never
            // creates an empty collection.
            return this.opacityStops != null && this.opacityStops.Count > 0;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOpacityStops()
        {
            // Clears an existing collection in place instead of dropping it, so the subscription
            // made in the getter stays attached. Nothing is created when the collection was never
            // accessed.
            if (this.opacityStops != null)
                this.opacityStops.Clear();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [LocalizedDescription("LD_CarouselPath_P_PathData")]
        [LocalizedCategory("LC_Data")]
        public PathData PathData
        {
            // Read-only view of the geometry. The Content visibility attribute lets designer
            // serialization walk this object instead of assigning it.
            get { return this.graphicsPath.PathData; }
        }

        [LocalizedDescription("LD_CarouselPath_P_PathMargin")]
        [LocalizedCategory("LC_Behavior")]
        public Padding PathMargin
        {
            get { return this.pathMargin; }

            set
            {
                // Padding is compared by value, so a margin equal to the current one raises no
                // notification.
                if (this.pathMargin != value)
                {
                    this.pathMargin = value;
                    this.NotifyPropChange(PropertyIds.PathMargin);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializePathMargin()
        {
            return this.pathMargin != Constants.Default_PathMargin;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPathMargin()
        {
            this.PathMargin = Constants.Default_PathMargin;
        }

        [LocalizedDescription("LD_CarouselPath_P_PointCount")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PointCount
        {
            // Read straight from the wrapped path. It is hidden from designer serialization, and
            // GetObjectData and InitializeFrom use it to skip empty geometry.
            get { return this.graphicsPath.PointCount; }
        }

        [LocalizedDescription("LD_CarouselPath_P_ScalingStops")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PathScalingStopsCollection ScalingStops
        {
            get
            {
                // Lazily created and subscribed on the same pattern as OpacityStops, so scaling
                // stop edits also reach OnSubObjectPropChanged.
                if (this.scalingStops == null)
                {
                    this.scalingStops = new PathScalingStopsCollection();
                    this.scalingStops.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.scalingStops;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeScalingStops()
        {
            // Reads the field so that checking for serialization never allocates a collection.
            return this.scalingStops != null && this.scalingStops.Count > 0;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScalingStops()
        {
            // Clears the collection in place when it exists, so its change subscription survives a
            // reset.
            if (this.scalingStops != null)
                this.scalingStops.Clear();
        }

        [LocalizedDescription("LD_CarouselPath_P_SnapToPosition")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean SnapToPosition
        {
            get { return this.snapToPosition; }

            set
            {
                if (value == this.snapToPosition)
                    return;

                // Validated only when the value differs from the current one.
                CarouselUtilities.ValidateEnum("SnapToPosition", typeof(DefaultableBoolean), value);
                this.snapToPosition = value;
                this.NotifyPropChange(PropertyIds.SnapToPosition);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected Boolean ShouldSerializeSnapToPosition()
        {
            return this.SnapToPosition != DefaultableBoolean.Default;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSnapToPosition()
        {
            this.SnapToPosition = DefaultableBoolean.Default;
        }

        internal Boolean SnapToPositionResolved
        {
            // The tri-state setting collapses to a boolean here, with Default treated the same as
            // True. Only an explicit False turns snapping off.
            get { return this.snapToPosition == DefaultableBoolean.Default || this.snapToPosition == DefaultableBoolean.True; }
        }

        #endregion // Public Properties

        #region Base Class Overrides

        /// <summary>
        /// Releases the wrapped path and both stop collections, unsubscribing from each collection
        /// before disposing it so that its teardown cannot call back into this object. The fields
        /// are set to null afterwards, so later geometry calls through graphicsPath will fail.
        /// </summary>
        public override void Dispose()
        {
            if (this.graphicsPath != null)
            {
                this.graphicsPath.Dispose();
                this.graphicsPath = null;
            }

            if (this.opacityStops != null)
            {
                this.opacityStops.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.opacityStops.Dispose();
                this.opacityStops = null;
            }

            if (this.scalingStops != null)
            {
                this.scalingStops.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.scalingStops.Dispose();
                this.scalingStops = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Handles when a descendant sub object is changed.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds id = PropertyIds.None;

            // A source counts only when it is this instance's own collection, checked by reference
            // as well as by type. A change coming from some other collection of the same type maps
            // to no property id.
            if (propChange.Source is PathOpacityStopsCollection && propChange.Source == this.opacityStops)
                id = PropertyIds.OpacityStops;
            else if (propChange.Source is PathScalingStopsCollection && propChange.Source == this.scalingStops)
                id = PropertyIds.ScalingStops;

            // The change is raised under the collection's own property id, with the original
            // change passed along as nested information. The base handler then runs in every case,
            // whether or not a property id was found.
            if (id != PropertyIds.None)
                this.NotifyPropChange(id, propChange);

            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Determines the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // When a name is set, the name is the display text. Otherwise the base class supplies
            // the text.
            if (this.ShouldSerializeName())
                return this.Name;
            else
                return base.ToString();
        }

        #endregion // Base Class Overrides

        #region Public Methods

        #region AddArc

        public void AddArc(RectangleF rect, float startAngle, float sweepAngle)
        {
            // Every Add method follows the same two steps: it adds the figure to the wrapped path
            // and then raises PathData, so listeners see the new geometry. Angles follow
            // GraphicsPath conventions and are given in degrees.
            this.graphicsPath.AddArc(rect, startAngle, sweepAngle);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void AddArc(float x, float y, float width, float height, float startAngle, float sweepAngle)
        {
            this.graphicsPath.AddArc(x, y, width, height, startAngle, sweepAngle);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddArc

        #region AddBezier

        public void AddBezier(PointF pt1, PointF pt2, PointF pt3, PointF pt4)
        {
            this.graphicsPath.AddBezier(pt1, pt2, pt3, pt4);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        /// <summary>
        /// Same as the PointF overload, but the four control points are given as separate
        /// coordinates.
        /// </summary>
        public void AddBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            this.graphicsPath.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddBezier

        #region AddBeziers

        /// <summary>
        /// Follows GraphicsPath rules for the point array: one start point followed by three points
        /// for each cubic segment.
        /// </summary>
        public void AddBeziers(PointF[] points)
        {
            this.graphicsPath.AddBeziers(points);
            this.NotifyPropChange(PropertyIds.PathData);
        }	

        #endregion // AddBeziers

        #region AddClosedCurve

        public void AddClosedCurve(PointF[] points)
        {
            this.graphicsPath.AddClosedCurve(points);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        /// <summary>
        /// Tension is passed straight to GraphicsPath. The overload without a tension value uses
        /// the GraphicsPath default.
        /// </summary>
        public void AddClosedCurve(PointF[] points, float tension)
        {
            this.graphicsPath.AddClosedCurve(points, tension);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddClosedCurve

        #region AddCurve

        public void AddCurve(PointF[] points)
        {
            this.graphicsPath.AddCurve(points);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void AddCurve(PointF[] points, float tension)
        {
            this.graphicsPath.AddCurve(points, tension);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        /// <summary>
        /// Adds only part of the curve: numberOfSegments segments starting at the point offset,
        /// while the points outside that range still shape the curve ends.
        /// </summary>
        public void AddCurve(PointF[] points, int offset, int numberOfSegments, float tension)
        {
            this.graphicsPath.AddCurve(points, offset, numberOfSegments, tension);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddCurve

        #region AddEllipse

        public void AddEllipse(RectangleF rect)
        {
            // An ellipse is a closed figure of Bezier segments, so it adds several points to
            // PointCount.
            this.graphicsPath.AddEllipse(rect);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void AddEllipse(float x, float y, float width, float height)
        {
            this.graphicsPath.AddEllipse(x, y, width, height);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddEllipse

        #region AddLine

        public void AddLine(PointF pt1, PointF pt2)
        {
            this.graphicsPath.AddLine(pt1, pt2);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void AddLine(float x1, float y1, float x2, float y2)
        {
            this.graphicsPath.AddLine(x1, y1, x2, y2);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddLine

        #region AddLines

        /// <summary>
        /// Connects the points in order, as a chain of straight segments.
        /// </summary>
        public void AddLines(PointF[] points)
        {
            this.graphicsPath.AddLines(points);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddLines

        #region AddPath
        public void AddPath(GraphicsPath addingPath, bool connect)
        {
            this.graphicsPath.AddPath(addingPath, connect);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void AddPath(CarouselPath addingPath, bool connect)
        {
            // Reads the other instance's wrapped path directly. A null addingPath throws
            // NullReferenceException on this property access, before the wrapped path is touched.
            // The other instance's stops and settings are not copied.
            this.graphicsPath.AddPath(addingPath.GraphicsPath, connect);
            this.NotifyPropChange(PropertyIds.PathData);
        } 
        #endregion // AddPath

        #region AddPie

        public void AddPie(float x, float y, float width, float height, float startAngle, float sweepAngle)
        {
            // Adds a closed wedge: the arc plus two radius lines back to the centre of the
            // bounding rectangle.
            this.graphicsPath.AddPie(x, y, width, height, startAngle, sweepAngle);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddPie

        #region AddPolygon

        public void AddPolygon(PointF[] points)
        {
            this.graphicsPath.AddPolygon(points);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddPolygon

        #region AddRectangle

        public void AddRectangle(RectangleF rect)
        {
            // Adds the rectangle as its own closed figure.
            this.graphicsPath.AddRectangle(rect);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddRectangle

        #region AddRectangles

        public void AddRectangles(RectangleF[] rects)
        {
            this.graphicsPath.AddRectangles(rects);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddRectangles

        #region AddString

        public void AddString(string s, FontFamily family, int style, float emSize, PointF origin, StringFormat format)
        {
            // Converts the text outline into path figures. The style argument is an int, matching
            // the GraphicsPath overload it calls.
            this.graphicsPath.AddString(s, family, style, emSize, origin, format);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        public void AddString(string s, FontFamily family, int style, float emSize, RectangleF layoutRect, StringFormat format)
        {
            this.graphicsPath.AddString(s, family, style, emSize, layoutRect, format);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // AddString

        #region Clone

        public Object Clone()
        {
            // Copies only the geometry into a new unnamed instance. The name, stops, slots and
            // other settings of the copy start from field defaults. Use InitializeFrom to copy
            // settings as well.
            CarouselPath result = new CarouselPath(this.PathPoints, this.PathTypes);
            return result;
        }

        #endregion // Clone

        #region CloseAllFigures

        public void CloseAllFigures()
        {
            // Closes every open figure by joining its last point back to its first, then raises
            // PathData.
            this.graphicsPath.CloseAllFigures();
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // CloseAllFigures

        #region CloseFigure

        public void CloseFigure()
        {
            // Closes only the current figure. Segments added afterwards begin a new figure.
            this.graphicsPath.CloseFigure();
            this.NotifyPropChange(PropertyIds.PathData);
        }
 
        #endregion // CloseFigure

        #region Flatten

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public void Flatten()
        {
            // Replaces the curves with line segments approximating them, which changes PointCount
            // and the type bytes.
            this.graphicsPath.Flatten();
            this.NotifyPropChange(PropertyIds.PathData);
        }

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public void Flatten(Matrix matrix)
        {
            this.graphicsPath.Flatten(matrix);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        /// <summary>
        /// The matrix transforms the path before flattening. A smaller flatness value gives a
        /// closer fit and produces more points.
        /// </summary>
        public void Flatten(Matrix matrix, float flatness)
        {
            this.graphicsPath.Flatten(matrix, flatness);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // Flatten

        #region GetBounds

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public RectangleF GetBounds() 
        {
            // The bounds methods only read the wrapped path and raise no change.
            return this.graphicsPath.GetBounds();
        }	

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public RectangleF GetBounds(Matrix matrix)
        {
            return this.graphicsPath.GetBounds(matrix);
        }

        /// <summary>
        /// Passing a pen widens the bounds to include the stroke.
        /// </summary>
        public RectangleF GetBounds(Matrix matrix, Pen pen)
        {
            return this.graphicsPath.GetBounds(matrix, pen);
        } 

        #endregion // GetBounds

        #region GetLastPoint

        public PointF GetLastPoint()
        {
            // Returns the final point of the wrapped path without changing anything.
            return this.graphicsPath.GetLastPoint();
        } 

        #endregion // GetLastPoint

        #region IsOutlineVisible

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public Boolean IsOutlineVisible(PointF point, Pen pen)
        {
            // Hit-tests against the outline as it would be stroked with the pen. Nothing is
            // changed and no notification is raised.
            return this.graphicsPath.IsOutlineVisible(point, pen);
        }

        public Boolean IsOutlineVisible(float x, float y, Pen pen)
        {
            return this.graphicsPath.IsOutlineVisible(x, y, pen);
        }

        public Boolean IsOutlineVisible(PointF pt, Pen pen, Graphics graphics)
        {
            // This overload uses the Graphics object's transform and settings during the hit test.
            return this.graphicsPath.IsOutlineVisible(pt, pen, graphics);
        }

        public Boolean IsOutlineVisible(float x, float y, Pen pen, Graphics graphics)
        {
            return this.graphicsPath.IsOutlineVisible(x, y, pen, graphics);
        } 

        #endregion // IsOutlineVisible

        #region IsVisible

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public Boolean IsVisible(PointF point)
        {
            // Hit-tests the filled interior of the path according to its fill mode. This is a
            // read-only query.
            return this.graphicsPath.IsVisible(point);
        }

        public Boolean IsVisible(float x, float y)
        {
            return this.graphicsPath.IsVisible(x, y);
        }

        public Boolean IsVisible(PointF pt, Graphics graphics)
        {
            // The Graphics argument supplies the transform used during the hit test.
            return this.graphicsPath.IsVisible(pt, graphics);
        }

        public Boolean IsVisible(float x, float y, Graphics graphics)
        {
            return this.graphicsPath.IsVisible(x, y, graphics);
        } 

        #endregion // IsVisible

        #region LoadPredefinedPath

        public void LoadPredefinedPath(PredefinedPath predefinedPath)
        {
            // Passes this instance to UltraCarousel together with the chosen preset, so the preset
            // is applied to this object rather than to a new one.
            UltraCarousel.GetPredefinedPath(predefinedPath, this);
        } 

        #endregion // LoadPredefinedPath

        #region LoadPredefinedOpacityStops

        public void LoadPredefinedOpacityStops(PredefinedPathOpacityStops predefinedOpacityStop)
        {
            // Passes this instance and the chosen opacity preset to UltraCarousel.
            UltraCarousel.GetPredefinedPathOpacityStops(predefinedOpacityStop, this);
        } 

        #endregion // LoadPredefinedOpacityStops

        #region LoadPredefinedScalingStops

        public void LoadPredefinedScalingStops(PredefinedPathScalingStops predefinedScalingStop)
        {
            // Passes this instance and the chosen scaling preset to UltraCarousel.
            UltraCarousel.GetPredefinedPathScalingStops(predefinedScalingStop, this);
        } 

        #endregion // LoadPredefinedScalingStops

        #region Reset

        /// <summary>
        /// Each category flag is tested on its own, so any mix can be reset. With the default of
        /// Path, only the categories that value includes are reset. PathGeneral covers every scalar
        /// setting and also the base class Tag.
        /// </summary>
        public void Reset(PropertyCategories propertyCategories = PropertyCategories.Path)
        {
            if ((PropertyCategories.PathGeneral & propertyCategories) != 0)
            {
                this.ResetItemSlots();
                this.ResetAnimationFrames();
                this.ResetItemRenderingOrder();
                this.ResetItemWrapping();
                this.ResetName(); 
                this.ResetPathMargin();
                this.ResetSnapToPosition();

                // Tag lives on the base class but counts as a general setting. It is reset here,
                // copied in InitializeFrom and serialized alongside the other general values.
                this.ResetTag();
            }

            if ((PropertyCategories.PathOpacityStops & propertyCategories) != 0)
                this.ResetOpacityStops();

            if ((PropertyCategories.PathScalingStops & propertyCategories) != 0)
                this.ResetScalingStops();

            // Geometry is reset last, after the settings and stop collections.
            if ((PropertyCategories.PathData & propertyCategories) != 0)
                this.ResetPathData();
        }

        public void ResetPathData()
        {
            // The wrapped path can be null after Dispose. PathData is raised even then, and also
            // when the path was already empty.
            if (this.graphicsPath != null)
                this.graphicsPath.Reset();

            this.NotifyPropChange(PropertyIds.PathData);
        }

        #endregion // Reset

        #region Reverse

        public void Reverse()
        {
            // Reverses the order of the points, which reverses the direction items travel along
            // the path.
            this.graphicsPath.Reverse();
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // Reverse

        #region Rotate

        public void Rotate(float angle, PointF point)
        {
            // Builds a rotation about the given point, in degrees, and applies it to every point.
            // For example, 90 degrees about (0,0) moves (1,0) to (0,1).
            Matrix beziers = new Matrix();
            beziers.RotateAt(angle, point);
            this.graphicsPath.Transform(beziers);
            this.NotifyPropChange(PropertyIds.PathData);
        }

        public void Rotate(float angle, float x, float y)
        {
            // Forwards to the PointF overload with the coordinates packed into a point.
            this.Rotate(angle, new PointF(x, y));
        }

        public void Rotate(float angle)
        {
            // Rotates about (0.5, 0.5). That is the centre only for a path drawn in a unit square.
            this.Rotate(angle, new PointF(.5F, .5F));
        } 

        #endregion // Rotate

        #region ShouldSerialize
        public virtual Boolean ShouldSerialize()
        {
            // Calls the helper with typeConverter false, which forces a true result regardless of
            // the property values.
            return this.ShouldSerializeHelper(false);
        }

        /// <summary>
        /// With typeConverter false the result is always true. With true, it is true only if one of
        /// the listed settings differs from its default. Name and geometry are left out because the
        /// type converter already passes them as constructor arguments. For example, a named path
        /// with all settings at their defaults returns false.
        /// </summary>
        internal virtual Boolean ShouldSerializeHelper(Boolean typeConverter = false)
        {
            Boolean result = false;

            if (!typeConverter)
                result = true;
            
            return result ||
                this.ShouldSerializeAnimationFrames() ||
                this.ShouldSerializeItemRenderingOrder() ||
                this.ShouldSerializeItemSlots() ||
                this.ShouldSerializeItemWrapping() ||
                this.ShouldSerializeOpacityStops() ||
                this.ShouldSerializePathMargin() ||
                this.ShouldSerializeScalingStops() ||
                this.ShouldSerializeSnapToPosition() ||
                this.ShouldSerializeTag();
        }
        #endregion // ShouldSerialize

        #region StartFigure

        public void StartFigure()
        {
            // Starts a new figure, so the next added segment is not joined to the previous one.
            this.graphicsPath.StartFigure();
        }
 
        #endregion // StartFigure

        #region Transform

        public void Transform(Matrix matrix)
        {
            // Applies the matrix to every point of the path in place, then raises PathData.
            this.graphicsPath.Transform(matrix);
            this.NotifyPropChange(PropertyIds.PathData);
        } 

        #endregion // Transform

        #region Warp

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public void Warp( PointF[] destPoints, RectangleF srcRect )
        {
            // Maps the source rectangle onto the parallelogram or quadrilateral given by
            // destPoints and moves the path with it. The other Warp overloads add a matrix, a warp
            // mode and a flatness value.
            this.graphicsPath.Warp( destPoints, srcRect );
            this.NotifyPropChange( PropertyIds.PathData );
        } 

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public void Warp( PointF[] destPoints, RectangleF srcRect, Matrix matrix )
        {
            this.graphicsPath.Warp( destPoints, srcRect, matrix );
            this.NotifyPropChange( PropertyIds.PathData );
        }
        
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public void Warp( PointF[] destPoints, RectangleF srcRect, Matrix matrix, WarpMode warpMode )
        {
            this.graphicsPath.Warp( destPoints, srcRect, matrix, warpMode );
            this.NotifyPropChange( PropertyIds.PathData );
        }

        public void Warp( PointF[] destPoints, RectangleF srcRect, Matrix matrix, WarpMode warpMode, float flatness )
        {
            this.graphicsPath.Warp( destPoints, srcRect, matrix, warpMode, flatness );
            this.NotifyPropChange( PropertyIds.PathData ); 
        }
        

        #endregion // Warp

        #region Serialization

        #region GetObjectData

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each value is written only when it differs from its default. On read, a missing
            // entry leaves the field initializer or constructor default in place, so the round
            // trip gives the same values.
            if (this.ShouldSerializeItemSlots())
                Utils.SerializeProperty(info, "ItemSlots", this.ItemSlots);

            if (this.ShouldSerializeAnimationFrames())
                Utils.SerializeProperty(info, "AnimationFrames", this.AnimationFrames);

            if (this.ShouldSerializeItemRenderingOrder())
                Utils.SerializeProperty(info, "ItemRenderingOrder", this.itemRenderingOrder);

            if (this.ShouldSerializeItemWrapping())
                Utils.SerializeProperty(info, "ItemWrapping", this.ItemWrapping);

            // The collections are written through their fields. The ShouldSerialize checks have
            // already confirmed that both are non-null and non-empty before they are read here.
            if (this.ShouldSerializeOpacityStops())
                Utils.SerializeProperty(info, "OpacityStops", this.opacityStops);

            if (this.ShouldSerializePathMargin())
                Utils.SerializeProperty(info, "PathMargin", this.pathMargin);

            if (this.ShouldSerializeScalingStops())
                Utils.SerializeProperty(info, "ScalingStops", this.scalingStops);

            if (this.ShouldSerializeSnapToPosition())
                Utils.SerializeProperty(info, "SnapToPosition", this.SnapToPosition);

            if (this.ShouldSerializeName())
                Utils.SerializeProperty(info, "Name", this.Name);

            if (this.ShouldSerializeTag())
                Utils.SerializeProperty(info, "Tag", this.Tag);

            // Points and types are written only for a non-empty path, and always as a pair. The
            // deserializing constructor needs both to rebuild the geometry.
            if (this.graphicsPath.PointCount > 0)
            {
                Utils.SerializeProperty(info, "PathPoints", this.PathData.Points);
                Utils.SerializeProperty(info, "PathTypes", this.PathData.Types);
            }
        }

        #endregion // GetObjectData

        #region CTOR (deserialize)

        protected CarouselPath(SerializationInfo info, StreamingContext context)
        {
            // When the streaming context carries a PropertyCategories value, only those categories
            // are read. Any other context, such as the default one a formatter creates, reads
            // every category.
            PropertyCategories categories = context.Context is PropertyCategories
                        ? (PropertyCategories)context.Context
                        : PropertyCategories.All;

            PointF[] pathPoints = null;
            byte[] pathTypes = null;

            // cache off a few lookups we need to perform
            Dictionary<PropertyCategories, Boolean> categoryLookup = new Dictionary<PropertyCategories, Boolean>();
            // The four category flags are worked out once here, so that each entry in the loop
            // below needs only a dictionary lookup.
            categoryLookup[PropertyCategories.PathGeneral] = (PropertyCategories.PathGeneral & categories) != 0;
            categoryLookup[PropertyCategories.PathOpacityStops] = (PropertyCategories.PathOpacityStops & categories) != 0;
            categoryLookup[PropertyCategories.PathScalingStops] = (PropertyCategories.PathScalingStops & categories) != 0;
            categoryLookup[PropertyCategories.PathData] = (PropertyCategories.PathData & categories) != 0;

            // Entries can arrive in any order, and unknown names fall through the switch without
            // effect. Field initializers have already run, so any entry that is missing keeps its
            // default, for example ItemSlots stays 5.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "ItemSlots":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        // Goes through the property setter, so the range check applies and an
                        // out-of-range stored value throws during deserialization.
                        this.ItemSlots = (int)Utils.DeserializeProperty(entry, typeof(int), 5);
                        break;
                    case "AnimationFrames":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        this.AnimationFrames = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
                        break;
                    case "ItemRenderingOrder":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        this.ItemRenderingOrder = (ItemRenderingOrder)Utils.DeserializeProperty(entry, typeof(ItemRenderingOrder), ItemRenderingOrder.Default);
                        break;
                    case "ItemWrapping":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        this.ItemWrapping = (ItemWrappingMode)Utils.DeserializeProperty(entry, typeof(ItemWrappingMode), ItemWrappingMode.Standard);
                        break;
                    case "Name":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        // Written straight into the field, with no change notification.
                        Utils.DeserializeProperty(entry, ref this.name);
                        break;
                    case "PathMargin":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        // Assigned to the field directly, bypassing the setter's notification.
                        this.pathMargin = (Padding)Utils.DeserializeProperty(entry, typeof(Padding), Constants.Default_PathMargin);
                        break;
                    case "SnapToPosition":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        this.SnapToPosition = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), DefaultableBoolean.Default);
                        break;
                    case "Tag":
                        if (!categoryLookup[PropertyCategories.PathGeneral])
                            break;

                        // Tag is read as an arbitrary object, not as a fixed type.
                        this.Tag = Utils.DeserializeObjectProperty(entry);
                        break;
                    case "OpacityStops":
                        if (!categoryLookup[PropertyCategories.PathOpacityStops])
                            break;

                        // The deserialized collection is assigned straight to the field instead of
                        // going through the lazy getter.
                        this.opacityStops = (PathOpacityStopsCollection)Utils.DeserializeProperty(entry, typeof(PathOpacityStopsCollection), null);
                        break;
                    case "ScalingStops":
                        if (!categoryLookup[PropertyCategories.PathScalingStops])
                            break;

                        this.scalingStops = (PathScalingStopsCollection)Utils.DeserializeProperty(entry, typeof(PathScalingStopsCollection), null);
                        break;
                    case "PathPoints":
                        if (!categoryLookup[PropertyCategories.PathData])
                            break;

                        // Points and types are held in locals until all entries have been read,
                        // because the path can only be built once both arrays are available.
                        pathPoints = (PointF[])Utils.DeserializeProperty(entry, typeof(PointF[]), null);
                        break;
                    case "PathTypes":
                        if (!categoryLookup[PropertyCategories.PathData])
                            break;

                        pathTypes = (byte[])Utils.DeserializeProperty(entry, typeof(byte[]), null);
                        break;
                }
            }

            // The path is rebuilt only when both arrays arrived. If either one is missing, or
            // PathData was filtered out, the instance gets an empty path, so graphicsPath is never
            // null after construction.
            if (pathPoints != null && pathTypes != null)
                this.graphicsPath = new GraphicsPath(pathPoints, pathTypes);
            else
                this.graphicsPath = new GraphicsPath();
        }

        #endregion // CTOR (deserialize)

        #region OnDeserialization

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Forwards the interface callback to a protected virtual hook. The hook is empty here
            // and gives subclasses a place for work after deserialization.
            this.OnDeserialization(sender);
        }

        /// <summary>
        /// Overridable method called after the object is deserialized.
        /// </summary>
        /// <param name="sender">The sender object from IDeserializationCallback</param>
        protected virtual void OnDeserialization(object sender)
        {
        }
        #endregion // OnDeserialization

        #region Load/Save

        #region SaveAsXml (Overloads)
        public void SaveAsXml(System.IO.Stream stream)
        {
            // The XML overloads without a category argument save every category.
            this.SaveAsXml(stream, PropertyCategories.All);
        }

        public void SaveAsXml(string filename)
        {
            this.SaveAsXml(filename, PropertyCategories.All);
        }

        public void SaveAsXml(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            this.SaveAsXmlHelper(stream, propertyCategories);
        }

        public void SaveAsXml(string filename, PropertyCategories propertyCategories)
        {
            // FileMode.Create replaces any existing file. The finally block closes the stream even
            // when serialization throws.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            try
            {
                this.SaveAsXmlHelper(fs, propertyCategories);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion //SaveAsXml

        #region LoadFromXml (Overloads)
        public void LoadFromXml(System.IO.Stream stream)
        {
            // The loading overloads without a category argument apply every category from the
            // file.
            this.LoadFromXml(stream, PropertyCategories.All);
        }

        public void LoadFromXml(string filename)
        {
            this.LoadFromXml(filename, PropertyCategories.All);
        }

        public void LoadFromXml(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            this.LoadFromXmlHelper(stream, propertyCategories);
        }

        public void LoadFromXml(string filename, PropertyCategories propertyCategories)
        {
            // FileMode.Open requires the file to exist. The stream is closed in the finally block
            // whether or not the load succeeds.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            try
            {
                this.LoadFromXmlHelper(fs, propertyCategories);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion //LoadFromXml

        #region LoadFromXmlHelper
        private void LoadFromXmlHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            System.Runtime.Serialization.IFormatter formater = null;
            CarouselPath path = null;

            // Simple assembly format ignores assembly version details when type names are
            // resolved. The binder set below can redirect the stored type names during that
            // lookup.
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter
                = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
            soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            formater = soapFormatter;

            formater.Binder = new CarouselPathBinder();
            try
            {
                // A result that is not a CarouselPath becomes null through the as operator, and
                // the load then ends without changing this instance.
                path = formater.Deserialize(stream) as CarouselPath;
            }
            catch (Exception ex)
            {
                // Any deserialization failure is wrapped in an ApplicationException that keeps the
                // original exception as its inner exception.
                throw new ApplicationException(Shared.SR.GetString("LE_V2_Exception_42"), ex);
            }

            if (path != null)
            {
                // Only the requested categories are reset and copied, so a load limited to
                // PathOpacityStops replaces the opacity stops and leaves the geometry and settings
                // as they were. InitializeFrom resets the same categories again before copying.
                this.Reset(propertyCategories);
                this.InitializeFrom(path, propertyCategories);
            }
        }
        #endregion //LoadFromXmlHelper

        #region SaveAsXmlHelper
        private void SaveAsXmlHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // The categories travel in the streaming context of type Persistence. The temporary
            // instance is deserialized with the loading formatter's own context, so filtering on
            // load is done by Reset and InitializeFrom.
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter
                = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter
                (null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            try
            {
                // Serializes this instance through ISerializable.GetObjectData and wraps any
                // failure in an ApplicationException.
                formatter.Serialize(stream, this);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(Shared.SR.GetString("LE_V2_Exception_43"), ex);
            }
        }
        #endregion //SaveAsXmlHelper

        #region SaveAsBinary (Overloads)
        public void SaveAsBinary(System.IO.Stream stream)
        {
            // The binary save overloads without a category argument use PropertyCategories.Path,
            // while the XML save overloads use All.
            this.SaveAsBinary(stream, PropertyCategories.Path);
        }

        public void SaveAsBinary(string filename)
        {
            this.SaveAsBinary(filename, PropertyCategories.Path);
        }

        public void SaveAsBinary(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            this.SaveAsBinaryHelper(stream, propertyCategories);
        }

        public void SaveAsBinary(string filename, PropertyCategories propertyCategories)
        {
            // Creates or overwrites the file and closes it in the finally block.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            try
            {
                this.SaveAsBinaryHelper(fs, propertyCategories);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion //SaveAsBinary

        #region LoadFromBinary (Overloads)
        public void LoadFromBinary(System.IO.Stream stream)
        {
            // The binary load overloads without a category argument apply All categories.
            this.LoadFromBinary(stream, PropertyCategories.All);
        }

        public void LoadFromBinary(string filename)
        {
            this.LoadFromBinary(filename, PropertyCategories.All);
        }

        public void LoadFromBinary(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            this.LoadFromBinaryHelper(stream, propertyCategories);
        }

        public void LoadFromBinary(string filename, PropertyCategories propertyCategories)
        {
            // Opens an existing file for reading and closes it in the finally block.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            try
            {
                this.LoadFromBinaryHelper(fs, propertyCategories);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion //LoadFromBinary

        #region LoadFromBinaryHelper
        private void LoadFromBinaryHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            System.Runtime.Serialization.IFormatter formater = null;
            CarouselPath path = null;

            // Follows the same steps as the XML loader: simple assembly format, the same binder,
            // exception wrapping, then Reset and InitializeFrom.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            formater = binaryFormatter;

            formater.Binder = new CarouselPathBinder();
            try
            {
                // The as operator turns a result of another type into null, so such a load leaves
                // this instance unchanged.
                path = formater.Deserialize(stream) as CarouselPath;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(Shared.SR.GetString("LE_V2_Exception_42"), ex);
            }

            if (path != null)
            {
                this.Reset(propertyCategories);
                this.InitializeFrom(path, propertyCategories);
            }
        }
        #endregion //LoadFromBinaryHelper

        #region SaveAsBinaryHelper
        private void SaveAsBinaryHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // The categories are passed in the streaming context. Any serialization failure is
            // wrapped in an ApplicationException.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter
                (null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            try
            {
                formatter.Serialize(stream, this);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(Shared.SR.GetString("LE_V2_Exception_43"), ex);
            }
        }
        #endregion //SaveAsBinaryHelper

        #endregion // Load/Save

        #endregion // Serialization

        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// Copies the selected categories from another instance into this one. The opening Reset
        /// clears the target first, so the stops are replaced rather than appended and settings
        /// outside the source's values go back to their defaults. A null source simply leaves the
        /// reset categories at their defaults.
        /// </summary>
        internal void InitializeFrom(CarouselPath path, PropertyCategories propertyCategories = PropertyCategories.All)
        {
            this.Reset(propertyCategories);

            if (path != null)
            {
                if ((PropertyCategories.PathGeneral & propertyCategories) != 0)
                {
                    // The values are copied through the setters, so validation and change
                    // notification happen for each one that differs.
                    this.ItemSlots = path.ItemSlots;
                    this.AnimationFrames = path.AnimationFrames;
                    this.ItemRenderingOrder = path.ItemRenderingOrder;
                    this.ItemWrapping = path.ItemWrapping;
                    this.Name = path.Name;
                    this.PathMargin = path.PathMargin;
                    this.SnapToPosition = path.SnapToPosition;
                    this.Tag = path.Tag;
                }

                if ((PropertyCategories.PathOpacityStops & propertyCategories) != 0)
                {
                    // Reading path.OpacityStops creates an empty collection on the source if it
                    // had none. Each stop is cloned, so the two instances never share stop
                    // objects.
                    foreach (PathOpacityStop stop in path.OpacityStops)
                        this.OpacityStops.Add((PathOpacityStop)stop.Clone());
                }

                if ((PropertyCategories.PathScalingStops & propertyCategories) != 0)
                {
                    // Scaling stops are cloned one by one, in the same way as the opacity stops.
                    foreach (PathScalingStop stop in path.ScalingStops)
                        this.ScalingStops.Add((PathScalingStop)stop.Clone());
                }

                // Geometry is copied only when the source has points. An empty source leaves this
                // path empty, because Reset already cleared it when PathData was among the
                // selected categories.
                if ((PropertyCategories.PathData & propertyCategories) != 0 && path.PointCount > 0)
                {
                    this.graphicsPath = new GraphicsPath(path.PathPoints, path.PathTypes);
                    this.NotifyPropChange(PropertyIds.PathData);
                }
            }
        }

        #endregion //InitializeFrom

        #region CanSortItems

        /// <summary>
        /// Reports whether items can be ordered by the given criterion. Opacity and Scale each need
        /// at least two stops, because one stop gives every item the same value. Default and any
        /// other value return false, which is why ItemRenderingOrderResolved never passes Default
        /// to this method.
        /// </summary>
        internal Boolean CanSortItems(ItemRenderingOrder order)
        {
            switch (order)
            {
                case ItemRenderingOrder.Linear:
                    return true;
                case ItemRenderingOrder.Opacity:
                    return this.opacityStops != null && this.opacityStops.Count > 1;
                case ItemRenderingOrder.Scale:
                    return this.scalingStops != null && this.scalingStops.Count > 1;
                default:
                    return false;
            }
        }
       
        #endregion // CanSortItems

        #region CarouselPathTypeConverter

        /// <summary>
        /// Type converter for <see cref="CarouselPath"/>.
        /// </summary>
        public sealed class CarouselPathTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object of one type to the type of this converter.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used (optionally) to get additional information about
            /// the environment from which this converter is being invoked.</param>
            /// <param name="destinationType">A <see cref="Type"/> representing the type you want to convert to</param>
            /// <returns>True is the type can be converted.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor support lets designer code generation rebuild a path through
                // a constructor call.
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used (optionally) to get additional information about
            /// the environment from which this converter is being invoked.</param>
            /// <param name="culture">Culture info</param>
            /// <param name="value">Value to convert</param>
            /// <param name="destinationType">Type to convert the return value to</param>
            /// <returns>The object that was created</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));

                // The constructor signature is built to match the data. A named path uses (string,
                // PointF[], byte[]) and an unnamed one uses (PointF[], byte[]), both of which are
                // public constructors of this class.
                if (destinationType == typeof(InstanceDescriptor) &&
                    value is CarouselPath)
                {
                    CarouselPath path = (CarouselPath)value;

                    ConstructorInfo ci;
                    List<Type> parameterTypes = new List<Type>();
                    List<object> parameterValues = new List<object>();

                    if (path.ShouldSerializeName())
                    {
                        parameterTypes.Add(typeof(string));
                        parameterValues.Add(path.Name);
                    }

                    parameterTypes.Add(typeof(PointF[]));
                    parameterValues.Add(path.PathPoints);

                    parameterTypes.Add(typeof(byte[]));
                    parameterValues.Add(path.PathTypes);

                    // The lookup uses the runtime type, so a subclass must declare a public
                    // constructor with the same parameter types. Otherwise ci is null and the base
                    // conversion is used instead.
                    ci = ((Object)path).GetType().GetConstructor(parameterTypes.ToArray());

                    if (ci != null)
                    {
                        // The InstanceDescriptor is marked complete only when no setting beyond
                        // name and geometry differs from its default. In that case the designer
                        // needs to emit nothing more than the constructor call.
                        bool empty = !path.ShouldSerializeHelper(true);

                        return new InstanceDescriptor(ci, parameterValues.ToArray(), empty);
                    }
                }

                // Any other destination type, or a value that is not a CarouselPath, is handled by
                // the base ExpandableObjectConverter.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion // CarouselPathTypeConverter
    }
}

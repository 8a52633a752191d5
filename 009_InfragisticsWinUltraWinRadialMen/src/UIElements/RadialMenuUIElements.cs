using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// A part of a tool's wedge (inner area, drill-down button, colour well, gauge track ...): it covers the
	/// path the wedge metrics give for its part, hit-tests on that path and clicks its tool.
	/// </summary>
	public abstract class WedgePartUIElementBase : ButtonUIElementBase
	{
		private int wedgeIndex;
		private int wedgeSpan;

		protected WedgePartUIElementBase(int wedgeIndex, int wedgeSpan, UIElement parent)
			: base(parent)
		{
			this.Initialize(wedgeIndex, wedgeSpan);
		}

		internal protected void Initialize(int wedgeIndex, int wedgeSpan)
		{
			this.wedgeIndex = wedgeIndex;
			// A span of zero or less is treated as 1.
			this.wedgeSpan = Math.Max(1, wedgeSpan);
		}

		/// <summary>Which part of the wedge the element is.</summary>
		internal abstract WedgeParts WedgePart { get; }

		/// <summary>Whether a click on the element clicks its tool.</summary>
		internal virtual bool TriggersToolClick()
		{
			return true;
		}

		public int WedgeIndex { get { return this.wedgeIndex; } }
		public int WedgeSpan { get { return this.wedgeSpan; } }

		public RadialMenuTool Tool
		{
			get
			{
				// The tool comes from the nearest tool element above this part; it is null outside
				// one.
				RadialMenuToolUIElement toolElement = this.GetAncestor(typeof(RadialMenuToolUIElement)) as RadialMenuToolUIElement;
				return toolElement == null ? null : toolElement.Tool;
			}
		}

		internal IUltraRadialMenuForm RadialMenuForm
		{
			get { return this.Control as IUltraRadialMenuForm; }
		}

		internal UltraRadialMenu RadialMenu
		{
			get
			{
				IUltraRadialMenuForm form = this.RadialMenuForm;
				return form == null ? null : form.RadialMenu;
			}
		}

		internal GraphicsPathMenuMetrics MenuMetrics
		{
			get { return this.RadialMenu.MenuSettings.Metrics; }
		}

		internal MenuMetrics<GraphicsPathBuilder>.WedgeMetrics WedgeMetrics
		{
			get
			{
				RadialMenuNumericGaugeTool gauge = this.Tool as RadialMenuNumericGaugeTool;
				WedgeSpanInfo span = new WedgeSpanInfo(this.wedgeIndex, this.wedgeSpan);
				// A gauge's wedge metrics depend on its tickmark values, so they are passed in on
				// every access.
				return gauge == null ? this.MenuMetrics.GetWedgeMetrics(span) : this.MenuMetrics.GetWedgeMetrics(span, gauge.TickmarkValues);
			}
		}

		/// <summary>The element's outline: its part's path in the wedge metrics.</summary>
		public override GraphicsPath Path
		{
			get { return this.WedgeMetrics.GetWedgePath(this.WedgePart).GraphicsPath; }
		}

		public override bool Contains(Point point, bool ignoreClipping)
		{
			GraphicsPath path = this.Path;
			// A null or empty path falls back to the element's rectangle for hit-testing.
			return path != null && path.PointCount > 0 ? path.IsVisible(point) : base.Contains(point, ignoreClipping);
		}

		/// <summary>True while the mouse is pressed on the element.</summary>
		public bool IsMouseDown
		{
			get { return this.IsPressed; }
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(ref drawParams.AppearanceData, this.Path, this.Enabled, true);
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(this.BorderStyle, this.Path, drawParams.AppearanceData.BorderColor);
		}

		protected override bool ButtonClick()
		{
			RadialMenuTool tool = this.Tool;
			// The click counts as handled even when no tool click is performed.
			if (this.TriggersToolClick() && tool != null && tool.EnabledResolved)
				tool.PerformToolClick();
			return true;
		}

		/// <summary>Sizes the element to the bounds of its path.</summary>
		internal void PositionInWedge()
		{
			this.Rect = Rectangle.Round(this.WedgeMetrics.GetWedgeRect(this.WedgePart));
		}
	}

	/// <summary>The inner area of a tool's wedge, showing the tool's image and text.</summary>
	public class InnerToolAreaUIElement : InnerToolAreaUIElementBase
	{
		private ImageAndTextUIElementEx imageAndTextElement;

		public InnerToolAreaUIElement(int wedgeIndex, int wedgeSpan, RadialMenuToolUIElement parent)
			: base(wedgeIndex, wedgeSpan, parent)
		{
		}

		internal override WedgeParts WedgePart { get { return WedgeParts.InnerToolArea; } }

		protected override void PositionChildElements()
		{
			// The children are rebuilt on every layout; the image and text element is created once
			// and then reused.
			this.ChildElements.Clear();
			RadialMenuTool tool = this.Tool;
			if (tool == null || !tool.ShouldShowImageAndText())
				return;
			if (this.imageAndTextElement == null)
				this.imageAndTextElement = tool.CreateImageAndTextUIElement(this);
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.Image;
			this.RadialMenu.ResolveToolAppearance(tool, ref appearance, ref requested);
			this.imageAndTextElement.Image = appearance.GetImage(this.RadialMenu.ImageList);
			this.imageAndTextElement.Text = tool.Text;
			// the text and image sit in the middle of the wedge's tool area
			PointF center = this.WedgeMetrics.GetCenterPoint(WedgeParts.ToolArea);
			Rectangle area = this.Rect;
			// The width is two thirds of the area, at least 24 but never more than the area. An
			// area 90 wide gives 60, 30 wide gives 24, and 20 wide gives 20.
			int width = Math.Min(area.Width, Math.Max(24, area.Width * 2 / 3));
			// The rectangle is centered on the tool area's center point and is half the area's
			// height, at least 1.
			Rectangle rect = new Rectangle((int)(center.X - width / 2f), (int)(center.Y - area.Height / 4f), width, Math.Max(1, area.Height / 2));
			// The intersection keeps the image and text inside the element.
			this.imageAndTextElement.Rect = Rectangle.Intersect(rect, area);
			this.ChildElements.Add(this.imageAndTextElement);
		}
	}

	/// <summary>The inner area of a numeric gauge tool, where the gauge track is drawn.</summary>
	public class NumericGaugeAreaUIElement : InnerToolAreaUIElementBase
	{
		private NumericGaugeTrackUIElement trackElement;

		public NumericGaugeAreaUIElement(int wedgeIndex, int wedgeSpan, RadialMenuToolUIElement parent)
			: base(wedgeIndex, wedgeSpan, parent)
		{
		}

		internal override WedgeParts WedgePart { get { return WedgeParts.NumericGaugeArea; } }

		/// <summary>The gauge's track (with its tickmarks and needles) lies inside the area.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if (this.trackElement == null)
				this.trackElement = new NumericGaugeTrackUIElement(this.WedgeIndex, this.WedgeSpan, this);
			this.trackElement.PositionInWedge();
			this.ChildElements.Add(this.trackElement);
		}
	}

	/// <summary>The button in the outer ring that drills into a tool's children.</summary>
	public class DrillDownButtonUIElement : WedgePartUIElementBase
	{
		public DrillDownButtonUIElement(int wedgeIndex, int wedgeSpan, RadialMenuToolUIElement parent)
			: base(wedgeIndex, wedgeSpan, parent)
		{
		}

		internal override WedgeParts WedgePart { get { return WedgeParts.DrillDownButton; } }

		internal override bool TriggersToolClick()
		{
			// Its own ButtonClick drills down instead of clicking the tool.
			return false;
		}

		public override bool Enabled
		{
			get { return this.Tool != null && this.Tool.EnabledResolved && this.Tool.DrillDownButtonEnabledResolved; }
			// Assignments are ignored, because the enabled state always comes from the tool.
			set { }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.RadialMenu.ResolveDrillDownButtonAppearance(this.Tool, this.IsHotTracked, ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// the arrow points outward, at the middle angle of the wedge
			float angle = (float)WedgeMetricsUtilities.DegreesFromRadians(this.WedgeMetrics.GetCenterAngleInRadians());
			Image arrow = this.RadialMenu.GetCachedDrillDownButtonImage(angle, drawParams.ForeColor);
			PointF center = this.WedgeMetrics.GetCenterPoint(WedgeParts.DrillDownButton);
			// The arrow is centered on the button's center point.
			drawParams.Graphics.DrawImage(arrow, center.X - arrow.Width / 2f, center.Y - arrow.Height / 2f);
		}

		protected override bool ButtonClick()
		{
			if (this.Enabled)
				this.Tool.PerformDrillDown();
			return true;
		}
	}

	/// <summary>The image and text of a numeric tool, with its value as the text when the value label shows.</summary>
	public class NumericToolImageAndTextUIElement : ImageAndTextUIElementEx
	{
		public NumericToolImageAndTextUIElement(InnerToolAreaUIElement parent)
			: base(parent)
		{
		}

		protected override void PositionChildElements()
		{
			RadialMenuNumericTool tool = null;
			InnerToolAreaUIElement area = this.Parent as InnerToolAreaUIElement;
			if (area != null)
				tool = area.Tool as RadialMenuNumericTool;
			if (tool != null && tool.NumericToolValueLabelVisibleResolved)
				this.Text = tool.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
			base.PositionChildElements();
		}
	}

	/// <summary>A tool's wedge (or wedges): the element that holds the parts of the tool's wedge.</summary>
	public class RadialMenuToolUIElement : ButtonUIElementBase
	{
		private readonly RadialMenuTool tool;
		private readonly int wedgeIndex;

		public RadialMenuToolUIElement(RadialMenuTool tool, int wedgeIndex, UltraRadialMenuFormUIElement parent)
			: base(parent)
		{
			this.tool = tool;
			this.wedgeIndex = wedgeIndex;
		}

		public RadialMenuTool Tool { get { return this.tool; } }
		public int WedgeIndex { get { return this.wedgeIndex; } }

		public override object PrimaryContext
		{
			get { return this.tool; }
		}

		private UltraRadialMenu RadialMenu
		{
			get
			{
				IUltraRadialMenuForm form = this.Control as IUltraRadialMenuForm;
				return form == null ? null : form.RadialMenu;
			}
		}

		private MenuMetrics<GraphicsPathBuilder>.WedgeMetrics WedgeMetrics
		{
			get
			{
				WedgeSpanInfo span = new WedgeSpanInfo(this.wedgeIndex, this.tool.WedgeSpanResolved);
				RadialMenuNumericGaugeTool gauge = this.tool as RadialMenuNumericGaugeTool;
				GraphicsPathMenuMetrics metrics = this.RadialMenu.MenuSettings.Metrics;
				return gauge == null ? metrics.GetWedgeMetrics(span) : metrics.GetWedgeMetrics(span, gauge.TickmarkValues);
			}
		}

		public override GraphicsPath Path
		{
			get { return this.WedgeMetrics.GetWedgePath(WedgeParts.Wedge).GraphicsPath; }
		}

		public override bool Contains(Point point, bool ignoreClipping)
		{
			GraphicsPath path = this.Path;
			return path.PointCount > 0 ? path.IsVisible(point) : base.Contains(point, ignoreClipping);
		}

		public override bool Enabled
		{
			get { return this.tool.EnabledResolved; }
			set { }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// the wedge itself is drawn by its parts and the ring behind it
			requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.Image);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(this.tool.BorderStyleResolved, this.Path, drawParams.AppearanceData.BorderColor);
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			// The element's rectangle is the bounds of the whole wedge, set before its parts size
			// themselves inside it.
			this.Rect = Rectangle.Round(this.WedgeMetrics.GetWedgeRect(WedgeParts.Wedge));
			int span = this.tool.WedgeSpanResolved;
			UltraRadialMenu radialMenu = this.RadialMenu;

			// The outer colour well comes on top of the inner part, and the inner colour well
			// takes the place of the inner area. Gauge tools get the gauge area instead.
			if (this.tool.ShouldShowOuterColorWell())
				this.Add(new ColorWellUIElement(this.wedgeIndex, span, true, this));
			if (this.tool.ShouldShowColorWellInner())
				this.Add(new ColorWellUIElement(this.wedgeIndex, span, false, this));
			else if (this.tool is RadialMenuNumericGaugeTool)
			{
				this.Add(new NumericGaugeAreaUIElement(this.wedgeIndex, span, this));
			}
			else
				this.Add(new InnerToolAreaUIElement(this.wedgeIndex, span, this));
			if (this.tool.ShouldShowDrillDownButton())
				this.Add(new DrillDownButtonUIElement(this.wedgeIndex, span, this));
			if (RadialMenuUtilities.GetColorWellParentPreviewTool(radialMenu, this.tool) != null)
				this.Add(new ColorWellParentPreviewUIElement(this.wedgeIndex, span, this));
		}

		private void Add(WedgePartUIElementBase part)
		{
			part.PositionInWedge();
			this.ChildElements.Add(part);
		}

		protected override bool ButtonClick()
		{
			if (this.tool.EnabledResolved)
				this.tool.PerformToolClick();
			return true;
		}

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			if (this.RadialMenu != null)
				this.RadialMenu.ShowToolTip(this.tool);
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			if (this.RadialMenu != null)
				this.RadialMenu.HideToolTip();
		}
	}

	/// <summary>
	/// The element of the menu's form: it draws the rings, places the center button and, while the menu is
	/// expanded, one element per tool on the wedges of the center tool; it maps keys to the menu's actions.
	/// </summary>
	public class UltraRadialMenuFormUIElement : ControlUIElementBase
	{
		private readonly UltraRadialMenu radialMenu;
		private CenterButtonUIElement centerButton;

		public UltraRadialMenuFormUIElement(Control control, UltraRadialMenu radialMenu)
			: base(control, radialMenu)
		{
			this.radialMenu = radialMenu;
		}

		public UltraRadialMenu RadialMenu { get { return this.radialMenu; } }

		private GraphicsPathMenuMetrics MenuMetrics
		{
			get { return this.radialMenu.MenuSettings.Metrics; }
		}

		public override GraphicsPath Path
		{
			get { return this.MenuMetrics.GetMenuPath(MenuParts.Menu).GraphicsPath; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.radialMenu.ResolveMenuAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// The rings are drawn only while the menu is expanded.
			if (!this.radialMenu.Expanded)
				return;
			// The outer ring is filled first, so the inner ring is drawn over it.
			this.FillPart(ref drawParams, MenuParts.OuterRing, true);
			this.FillPart(ref drawParams, MenuParts.InnerRing, false);
		}

		private void FillPart(ref UIElementDrawParams drawParams, MenuParts part, bool outer)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.AllRenderFlags;
			if (outer)
				this.radialMenu.ResolveOuterRingAppearance(ref appearance, ref requested);
			else
				this.radialMenu.ResolveInnerRingAppearance(ref appearance, ref requested);
			GraphicsPath path = this.MenuMetrics.GetMenuPath(part).GraphicsPath;
			drawParams.DrawBackColor(ref appearance, path, true, true);
			UIElementBorderStyle border = outer ? this.radialMenu.BorderStyleOuterRingResolved : this.radialMenu.BorderStyleInnerRingResolved;
			drawParams.DrawBorders(border, path, appearance.BorderColor);
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if (this.radialMenu.Expanded && this.radialMenu.CenterTool != null)
			{
				WedgePlaceHolder[] holders = this.radialMenu.WedgePlaceHolders;
				for (int i = 0; i < holders.Length; i++)
				{
					WedgePlaceHolder holder = holders[i];
					// A tool spanning several wedges fills several holders; only its first one
					// creates the tool element, at that wedge's index.
					if (holder == null || holder.IndexInTool != 0)
						continue;
					RadialMenuToolUIElement toolElement = holder.Tool.CreateUIElement(i, this);
					// The tool element replaces this rectangle with its wedge's bounds when it
					// lays out its children.
					toolElement.Rect = this.Rect;
					this.ChildElements.Add(toolElement);
				}
			}
			// The center button is created once and added after the tools as the last child.
			if (this.centerButton == null)
				this.centerButton = new CenterButtonUIElement(this);
			this.centerButton.Rect = Rectangle.Round(this.MenuMetrics.GetMenuPath(MenuParts.CenterButton).GetBounds());
			this.ChildElements.Add(this.centerButton);
		}

		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.radialMenu.KeyActionMappings; }
		}

		protected override long CurrentState
		{
			get { return (long)this.radialMenu.CurrentState; }
		}

		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return this.radialMenu.PerformKeyAction(actionCode, shift, control);
		}

		/// <summary>Runs the action mapped to the key; the key is handled when one ran.</summary>
		internal void ProcessKeyMessage(KeyEventArgs keyData)
		{
			// The key is marked handled only when a mapped action ran.
			if (this.ProcessKeyDown(keyData))
				keyData.Handled = true;
		}

		internal bool IsKeyMapped(KeyEventArgs keyData)
		{
			// Mappings are checked against the menu's current state, so the same key may be mapped
			// in one state and not in another.
			return this.radialMenu.KeyActionMappings.IsKeyMapped(keyData.KeyCode, (long)this.radialMenu.CurrentState);
		}
	}
}

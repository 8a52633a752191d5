/*
 * Integer-valued radial menu tools. The abstract base keeps the value and writes it to a layout
 * only when it is not zero. On a real change it notifies listeners and raises the menu's
 * ToolValueChanged event. The gauge tool adds a tickmark collection: the number of tickmarks sets
 * how many wedges it spans, and their values give its minimum and maximum. While the gauge is
 * hot-tracked, the value under the mouse is held separately, and a click copies it into Value
 * before the ordinary tool click runs. Track and needle colours come from the tool's own settings
 * when set there, otherwise from the menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>A tool that holds an integer value; a change of it raises the menu's ToolValueChanged event.</summary>
	[Serializable]
	public abstract class RadialMenuNumericToolBase : RadialMenuTool
	{
		protected const int DEFAULT_Value = 0;

		private int value = DEFAULT_Value;

		protected RadialMenuNumericToolBase(string key, int value)
			: base(key)
		{
			this.value = value;
		}

		protected RadialMenuNumericToolBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base constructor reads the same entries, and only "Value" is picked out here.
			// When it is missing the field stays 0, which matches GetObjectData leaving a zero
			// value out.
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Value")
					Utils.DeserializeProperty(entry, ref this.value);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Only a non-zero value is written, so a layout holding no "Value" entry reads back as
			// 0.
			if (this.ShouldSerializeValue())
				Utils.SerializeProperty(info, "Value", this.value);
		}

		/// <summary>The tool's value.</summary>
		public virtual int Value
		{
			get { return this.value; }
			set
			{
				// Assigning the current value returns here, so neither the property change nor
				// ToolValueChanged fires for it.
				if (this.value == value)
					return;
				this.value = value;
				// Listeners hear of the change before the menu event is raised; a tool that is not
				// on a menu only notifies.
				this.NotifyPropChange(ToolPropertyIds.Value);
				UltraRadialMenu radialMenu = this.RadialMenu;
				if (radialMenu != null)
					radialMenu.FireEvent(RadialMenuEventIds.ToolValueChanged, new RadialMenuToolValueChangedEventArgs(this));
			}
		}

		protected bool ShouldSerializeValue()
		{
			return this.value != DEFAULT_Value;
		}

		public void ResetValue()
		{
			// Goes through the setter, so resetting a non-zero value raises the same notifications
			// as any other change.
			this.Value = DEFAULT_Value;
		}

		internal override bool ShouldSerializeHelper(bool typeConverter = false)
		{
			return this.ShouldSerializeValue() || base.ShouldSerializeHelper(typeConverter);
		}
	}

	/// <summary>
	/// A tool shown as a gauge over its tickmarks: each tickmark takes one wedge, the value is one of the
	/// tickmarks' values (between the smallest and the largest), and the needle shows it.
	/// </summary>
	[Serializable]
	public class RadialMenuNumericGaugeTool : RadialMenuNumericToolBase
	{
		/// <summary>
		/// Created on the first read of Tickmarks. GetObjectData leaves a null or empty collection
		/// out of the layout.
		/// </summary>
		private NumericGaugeToolTickmarksCollection tickmarks;
		/// <summary>
		/// Not written to a layout, so a loaded gauge starts with no hot-track value.
		/// </summary>
		[NonSerialized]
		private int? hotTrackValue;

		public RadialMenuNumericGaugeTool() : this(null, DEFAULT_Value) { }

		public RadialMenuNumericGaugeTool(string key) : this(key, DEFAULT_Value) { }

		public RadialMenuNumericGaugeTool(string key, int value)
			: base(key, value)
		{
		}

		protected RadialMenuNumericGaugeTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Tickmarks")
					Utils.DeserializeProperty(entry, ref this.tickmarks);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (this.tickmarks != null && this.tickmarks.Count > 0)
				Utils.SerializeProperty(info, "Tickmarks", this.tickmarks);
		}

		/// <summary>The gauge's tickmarks, one per wedge.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NumericGaugeToolTickmarksCollection Tickmarks
		{
			get
			{
				if (this.tickmarks == null)
				{
					this.tickmarks = new NumericGaugeToolTickmarksCollection(this);
					// Hooking the new collection passes tickmark changes on through the tool's own
					// property change notifications.
					this.tickmarks.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.tickmarks;
			}
		}

		/// <summary>The tickmark values in order (what the gauge metrics are built from).</summary>
		internal int[] TickmarkValues
		{
			get
			{
				// Reads the field rather than Tickmarks, so asking for the values never creates
				// the collection; with no tickmarks the array is empty.
				int count = this.tickmarks == null ? 0 : this.tickmarks.Count;
				int[] values = new int[count];
				for (int i = 0; i < count; i++)
					values[i] = this.tickmarks[i].Value;
				return values;
			}
		}

		public int MinValue
		{
			get
			{
				int[] values = this.TickmarkValues;
				// With no tickmarks both MinValue and MaxValue are 0. For tickmark values 10, 0,
				// 50 in that order, MinValue is 0 and MaxValue 50, since the array keeps
				// collection order and is not sorted.
				if (values.Length == 0)
					return DEFAULT_Value;
				int min = values[0];
				foreach (int v in values)
					min = Math.Min(min, v);
				return min;
			}
		}

		public int MaxValue
		{
			get
			{
				int[] values = this.TickmarkValues;
				if (values.Length == 0)
					return DEFAULT_Value;
				int max = values[0];
				foreach (int v in values)
					max = Math.Max(max, v);
				return max;
			}
		}

		/// <summary>The value under the mouse while the gauge is hot-tracked (null elsewhere).</summary>
		internal int? HotTrackValue
		{
			get { return this.hotTrackValue; }
			set { this.hotTrackValue = value; }
		}

		/// <summary>One wedge per tickmark (at least one).</summary>
		internal override int WedgeSpanResolved
		{
			// For example, five tickmarks span five wedges, and a gauge with none still takes one.
			get { return Math.Max(1, this.tickmarks == null ? 0 : this.tickmarks.Count); }
		}

		/// <summary>A click on the gauge sets the value under the mouse, then clicks the tool.</summary>
		internal protected override void PerformToolClick()
		{
			// The value is set first, so ToolValueChanged (when the value differs) is raised
			// before the click itself.
			if (this.hotTrackValue.HasValue)
				this.Value = this.hotTrackValue.Value;
			base.PerformToolClick();
		}

		private Color Resolve(Func<ToolSettings, bool> isSet, Func<ToolSettings, Color> value, Color menuValue)
		{
			// A tool-level colour is used only when the tool has settings and that colour is set
			// in them; otherwise the menu's resolved colour is returned.
			if (this.HasToolSettings && isSet(this.ToolSettings))
				return value(this.ToolSettings);
			return menuValue;
		}

		internal Color TrackColor1Resolved
		{
			get { return this.Resolve(s => s.ShouldSerializeNumericGaugeToolTrackColor1(), s => s.NumericGaugeToolTrackColor1, this.RadialMenu.NumericGaugeToolTrackColor1Resolved); }
		}

		internal Color TrackColor2Resolved
		{
			get { return this.Resolve(s => s.ShouldSerializeNumericGaugeToolTrackColor2(), s => s.NumericGaugeToolTrackColor2, this.RadialMenu.NumericGaugeToolTrackColor2Resolved); }
		}

		internal Color ValueColorResolved
		{
			get { return this.Resolve(s => s.ShouldSerializeNumericGaugeToolValueNeedleColor(), s => s.NumericGaugeToolValueNeedleColor, this.RadialMenu.NumericGaugeToolValueNeedleColorResolved); }
		}

		internal Color HotTrackColorResolved
		{
			get { return this.Resolve(s => s.ShouldSerializeNumericGaugeToolHotTrackNeedleColor(), s => s.NumericGaugeToolHotTrackNeedleColor, this.RadialMenu.NumericGaugeToolHotTrackNeedleColorResolved); }
		}

		/// <summary>The rest of a tickmark label's appearance, from the tool's and the menu's settings.</summary>
		internal void ResolveTickmarkLabelAppearance(NumericGaugeToolTickmark tickmark, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.RadialMenu.ResolveNumericToolTickmarkLabelAppearance(this, ref appearance, ref requestedProps);
		}
	}
}

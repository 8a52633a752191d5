// Plain stand-in for the gauge control (Infragistics.Win.UltraWinGauge.UltraGauge) at the level of the
// object model behind the gauge designer: it holds the gauges, annotations and effects, saves and loads
// them as presets, and keeps the designer's selection. It draws only its background (no gauge engine),
// so it raises no primitive mouse events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Win.UltraWinGauge
{
	[ToolboxItem(true)]
	public class UltraGauge : Control, IGaugeComponent
	{
		private readonly GaugeCollection gauges;
		private readonly GaugeAnnotationCollection annotations;
		private readonly GaugeEffectCollection effects;
		private readonly GaugeDesignInteraction designInteraction = new GaugeDesignInteraction();

		/// <summary>Raised when a mouse button goes down over a drawn element of a gauge.</summary>
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseDown;

		/// <summary>Raised when a mouse button goes up over a drawn element of a gauge.</summary>
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseUp;

		public UltraGauge()
		{
			this.gauges = new GaugeCollection(this);
			this.annotations = new GaugeAnnotationCollection(this);
			this.effects = new GaugeEffectCollection(this);
		}

		public GaugeCollection Gauges
		{
			get { return this.gauges; }
		}

		public GaugeAnnotationCollection Annotations
		{
			get { return this.annotations; }
		}

		public GaugeEffectCollection Effects
		{
			get { return this.effects; }
		}

		/// <summary>The designer's selection on the gauge.</summary>
		public GaugeDesignInteraction DesignInteraction
		{
			get { return this.designInteraction; }
		}

		/// <summary>Writes the gauges, annotations and effects to the file as a preset.</summary>
		public void SavePreset(string path, string name, string description, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(path))
				this.SavePreset(writer, name, description, presetType);
		}

		public void SavePreset(TextWriter writer, string name, string description, PresetType presetType)
		{
			GaugePreset.Save(this, writer, name, description, presetType);
		}

		/// <summary>Reads a preset file; resetFirst removes the current gauges, annotations and effects first.</summary>
		public void LoadPreset(string path, bool resetFirst)
		{
			using (StreamReader reader = new StreamReader(path))
				this.LoadPreset(reader, resetFirst);
		}

		public void LoadPreset(Stream stream, bool resetFirst)
		{
			this.LoadPreset(new StreamReader(stream), resetFirst);
		}

		public void LoadPreset(TextReader reader, bool resetFirst)
		{
			GaugePreset.Load(this, reader, resetFirst);
			this.Invalidate();
		}
	}

	/// <summary>What the designer has selected on the gauge.</summary>
	public class GaugeDesignInteraction
	{
		/// <summary>The selected element (a GaugeAppearanceObject, or what a drawn primitive stands for).</summary>
		public object SelectedObject { get; set; }

		/// <summary>Whether the selected element is drawn highlighted.</summary>
		public bool HighlightSelected { get; set; }
	}
}

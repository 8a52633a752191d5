using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraGauge.Design;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace Library.Tests
{
	// UltraGauge design (042): a preset chosen in the designer replaces the gauges of its preview,
	// and "Apply and Close" copies them into the gauge being designed. The gauge control is the plain
	// object-model stand-in (no licence check of its own).
	public class GaugeDesignTests
	{
		private sealed class Designer : UltraGaugeWizardForm2
		{
			private readonly UltraGauge gauge;

			public Designer(UltraGauge gauge)
			{
				this.gauge = gauge;
			}

			public override UltraGauge GaugeComponent
			{
				get { return this.gauge; }
			}
		}

		[Fact]
		public void ChosenPresetIsAppliedToTheGauge()
		{
			string preset = Path.GetTempFileName();
			try
			{
				UltraGauge source = new UltraGauge();
				source.Gauges.Add(new LinearGauge());
				source.SavePreset(preset, "Linear", "One linear gauge.", PresetType.All);

				UltraGauge gauge = new UltraGauge();
				gauge.Gauges.Add(new RadialGauge());
				using (Designer designer = new Designer(gauge))
				{
					designer.Show();
					Application.DoEvents();
					designer.ApplyPreset(preset, false);
					Assert.IsType<RadialGauge>(gauge.Gauges.Cast<object>().Single());

					designer.Controls.OfType<ToolStripPanel>().SelectMany(p => p.Controls.OfType<ToolStrip>())
						.SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == "Apply and Close").PerformClick();
					Assert.False(designer.Visible);
				}
				Assert.IsType<LinearGauge>(gauge.Gauges.Cast<object>().Single());
			}
			finally
			{
				File.Delete(preset);
			}
		}

		[Fact]
		public void LayoutEditorOpensOnAGauge()
		{
			Type editor = typeof(UltraGaugeWizardForm2).Assembly.GetType("Infragistics.UltraGauge.Design.GaugeLayoutEditor");
			using (Control layout = (Control)Activator.CreateInstance(editor, new object[] { new RadialGauge() }))
			{
				Assert.Equal(1, layout.Controls.Count);
			}
		}
	}
}

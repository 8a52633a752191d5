namespace Infragistics.UltraChart.Design
{
	using Infragistics.Win.UltraWinChart;
	using System.Xml.Serialization;
	using System.IO;
	using System.Reflection;

	/// <summary>
	/// Loads a default preset defined in a nested resource OR
	/// from the supplied path in the ChartWizard.DesignerSettings
	/// </summary>
	public class DefaultPreset
	{
		private const string DefaultPresetResourceName = "Infragistics.UltraChart.Design.DefaultPresets.UltraChartDefaultPreset.xml";

		/// <summary>
		/// The preset is applied from the configured file when possible, and otherwise from the
		/// embedded resource.
		/// </summary>
		public static void LoadDefaultPreset( UltraChart chart )
		{
			if ( chart == null )
				return;

			// Settings are loaded once and cached on ChartWizard, so later calls reuse them.
			if ( ChartWizard.Settings == null )
			{
				string settingsPath = "ChartDesignerSettings";
				ChartWizard.Settings = DesignerSettings.Load( settingsPath );
			}

			if ( ChartWizard.Settings != null )
			{
				// When settings exist and turn the default preset off, nothing is loaded, not even
				// the embedded preset.
				if ( ChartWizard.Settings.UseDefaultPreset == false )
					return;				
				else if ( ChartWizard.Settings.DefaultPresetPath != null &&
					ChartWizard.Settings.DefaultPresetPath.Length > 0 &&
					File.Exists( ChartWizard.Settings.DefaultPresetPath ) )
				{
					try
					{
						// Any failure loading the file is swallowed and falls through to the
						// embedded preset below.
						chart.LoadPreset(ChartWizard.Settings.DefaultPresetPath, false);
						return;
					}
					catch
					{
						// fall back to the embedded preset
					}
				}
			}

			// This is reached when settings are null, when no usable file path is set, or when the
			// file load failed.
			Stream str = typeof(DefaultPreset).Assembly.GetManifestResourceStream( DefaultPresetResourceName );
			chart.LoadPreset( str, false );
		}

	}
}

// Part of the plain chart stand-in: the preset format. A preset is an XML document whose first
// comment holds <PresetInfo PresetName=".." PresetDescription=".." PresetType=".."/> and whose root
// <UltraChart> holds one <Property Name="Legend.Visible" Value=".."/> per saved setting.
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Infragistics.Win.UltraWinChart.WinChartHelper;

namespace Infragistics.Win.UltraWinChart
{
	internal static class ChartPreset
	{
		/// <summary>The settings a preset carries.</summary>
		internal static readonly string[] Paths =
		{
			"ChartType", "BackColor", "Border.CornerRadius", "Border.Color", "Border.Thickness", "Tooltips.Display",
			"Legend.Visible", "Legend.Location",
			"ColorModel.ModelStyle", "ColorModel.ColorBegin", "ColorModel.ColorEnd", "ColorModel.Scaling",
			"TitleTop.Text", "TitleBottom.Text", "TitleLeft.Text", "TitleRight.Text",
			"Axis.X.Visible", "Axis.Y.Visible", "Axis.Z.Visible", "Axis.X2.Visible", "Axis.Y2.Visible", "Axis.Z2.Visible",
			"Axis.X.Labels.ItemFormatString", "Axis.Y.Labels.ItemFormatString", "Axis.Z.Labels.ItemFormatString",
			"Axis.X.MajorGridLines.Visible", "Axis.Y.MajorGridLines.Visible",
			"Axis.X.MinorGridLines.Visible", "Axis.Y.MinorGridLines.Visible",
			"PieChart.Labels.FormatString",
			"Data.SwapRowsAndColumns", "Data.ZeroAligned", "Data.UseRowLabelsColumn", "Data.RowLabelsColumn"
		};

		public static void Save( UltraChart chart, TextWriter writer, string name, string description, PresetType presetType )
		{
			XmlDocument document = new XmlDocument();
			XmlElement info = document.CreateElement( "PresetInfo" );
			info.SetAttribute( "PresetName", name ?? "" );
			info.SetAttribute( "PresetDescription", description ?? "" );
			info.SetAttribute( "PresetType", presetType.ToString() );
			document.AppendChild( document.CreateComment( " " + info.OuterXml + " " ) );

			XmlElement root = document.CreateElement( "UltraChart" );
			document.AppendChild( root );
			foreach ( string path in Paths )
			{
				object value = ChartProperties.Get( chart, path );
				if ( value == null )
					continue;
				XmlElement property = document.CreateElement( "Property" );
				property.SetAttribute( "Name", path );
				property.SetAttribute( "Value", TypeDescriptor.GetConverter( value.GetType() ).ConvertToInvariantString( value ) );
				root.AppendChild( property );
			}
			document.Save( writer );
		}

		/// <summary>
		/// Copies the preset's settings into the chart: from the reader, or (reader null) every
		/// setting of the source chart.
		/// </summary>
		public static void Load( UltraChart source, UltraChart target, TextReader reader )
		{
			if ( reader == null )
			{
				foreach ( string path in Paths )
				{
					object value = ChartProperties.Get( source, path );
					if ( value != null )
						ChartProperties.Set( target, path, value );
				}
				return;
			}

			string text = reader.ReadToEnd();
			if ( text.Trim().Length == 0 )
				return;
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml( text );
			if ( document.DocumentElement == null )
				return;
			foreach ( XmlNode node in document.DocumentElement.SelectNodes( "Property" ) )
			{
				XmlElement property = (XmlElement)node;
				string path = property.GetAttribute( "Name" );
				object current = ChartProperties.Get( target, path );
				if ( current == null || Array.IndexOf( Paths, path ) < 0 )
					continue;
				object value = TypeDescriptor.GetConverter( current.GetType() ).ConvertFromInvariantString( property.GetAttribute( "Value" ) );
				ChartProperties.Set( target, path, value );
			}
		}
	}
}

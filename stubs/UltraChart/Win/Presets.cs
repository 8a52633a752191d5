// Plain stand-in for the UltraChart control's preset types: the XML serializer that reads preset
// files (Infragistics.Win.UltraWinChart), the preset categories (…WinChartHelper.PresetType; it sits
// here, not in part 027 beside PresetInfo, because the chart's SavePreset takes it and 027 builds on
// this assembly) and the assembly attribute naming markup tag prefixes.
using System;
using System.IO;
using System.Xml;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>Reads and writes a chart's settings as XML.</summary>
	public class Serializer
	{
		private readonly object target;

		public Serializer( object target )
		{
			this.target = target;
		}

		/// <summary>The object the settings are read into or written from.</summary>
		public object Target
		{
			get { return this.target; }
		}

		/// <summary>
		/// Loads an XML document from a Stream or a TextReader; null when the source isn't XML.
		/// </summary>
		public XmlDocument GetDocumentFromStream( object reader )
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				if ( reader is Stream stream )
					document.Load( stream );
				else if ( reader is TextReader textReader )
					document.Load( textReader );
				else
					return null;
			}
			catch ( XmlException )
			{
				return null;
			}
			return document;
		}
	}
}

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>What a preset sets, for filtering preset lists.</summary>
	[Flags]
	public enum PresetType
	{
		None = 0,
		Appearance = 1,
		Behavior = 2,
		Data = 4,
		All = Appearance | Behavior | Data
	}
}

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>Names the markup tag prefix of an assembly's controls.</summary>
	[AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
	public sealed class TagPrefixAttribute : Attribute
	{
		public TagPrefixAttribute( string namespaceName, string tagPrefix )
		{
			this.NamespaceName = namespaceName;
			this.TagPrefix = tagPrefix;
		}

		public string NamespaceName { get; }

		public string TagPrefix { get; }
	}
}

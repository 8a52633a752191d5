// Plain stand-in for the UltraChart control's preset types (Infragistics.Win.UltraWinChart): the
// preset categories and the XML serializer that reads preset files.
using System;
using System.IO;
using System.Xml;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>What a preset sets, for filtering preset lists.</summary>
	[Flags]
	public enum PresetType
	{
		Appearance = 1,
		Behavior = 2,
		Data = 4,
		All = Appearance | Behavior | Data
	}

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

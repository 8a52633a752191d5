using System;

using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinChart;

using System.IO;
using System.Xml;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	#region PresetInfo

	/// <summary>
	/// An object used to identify a Preset within a given library
	/// </summary>
	public class PresetInfo
	{
		#region Private Vars

		private FileInfo		fileInfo;			// the file that this preset is located in
		private string			name			= string.Empty;		// the name of the preset (default to filename)
		private string			description		= string.Empty;		// the description of the preset
		private PresetType		presetType		= PresetType.All;	// type of preset for filtering

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of this class
		/// </summary>
		/// <param name="fileInfo">The FileInfo object pointing to the PresetInfo definition file</param>
		/// <param name="name">The name of the preset</param>
		/// <param name="description">A text description of the preset</param>
		/// <param name="presetType">An optional filter identifying the type of preset for filtering</param>
		public PresetInfo(FileInfo fileInfo, string name,  string description, PresetType presetType)
		{
			this.fileInfo	= fileInfo;

			this.name		= name;
			this.description= description;
			this.presetType = presetType;
		}

		/// <summary>
		/// Loader method responsible for loading instances of this class from stream
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> object to read from</param>
		/// <param name="target">The <see cref="UltraChart"/> object to use during I/O</param>
		/// <returns>An instance of a PresetInfo object</returns>
		public static PresetInfo LoadFromXml(Stream stream, object target)
		{
			return LoadFromXmlStreamOrReader(stream, target);
		}

		private static PresetInfo LoadFromXmlStreamOrReader(object reader, object target)
		{
			PresetInfo presetInfo = null;
			try
			{
				// Created before parsing so a readable file with no embedded note still yields a
				// preset with empty name, empty description and PresetType.All.
				presetInfo = new PresetInfo( null, string.Empty, string.Empty, PresetType.All );

				Serializer serializer = new Serializer( target );
				XmlDocument document   = serializer.GetDocumentFromStream( reader );
				// A null document means the source could not be read as XML, so no preset is
				// produced at all.
				if ( document == null )
					return null;
			
				// Rewinds a Stream source to the start so the caller can read it again; a
				// TextReader cannot be rewound and is left where it is.
				Stream stream = reader as Stream;
				if ( stream != null )
					stream.Seek( 0, SeekOrigin.Begin );

				// Finds the first top-level comment node; the walk stops on the last sibling, so
				// the check below decides whether a comment was found.
				XmlNode comment = document.FirstChild;
				while ( comment != null && comment.NodeType != XmlNodeType.Comment && comment.NextSibling != null )
					comment = comment.NextSibling;

				if ( comment != null && comment.NodeType == XmlNodeType.Comment )
				{
					// The comment text is parsed as an XML fragment holding a single PresetInfo
					// element with its details as attributes.
					XmlTextReader textReader = new XmlTextReader( comment.InnerText.Trim(), XmlNodeType.Element, null );
					textReader.DtdProcessing = DtdProcessing.Prohibit;
					textReader.XmlResolver = null;

					XmlDocument properties = new XmlDocument();
					properties.XmlResolver = null;
					properties.Load( textReader );

					XmlNode node = properties.DocumentElement;
					// The element name is matched case-insensitively; any other root element
					// leaves the defaults in place.
					if ( node != null && string.Compare( node.Name, "PresetInfo", true ) == 0 )
					{
						XmlAttribute value;

						value = node.Attributes[ "PresetType" ];
						if ( value != null && value.Value != null && value.Value.Length > 0 )
							presetInfo.presetType = (PresetType)Enum.Parse( typeof( PresetType ), value.Value, true );
					
						value = node.Attributes[ "PresetDescription" ];
						if ( value != null && value.Value != null && value.Value.Length > 0 )
							presetInfo.description = value.Value;

						value = node.Attributes[ "PresetName" ];
						if ( value != null && value.Value != null && value.Value.Length > 0 )
							presetInfo.name = value.Value;
					}
				}
			}
			catch( XmlException )
			{
			}

			return presetInfo;
		}

		/// <summary>
		/// Loader method responsible for loading instances of this class from stream
		/// </summary>
		/// <param name="stream">The <see cref="TextReader"/> object to read from</param>
		/// <param name="target">The <see cref="UltraChart"/> object to use during I/O</param>
		/// <returns>An instance of a PresetInfo object</returns>
		public static PresetInfo LoadFromXml(TextReader stream, object target)
		{
			return LoadFromXmlStreamOrReader(stream, target);
		}

		/// <summary>
		/// Loader method responsible for loading instances of this class from a file on disk
		/// </summary>
		/// <param name="fileInfo">An object pointing to the file on disk</param>
		/// <param name="target">The <see cref="UltraChart"/> object to use during I/O</param>
		/// <returns>An instance of a PresetInfo object</returns>
		public static PresetInfo LoadFromXml(FileInfo fileInfo, object target)
		{
			// A missing file returns null without an attempt to open it.
			if ( fileInfo == null || !fileInfo.Exists )
				return null;

			PresetInfo presetInfo = null;

			Stream stream   = null;

			try
			{
				stream			= fileInfo.OpenRead();
				presetInfo		= LoadFromXmlStreamOrReader( stream, target );

				if ( presetInfo != null )
				{
					// The file is attached here because the stream and reader loaders have no file
					// to record.
					presetInfo.fileInfo		= fileInfo;

					// Falls back to the file name including its extension, for example "Blue.xml".
					if ( presetInfo.name == null || presetInfo.name.Length == 0 )
						presetInfo.name		= fileInfo.Name;

				}
			}
			catch( FileLoadException )
			{
				presetInfo = null;
			}
			finally
			{
				// Closed in finally so the file handle is released even when loading throws.
				if ( stream != null )
					stream.Close();

				stream = null;
			}

			return presetInfo;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns an object pointing to the file on disk that contains this preset
		/// </summary>
		public FileInfo				FileInfo
		{ get { return fileInfo; } }

		/// <summary>
		/// Returns a text description of this preset
		/// </summary>
		public string				Description
		{ get { return description; } }
	
		/// <summary>
		/// Returns the name of this preset
		/// </summary>
		public string				Name
		{ get { return name; } }
		
		/// <summary>
		/// Returns the type of preset identifier
		/// </summary>
		public PresetType			PresetType
		{ get { return presetType; } }
		
		#endregion
	}

	#endregion

} // end of namespace

using System;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// One process-wide customizer instance, so overrides set through the public Customizer property
/// apply to every SR lookup.
/// </summary>
internal static class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Documents.TextDocumentCSharpResourceCustomizer Customizer = new Infragistics.Documents.TextDocumentCSharpResourceCustomizer();
}

namespace Infragistics.Documents
{
	/// <summary>
	/// Provides members that let you customize specific exception messages and strings.
	/// </summary>
	[ComVisible(false)]
	public sealed class TextDocumentCSharpResourceCustomizer
	{
		private Hashtable customizedStrings;

		#region Constructor

		public TextDocumentCSharpResourceCustomizer()
		{
		}

		/// <summary>
		/// The table is created on first use. Reset before any override exists therefore allocates
		/// nothing.
		/// </summary>
		private Hashtable CustomizedStrings
		{
			get
			{
				if (this.customizedStrings == null)
					this.customizedStrings = new Hashtable();
				return this.customizedStrings;
			}
		}

		#endregion Constructor
		
		#region Methods

		#region Public Methods
		
		/// <summary>
		/// A null name makes Hashtable.Contains throw ArgumentNullException. A stored value is
		/// always a string, since only strings are added.
		/// </summary>
		public string GetCustomizedString(string name)
		{
			if (this.CustomizedStrings.Contains(name))
				return this.CustomizedStrings[name] as string;
			else
				return null;
		}
             
		public void ResetAllCustomizedStrings()
		{
			if (this.customizedStrings != null)
				this.customizedStrings.Clear();
		}
        
		public void ResetCustomizedString(string name)
		{
			this.SetCustomizedString(name, null);
		}
        
		/// <summary>
		/// The old entry is removed before adding, so setting a name twice replaces the text
		/// instead of Hashtable.Add throwing on a duplicate key. Passing null only removes the
		/// entry, which is how ResetCustomizedString works.
		/// </summary>
		public void SetCustomizedString(string name, string customizedText)
		{
			if (this.CustomizedStrings.Contains(name))
				this.CustomizedStrings.Remove(name);
			// An empty string is stored as an override and hides the resource text. Only null
			// falls back to the resource.
			if (customizedText != null)
				this.CustomizedStrings.Add(name, customizedText);
		}
		
		#endregion //Public Methods	
    
		#endregion //Methods  
	}
	
	/// <summary>
	/// Provides access to exception messages and other strings used in the assembly.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use this class to set, reset, or get a string used by the assembly.</p>
	/// <p class="body">Note that the resource string contained in this class are provided 
	/// for general informational purposes. They are considered internal to this assembly
	/// and no assumption should be made as to their use since the text, ids(names) and
	/// usage can change in future versions.</p>
	/// <p class="body">You cannot create an instance of this class.  Its members should be
	/// accessed in shared/static manner.</p>
	/// </remarks>
	/// <seealso cref="TextDocumentCSharpResourceCustomizer"/>
	[ComVisible(false)]
	public static class TextDocumentCSharpResources
	{
		/// <summary>
		/// Returns the customizer that can be used to customize strings used by the assembly.
		/// </summary>
		public static TextDocumentCSharpResourceCustomizer Customizer
		{
			// This returns the shared instance held by ResourceCustomizerLocator, so every caller
			// changes the same set of overrides.
			get
			{
#pragma warning disable 429
				return ResourceCustomizerLocator.Customizer;
#pragma warning restore 429
			}
		}		
		
		/// <summary>
		/// Gets the string by ID from the resource string table, allowing for a format specific string to be returned. 
		/// </summary>
		/// <param name="name">Resource string identifier.</param>
		/// <param name="args">Format specific arguments.</param>
		/// <returns>Localized formatted string.</returns>
		public static string GetString(string name, params object[] args)
		{
			// Overrides apply here. With no args or a short string, the text is returned
			// unformatted.
			return Infragistics.Shared.SR.GetString(name, args);
		}		
		
		/// <summary>
		/// Gets the string by ID from the resource string table.
		/// </summary>
		/// <param name="name">Resource string identifier.</param>
		public static string GetString( string name )
		{
			return Infragistics.Shared.SR.GetString(name);
		}
		
		/// <summary>
		/// Gets the object by ID from the resource string table as an object.
		/// </summary>
		/// <param name="name">Object identifier.</param>
		/// <returns>The found object, or null.</returns>
		public static object GetObject( string name )
		{
			return Infragistics.Shared.SR.GetObject(name);
		}
	}
}

using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The part's localized strings; a name without a string gives the name itself.
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.Win.DataVisualization.WindowsForms.Strings", typeof(SR).Assembly);

		public static string GetString(string name)
		{
			try
			{
				return resources.GetString(name, CultureInfo.CurrentUICulture) ?? name;
			}
			catch (MissingManifestResourceException)
			{
				return name;
			}
		}
	}

	/// <summary>
	/// A property's description, looked up by name in the part's strings.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}

	/// <summary>
	/// A property's category, looked up by name in the part's strings.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}
}

/*
 * Description attribute that replaces its resource key with localized text from SR the first time
 * Description is read; after that, base.Description returns the stored text.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.DataVisualization {
    // Summary:
    //     LocalizedDescriptionAttribute.
	//
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        // Summary:
        //     LocalizedDescriptionAttribute.
        //
        // Parameters:
        //   description:
        //     Description.
		public LocalizedDescriptionAttribute(string description) : base(description) { }

        // Summary:
        //     Description.
        //
        // Parameters:
        //   description:
        //     Description.
		public override string Description {
			get {
				// loaded is set before the lookup, so the lookup runs at most once, even if it
				// throws.
				if (!loaded) {
					loaded = true;
					// A missing key makes SR return an empty string, which then becomes the
					// description.
					DescriptionValue = SR.GetString(base.Description);
				} 
				return base.Description;
			}
		}
		private bool loaded;
	}
}

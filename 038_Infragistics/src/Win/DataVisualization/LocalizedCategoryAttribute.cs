/*
 * Category attribute whose displayed name is looked up in the SR resources. CategoryAttribute
 * passes the key given to the constructor to GetLocalizedString, and the text returned replaces
 * it.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.DataVisualization {
    // Summary:
    //     LocalizedCategoryAttribute.
	//
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
        // Summary:
        //     LocalizedCategoryAttribute.
        //
        // Parameters:
        //   category:
        //     Category string.
		public LocalizedCategoryAttribute(string category) : base (category) { }

        // Summary:
        //     LocalizedCategoryAttribute.
        //
        // Parameters:
        //   value:
        //     Value.
		protected override string GetLocalizedString(string value) {
			// SR returns an empty string rather than null for a missing key, so an unknown key
			// shows as a blank category instead of the key itself.
			return SR.GetString(value);
		}
	}
}

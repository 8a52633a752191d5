/*
 * A category attribute whose text is used as a key and looked up through SR when the localized
 * category is requested.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.DataVisualization
{
    #region LocalizedCategoryAttribute
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            // SR returns an empty string, not the key, when no resource matches.
            return SR.GetString(value);
        }
    }
    #endregion // LocalizedCategoryAttribute
}

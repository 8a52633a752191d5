/*
 * A description attribute that treats its text as a resource key and swaps in the SR lookup the
 * first time Description is read.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.DataVisualization
{
    #region LocalizedDescriptionAttribute
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// This flag is set before the lookup, so the key is translated only once and later reads
        /// return the stored result.
        /// </summary>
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
                    // Writing DescriptionValue replaces the key, so base.Description then returns
                    // the translation, or an empty string for an unknown key.
                    DescriptionValue = SR.GetString(base.Description);
                }

                return base.Description;
            }
        }
    }
    #endregion // LocalizedDescriptionAttribute
}

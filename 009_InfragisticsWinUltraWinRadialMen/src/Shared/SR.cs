using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
    /// <summary>
    /// The radial menu assembly's strings: looked up in its embedded "strings" resources, a customized
    /// string (set through the resource customizer) winning over the embedded one.
    /// </summary>
    internal static class SR
    {
        // The names of the strings that attributes name.
        internal const string LC_Appearance = "LC_Appearance";
        internal const string LC_Behavior = "LC_Behavior";
        internal const string LC_Layout = "LC_Layout";
        internal const string LD_ToolSettings_P_Appearance = "LD_ToolSettings_P_Appearance";
        internal const string LD_ToolSettings_P_BorderStyle = "LD_ToolSettings_P_BorderStyle";
        internal const string LD_ToolSettings_P_BorderStyleInner = "LD_ToolSettings_P_BorderStyleInner";
        internal const string LD_ToolSettings_P_BorderStyleOuter = "LD_ToolSettings_P_BorderStyleOuter";
        internal const string LD_ToolSettings_P_CenterBackButtonAppearance = "LD_ToolSettings_P_CenterBackButtonAppearance";
        internal const string LD_ToolSettings_P_CenterBackButtonHotTrackAppearance = "LD_ToolSettings_P_CenterBackButtonHotTrackAppearance";
        internal const string LD_ToolSettings_P_CenterButtonAppearance = "LD_ToolSettings_P_CenterButtonAppearance";
        internal const string LD_ToolSettings_P_CenterButtonHotTrackAppearance = "LD_ToolSettings_P_CenterButtonHotTrackAppearance";
        internal const string LD_ToolSettings_P_CenterToggleButtonAppearance = "LD_ToolSettings_P_CenterToggleButtonAppearance";
        internal const string LD_ToolSettings_P_CenterToggleButtonHotTrackAppearance = "LD_ToolSettings_P_CenterToggleButtonHotTrackAppearance";
        internal const string LD_ToolSettings_P_ColorToolReplaceableColor = "LD_ToolSettings_P_ColorToolReplaceableColor";
        internal const string LD_ToolSettings_P_DrillDownButtonAppearance = "LD_ToolSettings_P_DrillDownButtonAppearance";
        internal const string LD_ToolSettings_P_DrillDownButtonHotTrackAppearance = "LD_ToolSettings_P_DrillDownButtonHotTrackAppearance";
        internal const string LD_ToolSettings_P_HotTrackAppearance = "LD_ToolSettings_P_HotTrackAppearance";
        internal const string LD_ToolSettings_P_InnerToolAreaAppearance = "LD_ToolSettings_P_InnerToolAreaAppearance";
        internal const string LD_ToolSettings_P_InnerToolAreaCheckedAppearance = "LD_ToolSettings_P_InnerToolAreaCheckedAppearance";
        internal const string LD_ToolSettings_P_InnerToolAreaHotTrackAppearance = "LD_ToolSettings_P_InnerToolAreaHotTrackAppearance";
        internal const string LD_ToolSettings_P_NumericGaugeToolHotTrackNeedleColor = "LD_ToolSettings_P_NumericGaugeToolHotTrackNeedleColor";
        internal const string LD_ToolSettings_P_NumericGaugeToolTickmarkColor = "LD_ToolSettings_P_NumericGaugeToolTickmarkColor";
        internal const string LD_ToolSettings_P_NumericGaugeToolTickmarkLabelAppearance = "LD_ToolSettings_P_NumericGaugeToolTickmarkLabelAppearance";
        internal const string LD_ToolSettings_P_NumericGaugeToolTrackColor1 = "LD_ToolSettings_P_NumericGaugeToolTrackColor1";
        internal const string LD_ToolSettings_P_NumericGaugeToolTrackColor2 = "LD_ToolSettings_P_NumericGaugeToolTrackColor2";
        internal const string LD_ToolSettings_P_NumericGaugeToolValueNeedleColor = "LD_ToolSettings_P_NumericGaugeToolValueNeedleColor";
        internal const string LD_ToolSettings_P_NumericToolValueAppearance = "LD_ToolSettings_P_NumericToolValueAppearance";
        internal const string LD_ToolSettings_P_NumericToolValueLabelOffset = "LD_ToolSettings_P_NumericToolValueLabelOffset";
        internal const string LD_ToolSettings_P_NumericToolValueLabelVisible = "LD_ToolSettings_P_NumericToolValueLabelVisible";
        internal const string LD_ToolSettings_P_ShowToolTips = "LD_ToolSettings_P_ShowToolTips";
        internal const string LD_ToolSettings_P_ToolTipAppearance = "LD_ToolSettings_P_ToolTipAppearance";
        internal const string LD_ToolSettings_P_ValueListAppearance = "LD_ToolSettings_P_ValueListAppearance";

        /// <summary>
        /// The base name must match the name of the embedded resources, or every lookup finds
        /// nothing.
        /// </summary>
        private static readonly ResourceManager Resources =
            new ResourceManager("Infragistics.Win.UltraWinRadialMenu.strings", typeof(SR).Assembly);

        public static string GetString(string name)
        {
            // Passing null arguments returns the string unformatted.
            return GetString(null, name, null);
        }

        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            // A customized string wins over the embedded one.
            string value = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
            if (value == null)
                value = Resources.GetString(name, culture);
            if (value == null)
                return name;
            // The string is formatted only when arguments are given, so braces in plain strings
            // never reach string.Format.
            return args == null || args.Length == 0 ? value : string.Format(culture, value, args);
        }

        public static object GetObject(string name)
        {
            // Objects come straight from the resources; the customizer is not consulted.
            return Resources.GetObject(name);
        }
    }

    /// <summary>A property category whose text is one of the assembly's strings.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            // The category text passed in is the key of the string.
            return SR.GetString(value);
        }
    }

    /// <summary>A description whose text is one of the assembly's strings.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool localized;

        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // The description is looked up once and stored; later reads return the stored
                // text.
                if (!this.localized)
                {
                    this.localized = true;
                    // The key is taken from the description the attribute was created with.
                    this.DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}

internal class ResourceCustomizerLocator
{
    /// <summary>
    /// One shared customizer instance, created once when the class is first used.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

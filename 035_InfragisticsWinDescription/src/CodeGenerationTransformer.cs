/*
 * Converts property values while a description is processed: it reads a transform name from the
 * property's metadata and runs the delegate registered under that name. The constructor fills the
 * name-to-delegate map once, based on the target platform. A visibility transform is registered
 * for every platform, and WPF, WindowsForms and the three web platforms each get their own font
 * transforms, with a color transform for WindowsForms only. On the web platforms each font
 * transform reads the sibling font properties on the target node through the GetCurrent helpers
 * and returns a full font string. The WindowsForms style and weight transforms read each other's
 * sibling so both give one combined FontStyles value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    internal class CodeGenerationTransformer : ITypeDescriptionPropertyTransforms
    {
        CodeGenerationTargetPlatforms _platform;
        /// <summary>
        /// Keyed by the transform name found in property metadata. Each platform block below runs
        /// only for its own platform, so a shared name such as "FontFamilyTransform" maps to that
        /// platform's delegate.
        /// </summary>
        Dictionary<string, Func<object, DescriptionTreeAction, object>> _transforms =
            new Dictionary<string, Func<object, DescriptionTreeAction, object>>();

        public CodeGenerationTransformer(CodeGenerationTargetPlatforms platform)
        {
            _platform = platform;
            // Registered for every platform. The check ignores case: "Visible" gives true, and
            // "Collapsed" or any other text gives false. A null value throws when ToString is
            // called.
            _transforms["VisibilityToBooleanTransform"] = delegate (object value, DescriptionTreeAction action)
            {
                string v = value.ToString().ToLower();
                if (v == "visible")
                {
                    return true;
                }
                return false;
            };
            
            if (platform == CodeGenerationTargetPlatforms.WPF)
            {
                // Wraps a label in braces unless it already contains "{". For example, "Value"
                // gives "{Value}", while "{Value:N2}" is returned unchanged. Null stays null.
                _transforms["AxisLabelTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string res = (string)value;
                    if (res == null)
                    {
                        return null;
                    }
                    if (res.Contains("{") == false)
                    {
                        return "{" + res + "}";
                    }
                    else
                    {
                        return res;
                    }
                };

                // A null family stays null. Any other string is wrapped as a FontFamily special
                // value.
                _transforms["FontFamilyTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;
                    if (v == null)
                    {
                        return null;
                    }
                    else
                    {
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontFamily, Value = v };
                    }
                };

                // Case is ignored, and only "italic" gives Italic. Null, "normal" and any other
                // text give Normal.
                _transforms["FontStyleTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;
                    if (v == null)
                    {
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Normal" };
                    }

                    v = v.ToLower();
                    switch (v)
                    {
                        case "normal":
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Normal" };
                        case "italic":
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Italic" };
                        default:
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Normal" };
                    }
                };

                // Null and unknown weights give the Normal FontWeights value; "normal" and "bold"
                // give their matching FontWeights value.
                _transforms["FontWeightTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;
                    if (v == null)
                    {
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontWeights, Value = "Normal" };
                    }

                    v = v.ToLower();
                    switch (v)
                    {
                        case "normal":
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontWeights, Value = "Normal" };
                        case "bold":
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontWeights, Value = "Bold" };
                        default:
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontWeights, Value = "Normal" };
                    }
                };
            }

            if (platform == CodeGenerationTargetPlatforms.WindowsForms)
            {
                // Wraps every value, null included, as a Color special value without checking it.
                _transforms["ColorTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.Color, Value = value };
                };

                _transforms["FontFamilyTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;
                    if (v == null)
                    {
                        return null;
                    }
                    else
                    {
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontFamily, Value = v };
                    }
                };

                // Style and weight combine into one FontStyles value here, so the matching weight
                // property is found by replacing "Style" with "Weight" in the property name, for
                // example "LabelFontStyle" becomes "LabelFontWeight". Replace changes every
                // occurrence in the name.
                _transforms["FontStyleTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;

                    string weightProp = action.PropertyName.Replace("Style", "Weight");

                    bool hasBoldStyle = false;

                    // Only a weight of "bold", in any case, counts. Any other weight, or a missing
                    // or null one, leaves the style regular.
                    if (action.TargetNode.Has(weightProp))
                    {
                        string weight = (string)action.TargetNode.Get(weightProp).Value;

                        if (weight != null) 
                        {
                            switch (weight.ToLower())
                            {
                                case "bold":
                                    hasBoldStyle = true;
                                    break;
                            }
                        }

                    }

                    // A null style is treated like "normal": Bold when the weight is bold,
                    // otherwise Regular.
                    if (v == null)
                    {
                        if (hasBoldStyle)
                        {
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Bold" };
                        }
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                    }

                    v = v.ToLower();
                    switch (v)
                    {
                        case "normal":
                            if (hasBoldStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Bold" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                        case "italic":
                            // Italic with a bold weight gives BoldItalic. For example,
                            // LabelFontStyle "Italic" with LabelFontWeight "Bold" gives
                            // BoldItalic.
                            if (hasBoldStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "BoldItalic" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Italic" };
                        // Unknown styles fall back like "normal", so the bold weight still comes
                        // through.
                        default:
                            if (hasBoldStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Bold" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                    }
                };

                // Mirrors the style transform: it finds the style property by replacing "Weight"
                // with "Style" and also returns a FontStyles value. For example, weight "bold"
                // with style "italic" gives BoldItalic, and weight "normal" with style "italic"
                // gives Italic.
                _transforms["FontWeightTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string v = (string)value;

                    string styleProp = action.PropertyName.Replace("Weight", "Style");

                    bool hasItalicStyle = false;

                    if (action.TargetNode.Has(styleProp))
                    {
                        string style = (string)action.TargetNode.Get(styleProp).Value;
                        
                        if (style != null) 
                        {
                            switch (style.ToLower())
                            {
                                case "italic":
                                    hasItalicStyle = true;
                                    break;
                            }
                        }
                    }

                    // A null weight keeps only the italic part: Italic or Regular.
                    if (v == null)
                    {
                        if (hasItalicStyle)
                        {
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Italic" };
                        }
                        return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                    }

                    v = v.ToLower();
                    switch (v)
                    {
                        case "normal":
                            if (hasItalicStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Italic" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                        case "bold":
                            if (hasItalicStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "BoldItalic" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Bold" };
                        // Weights other than "normal" and "bold" are treated as normal.
                        default:
                            if (hasItalicStyle)
                            {
                                return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Italic" };
                            }
                            return new CodeGenerationSpecialValue() { Type = CodeGenerationSpecialValueType.FontStyles, Value = "Regular" };
                    }
                };
            }

            // On the web platforms, each font part returns the whole "style weight size family"
            // string, built from its own value plus the current values of its three siblings on
            // the same node. For example, a FontSize of 12 with no siblings set gives "normal
            // normal 12px Verdana".
            if (platform == CodeGenerationTargetPlatforms.Angular 
             || platform == CodeGenerationTargetPlatforms.React 
             || platform == CodeGenerationTargetPlatforms.WebComponents)
            {
                _transforms["FontFamilyTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string currentStyle = GetCurrentStyle(action);
                    string currentSize = GetCurrentSize(action);
                    string currentWeight = GetCurrentWeight(action);
                    string family = (string)value;
                    if (family == null)
                    {
                        // A null family becomes "Verdana", the same default GetCurrentFamily uses.
                        family = "Verdana";
                    }

                    // The family is used as given; only the weight part is lowercased, by
                    // GetCurrentWeight.
                    return currentStyle + " " + currentWeight + " " + currentSize + " " + family;
                };

                _transforms["FontStyleTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string currentFamily = GetCurrentFamily(action);
                    string currentSize = GetCurrentSize(action);
                    string currentWeight = GetCurrentWeight(action);
                    string res = (string)value;
                    // A null style becomes "normal". The style text is not lowercased, unlike the
                    // weight.
                    if (res == null)
                    {
                        res = "normal";
                    }

                    return res + " " + currentWeight + " " + currentSize + " " + currentFamily;
                };

                _transforms["FontSizeTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string currentFamily = GetCurrentFamily(action);
                    string currentStyle = GetCurrentStyle(action);
                    string currentWeight = GetCurrentWeight(action);
                    // The size value becomes text with "px" added, so 16 gives "16px". A null
                    // value falls back to "14px".
                    string res = value != null ? value.ToString() + "px" : null;
                    if (res == null)
                    {
                        res = "14px";
                    }

                    return currentStyle + " " + currentWeight + " " + res + " " + currentFamily;
                };

                _transforms["FontWeightTransform"] = delegate (object value, DescriptionTreeAction action)
                {
                    string currentFamily = GetCurrentFamily(action);
                    string currentSize = GetCurrentSize(action);
                    string currentStyle = GetCurrentStyle(action);
                    string res = value != null ? value.ToString() : null;
                    if (res == null)
                    {
                        res = "normal";
                    }
                    // The weight is lowercased, for example "Bold" gives "bold", to match
                    // GetCurrentWeight.
                    res = res.ToLower();
                    return currentStyle + " " + res + " " + currentSize + " " + currentFamily;
                };
            }
        }

        /// <summary>
        /// Finds the family property by replacing Style, Weight or Size with Family, for example
        /// "TitleFontSize" becomes "TitleFontFamily". Returns "Verdana" when that property is
        /// missing or null.
        /// </summary>
        internal string GetCurrentFamily(DescriptionTreeAction action)
        {
            string famProperty = action
                .PropertyName
                .Replace("Style", "Family")
                .Replace("Weight", "Family")
                .Replace("Size", "Family");

            string currentFamily = "Verdana";

            if (action.TargetNode.Has(famProperty))
            {
                currentFamily = (string)action.TargetNode.Get(famProperty).Value;
                if (currentFamily == null)
                {
                    currentFamily = "Verdana";
                }
            }

            return currentFamily;
        }

        /// <summary>
        /// Finds the style property by the same renaming as GetCurrentFamily. Defaults to "normal"
        /// when the property is missing or null, and returns a stored value without changing its
        /// case.
        /// </summary>
        internal string GetCurrentStyle(DescriptionTreeAction action)
        {
            string styleProperty = action
                .PropertyName
                .Replace("Family", "Style")
                .Replace("Weight", "Style")
                .Replace("Size", "Style");
            string currentStyle = "normal";

            if (action.TargetNode.Has(styleProperty))
            {
                currentStyle = (string)action.TargetNode.Get(styleProperty).Value;
                if (currentStyle == null)
                {
                    currentStyle = "normal";
                }
            }
            return currentStyle;
        }

        /// <summary>
        /// Finds the size property by the same renaming. A stored value gets "px" added to its
        /// text, so 10 gives "10px". A missing or null value gives "14px".
        /// </summary>
        internal string GetCurrentSize(DescriptionTreeAction action)
        {
            string sizeProperty = action
                .PropertyName
                .Replace("Family", "Size")
                .Replace("Weight", "Size")
                .Replace("Style", "Size");
            string currentSize = "14px";

            if (action.TargetNode.Has(sizeProperty))
            {
                object sizeValue = action.TargetNode.Get(sizeProperty).Value;
                currentSize = sizeValue != null ? sizeValue.ToString() : null;
                if (currentSize == null)
                {
                    currentSize = "14px";
                }
                else
                {
                    currentSize = currentSize.ToString() + "px";
                }
            }
            return currentSize;
        }

        /// <summary>
        /// Finds the weight property by the same renaming and lowercases any stored value, so
        /// "Bold" gives "bold". Defaults to "normal".
        /// </summary>
        internal string GetCurrentWeight(DescriptionTreeAction action)
        {
            string weightProp = action
                .PropertyName
                .Replace("Family", "Weight")
                .Replace("Size", "Weight")
                .Replace("Style", "Weight");

            string currentWeight = "normal";

            if (action.TargetNode.Has(weightProp))
            {
                currentWeight = (string)action.TargetNode.Get(weightProp).Value;
                if (currentWeight == null)
                {
                    currentWeight = "normal";
                }
                currentWeight = currentWeight.ToLower();
            }

            return currentWeight;
        }

        /// <summary>
        /// The platform argument only selects the transform name from the metadata. The delegates
        /// themselves were fixed by the constructor's platform. So "ColorTransform" on a WPF
        /// instance finds no delegate and the value comes back unchanged.
        /// </summary>
        public object Transform(TypeDescriptionPlatform platform, object propertyValue, DescriptionTreeAction action)
        {
            TypeDescriptionMetadata meta = action.PropertyMetadata;

            // A property without metadata has no transform name, so its value passes through
            // unchanged.
            if (meta == null)
            {
                return propertyValue;
            }

            var name = meta.GetTransformName(platform);

            // A null name, or a name with no delegate registered for this platform, leaves the
            // value unchanged.
            if (name != null && _transforms.ContainsKey(name))
            {
                var transformFunc = _transforms[name];
                return transformFunc(propertyValue, action);
            }

            return propertyValue;
        }
    }
}

/*
 * Tags a transformed value with its kind, as produced by CodeGenerationTransformer's font and
 * color transforms.
 */
using System;

namespace Infragistics.Win.Description
{
    internal class CodeGenerationSpecialValue
    {
        public CodeGenerationSpecialValueType Type { get;set; }
        public object Value { get; set; }
    }
}

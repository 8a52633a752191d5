using System;
using System.Linq;

namespace System.Drawing
{
    /// <summary>
    /// An attribute that indicates that resources from an assembly have bitmap names with the 
    /// the .bitmap extension.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    class BitmapSuffixInSameAssemblyAttribute : Attribute
    {
    }
}

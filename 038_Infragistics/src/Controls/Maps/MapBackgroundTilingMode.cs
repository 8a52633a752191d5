using Infragistics.Shared;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components;

namespace Infragistics.Controls.Maps
{
	/// <exclude/>
	[Infragistics.Portable.Runtime.DontHide]
	[Infragistics.Portable.Runtime.XamWidget]
	[Infragistics.Portable.Runtime.TSWidget]
	[Infragistics.Portable.Runtime.HybridJavaWidget]
	[Infragistics.Portable.Runtime.WFWidget]
	internal enum MapBackgroundTilingMode : int
	{
		/// <exclude/>
		Auto = 0,
		/// <exclude/>
		NonWrapped = 1,
		/// <exclude/>
		Wrapped = 2
	}
}

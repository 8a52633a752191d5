using Infragistics.Shared;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components;

namespace Infragistics.Controls.Maps
{
	/// <exclude/>
	[Infragistics.Portable.Runtime.DontHide]
	[Infragistics.Portable.Runtime.XamWidget]
	[Infragistics.Portable.Runtime.HybridJavaWidget]
	[Infragistics.Portable.Runtime.WFWidget]
	internal enum MapResizeBehavior : int
	{
		/// <exclude/>
		Auto = 0,
		/// <exclude/>
		MaintainTopLeftPosition = 1,
		/// <exclude/>
		MaintainCenterPosition = 2
	}
}

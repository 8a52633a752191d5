using Infragistics.Shared;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Maps
{
	/// <exclude/>
	[Infragistics.Portable.Runtime.HybridJavaWidget]
	[Infragistics.Portable.Runtime.DontHide]
	[Infragistics.Portable.Runtime.TSWidget]
	[Infragistics.Portable.Runtime.WFWidget]
	internal enum BingMapsImageryStyle : int
	{
		/// <exclude/>
		Aerial = 0,
		/// <exclude/>
		AerialWithLabels = 1,
		/// <exclude/>
		Road = 2,
		/// <exclude/>
		CanvasDark = 3,
		/// <exclude/>
		CanvasLight = 4,
		/// <exclude/>
		CanvasGray = 5
	}
}

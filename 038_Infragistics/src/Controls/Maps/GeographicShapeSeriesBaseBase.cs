using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.Panels;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Managers;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
#if SILVERLIGHT
#else
using Infragistics.Portable;
#endif
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Util;
using Panel = Infragistics.Portable.Components.Panels.Panel;

namespace Infragistics.Controls.Maps
{
	using InternalUtilities = global::Infragistics.Controls.Charts.Util;

	/// <summary>
	/// Represents a geographic shape series base base used to draw a map.
	/// </summary>
	internal abstract class GeographicShapeSeriesBaseBase : GeographicMapSeriesHost
	{

		protected abstract override Series CreateSeries();
	}
}

// Stand-in for the suite's property page grid (Infragistics.Shared.UltraPropPagePropertyGrid): a
// PropertyGrid that serves the design-time services of the component it was initialised with.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	public class UltraPropPagePropertyGrid : PropertyGrid, IServiceProvider
	{
		private IComponent component;

		/// <summary>Ties the grid to the component whose site provides services.</summary>
		public void Initialize(IComponent component)
		{
			this.component = component;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			ISite site = this.component == null ? null : this.component.Site;
			return site != null ? site.GetService(serviceType) : this.GetService(serviceType);
		}
	}
}

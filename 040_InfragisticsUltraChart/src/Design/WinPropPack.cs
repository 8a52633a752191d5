using System.ComponentModel;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The data binding of a Windows Forms chart as the wizard's data page edits it: starts from the
	/// component's DataSource and DataMember; the wizard writes them back on Finish.
	/// </summary>
	public class WinPropPack : IPropPack
	{
		public WinPropPack(IComponent component)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(component);
			PropertyDescriptor dataSource = properties["DataSource"];
			PropertyDescriptor dataMember = properties["DataMember"];
			if (dataSource != null)
				this.DataSource = dataSource.GetValue(component);
			if (dataMember != null)
				this.DataMember = (string)dataMember.GetValue(component);
		}

		[AttributeProvider(typeof(IListSource))]
		public object DataSource { get; set; }

		public string DataMember { get; set; }
	}
}

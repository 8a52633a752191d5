/*
 * Declares a data-binding pair: a data source plus a data member name.
 */
namespace Infragistics.UltraChart.Design
{
	public interface IPropPack
	{
		object DataSource
		{
			get;
			set;
		}

		string DataMember
		{
			get;
			set;
		}
	}
}

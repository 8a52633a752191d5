// Stand-in for the suite's calculation engine package (Infragistics.Win.CalcEngine): the types that
// the formula builder's event arguments carry.
namespace Infragistics.Win.CalcEngine
{
	/// <summary>The provider of formulas and functions that a formula editor works on.</summary>
	public interface IFormulaProvider
	{
	}

	/// <summary>A function that the calculation engine offers to formulas.</summary>
	public abstract class UltraCalcFunction
	{
		public abstract string Name { get; }
	}
}

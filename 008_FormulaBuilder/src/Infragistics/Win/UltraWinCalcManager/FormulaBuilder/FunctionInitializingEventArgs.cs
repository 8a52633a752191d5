using System.ComponentModel;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Provides information for the <see cref="EmbeddableFormulaBuilder.FunctionInitializing"/> event.
	/// </summary>
	public class FunctionInitializingEventArgs: CancelEventArgs
	{
		private UltraCalcFunction	function;
		private IFormulaProvider	formulaProvider;

		/// <summary>
		/// Creates a new FunctionInitializingEventArgs instance.
		/// </summary>
		/// <param name="function">the <see cref="UltraCalcFunction"/> about to be initialized</param>
		/// <param name="formulaProvider">the current formula provider</param>
		public FunctionInitializingEventArgs( UltraCalcFunction function, IFormulaProvider formulaProvider )
		{
			// Stored without a null check. Setting Cancel, inherited from CancelEventArgs, is how
			// the handler keeps this function out of the dialog.
			this.function = function;
			this.formulaProvider = formulaProvider;
		}

		/// <summary>
		/// Returns the initialized <see cref="UltraCalcFunction"/> instance.
		/// </summary>
		public UltraCalcFunction Function
		{
			get
			{
				return function;
			}
		}

		/// <summary>
		/// Gets the current formula provider.
		/// </summary>
		public IFormulaProvider FormulaProvider
		{
			// The same provider the operand event passes, so a handler can judge both events
			// against one formula target.
			get
			{
				return formulaProvider;
			}
		}		
	}
}

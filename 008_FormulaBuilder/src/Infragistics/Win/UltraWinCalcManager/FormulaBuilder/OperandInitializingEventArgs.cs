using System.ComponentModel;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Provides information for the <see cref="EmbeddableFormulaBuilder.OperandInitializing"/> event.
	/// </summary>
	public class OperandInitializingEventArgs: CancelEventArgs
	{
		/// <summary>
		/// All three fields are set only in the constructor, so the handler sees read-only values
		/// and can only answer through Cancel.
		/// </summary>
		private string				operandName;
		private object				operandContext;
		private Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider;

		/// <summary>
		/// Creates a new OperandInitializingEventArgs instance.
		/// </summary>
		/// <param name="operandName">name of the initialized operand</param>
		/// <param name="operandContext">value of the OperandContext property of the operand</param>
		/// <param name="formulaProvider">the current formula provider</param>
		public OperandInitializingEventArgs( string operandName, object operandContext, Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider )
		{
			// Values are stored as passed, with no null check; handlers should be ready for a null
			// name, context or provider.
			this.operandName = operandName;
			this.operandContext = operandContext;
			this.formulaProvider = formulaProvider;
		}

		/// <summary>
		/// The name of the operand whose initialization is under way.
		/// </summary>
		public string OperandName
		{
			get
			{
				return operandName;
			}
		}

		/// <summary>
		/// Gets the operand's OperandContext property.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <see cref="UltraCalcOperand.OperandContext"/> property allows you to provide context specific information associated with an <see cref="UltraCalcOperand"/> instance.  This value is passed into the handler for the <see cref="EmbeddableFormulaBuilder.OperandInitializing"/> event.  This allows you to examine this additional contextual information to determine if the operand should be initialized so that it appears within the dialog.
		/// </para>
		/// </remarks>
		public object OperandContext
		{
			// Returns whatever context object the operand carried; it may be null when the operand
			// had none.
			get
			{
				return operandContext;
			}
		}

		/// <summary>
		/// Gets the current formula provider.
		/// </summary>
		public Infragistics.Win.CalcEngine.IFormulaProvider FormulaProvider
		{
			get
			{
				return formulaProvider;
			}
		}
	}
}

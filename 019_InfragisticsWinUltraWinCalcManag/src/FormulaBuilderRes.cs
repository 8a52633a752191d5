#region Using directives


using Infragistics.Win.CalcEngine;

#endregion // Using directives

/// <summary>
/// Naming constants for this assembly. Every member is a const, so callers in other assemblies get
/// the values copied in at their own build and see a change only after they are rebuilt.
/// </summary>
class AssemblyRef
{
	/// <summary>
	/// Keeps the Infragistics namespace while AssemblyPrefix differs, so the localized strings
	/// resource must still be embedded under this name for lookups to find it.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.FormulaBuilder.strings";

	private const string AssemblyPrefix = "Fensarix";

	/// <summary>
	/// Composed at compile time from AssemblyProduct, giving
	/// "Fensarix.Win.UltraWinCalcManager.v21.1.FormulaBuilder". Changing AssemblyPrefix changes this
	/// name as well.
	/// </summary>
	internal const string AssemblyName =
		AssemblyProduct + ".v21.1.FormulaBuilder";

	internal const string AssemblyProduct = AssemblyPrefix + ".Win.UltraWinCalcManager";

	internal const string AssemblyDescriptionBase =
		"Infragistics UltraCalcManager component designer library";

	internal const string Configuration = "Release";
}

/// <summary>
/// One customizer shared by every caller in this assembly, created once when the class is first
/// used.
/// </summary>
class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer =
		new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Event args for the <see cref="CalcManagerFormulaEditor.InitializingOperand"/> event of the <see cref="CalcManagerFormulaEditor"/> component.
	/// </summary>
	public class OperandInitializingEventArgs : System.ComponentModel.CancelEventArgs
	{
		private string		operandName;
		private object		operandContext;
		/// <summary>
		/// Shared by reference, not copied, so changes a listener makes through it reach the
		/// provider the editor uses.
		/// </summary>
		private IFormulaProvider formulaProvider;
		
		/// <summary>
		/// Initializes a new <see cref="OperandInitializingEventArgs"/> instance.
		/// </summary>
		/// <param name="formulaProvider">The <see cref="IFormulaProvider"/> singleton from which the <see cref="UltraCalcFunction"/> is accessible.</param>
		public OperandInitializingEventArgs( 
			string operandName,
			object operandContext,
			IFormulaProvider formulaProvider )
		{
			this.operandName		= operandName;
			this.operandContext		= operandContext;
			this.formulaProvider	= formulaProvider;
		}

		/// <summary>
		/// Gets the name of the operand.
		/// </summary>
		public string OperandName
		{
			// Returned exactly as the editor passed it, with no check for null or empty.
			get { return this.operandName; }
		}

		/// <summary>
		/// Gets the object that represents the operand. This is the object that is passed to the <see cref="CalcManagerFormulaEditor.InitializeFormulaOperand"/> method.
		/// </summary>
		public object OperandContext
		{
			get { return this.operandContext; }
		}

		/// <summary>
		/// Gets the <see cref="IFormulaProvider"/> singleton from which the <see cref="UltraCalcFunction"/> is accessible.
		/// </summary>
		public IFormulaProvider FormulaProvider { get { return this.formulaProvider; } }
	}

	/// <summary>
	/// Event args for the <see cref="CalcManagerFormulaEditor.InitializingFunction"/> event of the <see cref="CalcManagerFormulaEditor"/> component.
	/// </summary>
	public class FunctionInitializingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// The function the editor is about to add. Setting Cancel to true keeps it out of the
		/// list.
		/// </summary>
		private UltraCalcFunction	function;
		private IFormulaProvider	formulaProvider;

		/// <summary>
		/// Initializes a new <see cref="FunctionInitializingEventArgs"/> instance.
		/// </summary>
		/// <param name="formulaProvider">The <see cref="IFormulaProvider"/> singleton from which the <see cref="UltraCalcFunction"/> is accessible.</param>
		public FunctionInitializingEventArgs( UltraCalcFunction function, IFormulaProvider formulaProvider )
		{
			this.function			= function;
			this.formulaProvider	= formulaProvider;
		}

		/// <summary>
		/// Gets the <see cref="UltraCalcFunction"/> that represents a function available in the current cell formula.
		/// </summary>
		public UltraCalcFunction Function
		{ 
			get { return this.function; }			
		}

		/// <summary>
		/// Gets the <see cref="IFormulaProvider"/> singleton from which the <see cref="UltraCalcFunction"/> is accessible.
		/// </summary>
		public IFormulaProvider FormulaProvider { get { return this.formulaProvider; } }
	}
}

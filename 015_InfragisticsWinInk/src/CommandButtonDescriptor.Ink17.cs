#region Using directives
using System;
using System.Windows.Forms;

#endregion//using directives

namespace Infragistics.Win.Ink
{
	#region CommandButtonDescriptor class

	/// <summary>
	/// Immutable description of one command button: either a key to simulate or an action to
	/// perform, plus its shifted and unshifted labels.
	/// </summary>
	internal class CommandButtonDescriptor
	{
		#region Member Variables

		private CommandButtonRole role;
		private CommandButtonAction action;
		private Keys key;
		private CommandButtonDisplayStyle displayStyle;

		private string textUnshifted = string.Empty;
		private string textShifted = string.Empty;
		
		#endregion // Member Variables

		#region Constructors
		/// <summary>
		/// Full form, letting the role, action and key be combined freely.
		/// </summary>
		internal CommandButtonDescriptor( CommandButtonRole role, CommandButtonAction action, Keys key,
			string textUnshifted, string textShifted, CommandButtonDisplayStyle displayStyle )
		{
			this.role = role;
			this.action = action;
			this.key = key;

			this.textUnshifted = textUnshifted;
			this.textShifted = textShifted;

			this.displayStyle = displayStyle;
		}

		/// <summary>
		/// Constructor to initialize for a character key
		/// </summary>
		/// <param name="key">The key the button simulates.</param>
		/// <param name="textUnshifted">Text shown when the key is not shifted.</param>
		/// <param name="textShifted">Text shown when the key is shifted.</param>
		/// <param name="displayStyle">How the button is displayed.</param>
		internal CommandButtonDescriptor( Keys key, string textUnshifted, string textShifted, CommandButtonDisplayStyle displayStyle )
		{
			// Key buttons carry no action; the role tells the click handler which of the two to
			// use.
			this.role = CommandButtonRole.SimulateKey;
			this.action = CommandButtonAction.None;
			this.key = key;

			this.textUnshifted = textUnshifted;
			this.textShifted = textShifted;

			this.displayStyle = displayStyle;
		}

		/// <summary>
		/// Constructor to initialize for a command action
		/// </summary>
		/// <param name="action">The action the button performs.</param>
		/// <param name="textUnshifted">Text shown when the key is not shifted.</param>
		/// <param name="textShifted">Text shown when the key is shifted.</param>
		/// <param name="displayStyle">How the button is displayed.</param>
		internal CommandButtonDescriptor( CommandButtonAction action, string textUnshifted, string textShifted, CommandButtonDisplayStyle displayStyle )
		{
			// Action buttons carry Keys.None, so they never count as shifted unless the panel
			// treats Keys.None as shifted.
			this.role = CommandButtonRole.PerformAction;
			this.action = action;
			this.key = Keys.None;

			this.textUnshifted = textUnshifted;
			this.textShifted = textShifted;

			this.displayStyle = displayStyle;
		}
		#endregion // Constructors

		#region Properties


		#region Action
		internal CommandButtonAction Action
		{
			get
			{
				return this.action;
			}
		}
		#endregion // Action

		#region DisplayStyle
		internal CommandButtonDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
		}
		#endregion // DisplayStyle

		#region Key
		internal Keys Key
		{
			get
			{
				return this.key;
			}
		}
		#endregion // Key

		#region Role
		internal CommandButtonRole Role
		{
			get
			{
				return this.role;
			}
		}
		#endregion // Role

		#region TextShifted
		internal string TextShifted
		{
			get
			{
				return this.textShifted;
			}
		}
		#endregion TextShifted

		#region TextUnshifted
		internal string TextUnshifted
		{
			get
			{
				return this.textUnshifted;
			}
		}
		#endregion TextUnshifted



		#endregion // Properties
	}
	#endregion // CommandButtonDescriptor
}

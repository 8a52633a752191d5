using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.UltraGauge.Resources.Editor
{
	#region Calendar ConflictDialog Classes

	#region Enums

	/// <summary>
	/// Represents the types of actions users may perform in response to a conflict condition.
	/// </summary>
	internal enum ConflictAction
	{
		/// <summary>
		/// Leaves the conflict unresolved and takes no action. 
		/// </summary>
		Prompt,
				
		/// <summary>
		/// Renames the component version.
		/// </summary>
		Rename,
		
		/// <summary>
		/// Renames this and every later conflicting item without asking again.
		/// </summary>
		RenameAll,

		/// <summary>
		///  Replaces the component version.
		/// </summary>
		Replace,

		/// <summary>
		/// Replaces this and every later conflicting item without asking again.
		/// </summary>
		ReplaceAll,

		/// <summary>
		/// Imports without the component version.
		/// </summary>
		Skip,

		/// <summary>
		/// Cancels the operation.
		/// </summary>
		Stop
	}

    /// <summary>
    /// Represents a filter state for component roles in the component selection list.
    /// </summary>
    public enum ComponentRoleFilterState
    {
        /// <summary>
        /// The component role is available in the component selection list.
        /// </summary>
        Available,

        /// <summary>
        /// The component role is available in the component selection list but is filtered out.
        /// </summary>
        FilteredOut,

        /// <summary>
        /// The component role is not affected by the current grid style set.
        /// </summary>
        NotAffectedByCurrentStyleSet
    }
	#endregion Enums
	#endregion Calendar ConflictDialog Classes

    #region ImportFromFile Classes

	#region Enums
	/// <summary>
    /// Specifies what creation types are available for creation new gadget.
    /// </summary>
    public enum CreationType
    {
		/// <summary>
        /// New gadget will be created from library file.
        /// </summary>
		FromLibrary,

		/// <summary>
		/// New gadget will be created form files, that library file was created. 
		/// </summary>
		FromFolder,

		/// <summary>
		/// New gadget will be created from blank file.
		/// </summary>
		Blank
    }
	#endregion Enums

	#endregion ImportFromFile Classes
}

#region "Imports"
using System.Windows.Forms;
#endregion

namespace BackgroundMusicSystem.Tools;

sealed class ObjectFinders {
	/// <summary>
	/// Returns the open form whose Name is "frmZonePlayers", cast to frmZonePlayers, or null if none
	/// is open.
	/// </summary>
	public static frmZonePlayers Get_Player_Form()
	{
		foreach (Form frm in Application.OpenForms)
		{
			if (frm.Name == "frmZonePlayers")
			{
				return (frmZonePlayers)frm;
			}
		}
		return null;
	}
}

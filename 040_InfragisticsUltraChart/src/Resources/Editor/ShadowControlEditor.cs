/*
 * Ties ShadowEditorCtrl to the shared chart editor base by passing that control's type to its
 * constructor.
 */
#region Using directives
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
#endregion Using directives

namespace Infragistics.UltraChart.Resources.Editor
{
	public class ShadowControlEditor : ChartUIEditorBase
	{
		public ShadowControlEditor () : base( typeof ( ShadowEditorCtrl ) ) { }
	}
}

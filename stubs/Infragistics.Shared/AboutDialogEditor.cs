// Stand-in for the suite's Infragistics.Shared assembly: the About box editor of the suite's components.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Shared
{
	/// <summary>Shows the component's name and version in a message box.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object component = context == null ? null : context.Instance;
			if (component != null)
			{
				Type type = component.GetType();
				MessageBox.Show(type.Name + "\n" + type.Assembly.GetName().Name + " " + type.Assembly.GetName().Version, "About");
			}
			return value;
		}
	}
}


// Stand-in for the suite's design-time property editors named in the controls' [Editor] attributes:
// Infragistics.Shared.AboutDialogEditor (shows what component and version the property belongs to) and
// the flags-enum editors (a drop-down list of the enum's flags to check).
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>Edits a flags enum value in a drop-down list of its flags.</summary>
	public class FlagsEnumUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null || value == null || !value.GetType().IsEnum)
				return value;
			Type type = value.GetType();
			long current = Convert.ToInt64(value);
			using (CheckedListBox list = new CheckedListBox())
			{
				list.CheckOnClick = true;
				foreach (object flag in Enum.GetValues(type))
				{
					long bits = Convert.ToInt64(flag);
					if (bits == 0 || (bits & (bits - 1)) != 0)
						continue;
					list.Items.Add(flag, (current & bits) == bits);
				}
				service.DropDownControl(list);
				long result = 0;
				foreach (object flag in list.CheckedItems)
					result |= Convert.ToInt64(flag);
				return Enum.ToObject(type, result);
			}
		}
	}
}

namespace Infragistics.Win.Design
{
	/// <summary>Edits a flags enum value whose zero value means "default".</summary>
	public class DefaultableFlagsEnumerationUITypeEditor : FlagsEnumUITypeEditor
	{
	}
}

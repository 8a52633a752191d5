using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor 
{
	/// <summary>
	/// 	ChartUIEditorBase is the base class for all ChartUIEditor type editors.
	/// 	The methods EditValue and GetEditStyle are overridden to display a Dropdown/Modal combobox.	
	/// 	Use the SetValue and GetValue to set/get the editor control's embedding dropdown values.
	/// </summary>
	public class ChartUIEditorBase : UITypeEditor
	{
		/// <summary>
		/// IWindowsFormsEditorService object to show the dropdown/modal window, in case of a collection editor type
		/// </summary>
		public IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Editor control's type
		/// </summary>
		protected	 Type ControlType;
		private ChartEditorControlBase _editorControl = null;
		/// <summary>
		/// ChartEditorControlBase object, represents the editor control below the ChartUIEditorBase editor
		/// </summary>
		protected ChartEditorControlBase EditorControl
		{
			get 
			{
				return _editorControl;
			}
			set 
			{
				_editorControl = value;
			}
		}

		/// <summary>
		/// Recreates the editor control new instance
		/// </summary>
		protected virtual void RecreateEditorControl()
		{			
			if (EditorControl != null) 
			{								
				// Builds a fresh control of the same runtime type, bound to this editor. The old
				// control's component, context and value are not carried over.
				EditorControl = (EditorControl.GetType().GetConstructor(new Type[]{typeof(ChartUIEditorBase)}).Invoke(new Object[] { this })) as ChartEditorControlBase;
			}
		}

		/// <summary>
		///	Constructor, creates a new editor for a ChartEditorControlBase editor control of type 'type' 
		/// </summary>
		/// <param name="type">Type of editor control</param>
		public ChartUIEditorBase(Type type) : base()
		{			
			ControlType = type;
			// The control type must have a public constructor taking ChartUIEditorBase. Otherwise
			// the lookup yields null and construction fails.
			if (ControlType != null)
				EditorControl =(ChartEditorControlBase) ControlType.GetConstructor(new Type[]{typeof(ChartUIEditorBase)}).Invoke(new Object[] { this });
		}

		/// <summary>
		/// Edits the value.
		/// </summary>
		/// <returns>Object</returns>
		public override Object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, Object val)
		{
			if (context != null &&  context.Instance != null && provider != null) 
			{
				// Kept in the public field so the control's Ok and Cancel can close the dropdown.
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					EditorControl.Component = context.Instance;
					EditorControl.Context = context;
					EditorControl.SetValue(val);
					// DropDownControl blocks until the dropdown closes, so the GetValue below
					// reads what the control left.
					edSvc.DropDownControl(EditorControl);
				}		
			}
			// Without a context, instance, provider or service, no dropdown opens and the
			// control's last stored value is returned rather than val.
			return EditorControl.GetValue();
		}

		
	
		/// <summary>
		/// Gets a UITypeEditorEditStyle value indicating the editor style.
		/// </summary>
		/// <returns>UITypeEditorEditStyle</returns>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Always a dropdown, whatever the context.
			return UITypeEditorEditStyle.DropDown;
		}
	}
}

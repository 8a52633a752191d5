/*
 * Base control shown in the dropdown of a ChartUIEditorBase. The editor sets Component, Context
 * and the current value before showing it. Apply and Preview push edits to the chart while the
 * dropdown stays open, Ok pushes them and closes it, and Cancel only closes it. GetValue supplies
 * the property's new value afterwards.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	///  Base editor control for Collection Editors.
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	[ToolboxItem(false)]
	public class ChartEditorControlBase : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// With this constructor Editor stays null, so Cancel and Ok close no dropdown until Editor
		/// is assigned.
		/// </summary>
		public ChartEditorControlBase()
		{			
		}

		/// <summary>
		/// ChartUIEditorBase builds its control by reflection through this exact signature, so
		/// derived controls must keep it.
		/// </summary>
		public ChartEditorControlBase(ChartUIEditorBase editor) : base()
		{
			PropEditor=editor;
		}

		private object component = null;
		/// <summary>
		///	Chart component to be edited.
		/// </summary>
		public object Component
		{
			set 
			{
				component = value;
			}
			get	
			{
				return component;
			}
		}

		private PropertyDescriptor property = null;
		/// <summary>
		///	PropertyDescriptor of the Chart component to be edited.
		/// </summary>
		public PropertyDescriptor Property
		{
			get 
			{
				return property;
			}
			set 
			{
				property = value;
			}
		}

		private ITypeDescriptorContext context = null;
		/// <summary>
		/// ITypeDescriptorContext context of the property      
		/// </summary>
		public ITypeDescriptorContext Context
		{
			get 
			{
				return context;
			}
			set 
			{
				context = value;
			}
		}

		/// <summary>
		/// Invalidates the chart cache before notifying the context; the dropdown stays open.
		/// </summary>
		public void Apply()
		{
			if (component is IChartComponent)
				((IChartComponent)component).Invalidate(CacheLevel.Invalid);		
			if (Context != null) 	
				Context.OnComponentChanged();				
		}

		/// <summary>
		/// Closes only; edits already pushed by Apply or Preview are not undone here.
		/// </summary>
		public void Cancel()
		{			
			if (Editor != null)
				Editor.edSvc.CloseDropDown();
		}

		/// <summary>
		/// Notifies first, then closes; the cache is invalidated only when an Editor is set.
		/// </summary>
		public void Ok()
		{
			if (Context != null) 
				Context.OnComponentChanged();	

			if (Editor != null) 
			{
				Editor.edSvc.CloseDropDown();
				if (component is IChartComponent)
					((IChartComponent)component).Invalidate(CacheLevel.Invalid);
			}
		}

		public void Preview()
		{
			if (Context != null) 
				Context.OnComponentChanged();		
			if (component is IChartComponent)
				((IChartComponent)component).Invalidate(CacheLevel.Invalid);
		}

		private ChartUIEditorBase PropEditor;
		/// <summary>
		/// ChartUIEditorBase object, dropdown of which contains the editor control
		/// </summary>
		public ChartUIEditorBase Editor
		{
			set { PropEditor=value;}
			get { return PropEditor;}
		}

	    /// <summary>
	    /// Holds the value passed by ChartUIEditorBase.EditValue, which returns GetValue after the
	    /// dropdown closes.
	    /// </summary>
	    object val;
		public virtual void SetValue(object val)
		{	
			this.val = val;
		}	
		
		public virtual object GetValue()
		{	
			return val;
		}
	}
}

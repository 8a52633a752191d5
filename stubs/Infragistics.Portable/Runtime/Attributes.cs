// Stand-in for the suite's portable platform: the attribute types its code is decorated with
// (code-generation and platform markers). They carry their arguments and have no behaviour.
using System;

namespace Infragistics.Portable.Runtime
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class BlazorElementAttribute : Attribute
	{
		public BlazorElementAttribute() { }
		public BlazorElementAttribute(string a) { }
		public BlazorElementAttribute(bool a) { }
		public BlazorElementAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class ClientNameAttribute : Attribute
	{
		public ClientNameAttribute() { }
		public ClientNameAttribute(string a) { }
		public ClientNameAttribute(bool a) { }
		public ClientNameAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class DontHideAttribute : Attribute
	{
		public DontHideAttribute() { }
		public DontHideAttribute(string a) { }
		public DontHideAttribute(bool a) { }
		public DontHideAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class DontObfuscateAttribute : Attribute
	{
		public DontObfuscateAttribute() { }
		public DontObfuscateAttribute(string a) { }
		public DontObfuscateAttribute(bool a) { }
		public DontObfuscateAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class JAVASuppressWidgetMemberAttribute : Attribute
	{
		public JAVASuppressWidgetMemberAttribute() { }
		public JAVASuppressWidgetMemberAttribute(string a) { }
		public JAVASuppressWidgetMemberAttribute(bool a) { }
		public JAVASuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class JsonAPITreatAsCollectionAttribute : Attribute
	{
		public JsonAPITreatAsCollectionAttribute() { }
		public JsonAPITreatAsCollectionAttribute(string a) { }
		public JsonAPITreatAsCollectionAttribute(bool a) { }
		public JsonAPITreatAsCollectionAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class MainWidgetAttribute : Attribute
	{
		public MainWidgetAttribute() { }
		public MainWidgetAttribute(string a) { }
		public MainWidgetAttribute(bool a) { }
		public MainWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class SuppressWidgetMemberAttribute : Attribute
	{
		public SuppressWidgetMemberAttribute() { }
		public SuppressWidgetMemberAttribute(string a) { }
		public SuppressWidgetMemberAttribute(bool a) { }
		public SuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TSClientNameAttribute : Attribute
	{
		public TSClientNameAttribute() { }
		public TSClientNameAttribute(string a) { }
		public TSClientNameAttribute(bool a) { }
		public TSClientNameAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TSSuppressWidgetMemberAttribute : Attribute
	{
		public TSSuppressWidgetMemberAttribute() { }
		public TSSuppressWidgetMemberAttribute(string a) { }
		public TSSuppressWidgetMemberAttribute(bool a) { }
		public TSSuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TSTwoWayPropertyAttribute : Attribute
	{
		public TSTwoWayPropertyAttribute(bool a) { }
		public TSTwoWayPropertyAttribute(bool a, string b, string c) { }
		public TSTwoWayPropertyAttribute(bool a, string b, string c, bool d) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TSWidgetAttribute : Attribute
	{
		public TSWidgetAttribute() { }
		public TSWidgetAttribute(string a) { }
		public TSWidgetAttribute(bool a) { }
		public TSWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TreatAsDPAttribute : Attribute
	{
		public TreatAsDPAttribute() { }
		public TreatAsDPAttribute(string a) { }
		public TreatAsDPAttribute(bool a) { }
		public TreatAsDPAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class TreatAsPXAttribute : Attribute
	{
		public TreatAsPXAttribute() { }
		public TreatAsPXAttribute(string a) { }
		public TreatAsPXAttribute(bool a) { }
		public TreatAsPXAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class UwpSuppressWidgetMemberAttribute : Attribute
	{
		public UwpSuppressWidgetMemberAttribute() { }
		public UwpSuppressWidgetMemberAttribute(string a) { }
		public UwpSuppressWidgetMemberAttribute(bool a) { }
		public UwpSuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class UwpWidgetAttribute : Attribute
	{
		public UwpWidgetAttribute() { }
		public UwpWidgetAttribute(string a) { }
		public UwpWidgetAttribute(bool a) { }
		public UwpWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WFSuppressWidgetMemberAttribute : Attribute
	{
		public WFSuppressWidgetMemberAttribute() { }
		public WFSuppressWidgetMemberAttribute(string a) { }
		public WFSuppressWidgetMemberAttribute(bool a) { }
		public WFSuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WFWidgetAttribute : Attribute
	{
		public WFWidgetAttribute() { }
		public WFWidgetAttribute(string a) { }
		public bool IsLicensed { get; set; }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WFWidgetCategoryAttribute : Attribute
	{
		public WFWidgetCategoryAttribute() { }
		public WFWidgetCategoryAttribute(string a) { }
		public WFWidgetCategoryAttribute(bool a) { }
		public WFWidgetCategoryAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WFWidgetDesignTimeHiddenAttribute : Attribute
	{
		public WFWidgetDesignTimeHiddenAttribute() { }
		public WFWidgetDesignTimeHiddenAttribute(string a) { }
		public WFWidgetDesignTimeHiddenAttribute(bool a) { }
		public WFWidgetDesignTimeHiddenAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WeakAttribute : Attribute
	{
		public WeakAttribute() { }
		public WeakAttribute(string a) { }
		public WeakAttribute(bool a) { }
		public WeakAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WfWidgetDescriptionAttribute : Attribute
	{
		public WfWidgetDescriptionAttribute() { }
		public WfWidgetDescriptionAttribute(string a) { }
		public WfWidgetDescriptionAttribute(bool a) { }
		public WfWidgetDescriptionAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetAttribute : Attribute
	{
		public WidgetAttribute() { }
		public WidgetAttribute(string a) { }
		public WidgetAttribute(bool a) { }
		public WidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetDefaultBooleanAttribute : Attribute
	{
		public WidgetDefaultBooleanAttribute() { }
		public WidgetDefaultBooleanAttribute(string a) { }
		public WidgetDefaultBooleanAttribute(bool a) { }
		public WidgetDefaultBooleanAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetDefaultNumberAttribute : Attribute
	{
		public WidgetDefaultNumberAttribute() { }
		public WidgetDefaultNumberAttribute(string a) { }
		public WidgetDefaultNumberAttribute(bool a) { }
		public WidgetDefaultNumberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetDefaultStringAttribute : Attribute
	{
		public WidgetDefaultStringAttribute() { }
		public WidgetDefaultStringAttribute(string a) { }
		public WidgetDefaultStringAttribute(bool a) { }
		public WidgetDefaultStringAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetDependencyPropertyAttribute : Attribute
	{
		public WidgetDependencyPropertyAttribute() { }
		public WidgetDependencyPropertyAttribute(string a) { }
		public WidgetDependencyPropertyAttribute(bool a) { }
		public WidgetDependencyPropertyAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetElementAttribute : Attribute
	{
		public WidgetElementAttribute() { }
		public WidgetElementAttribute(string a) { }
		public WidgetElementAttribute(bool a) { }
		public WidgetElementAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetFontPropertyAttribute : Attribute
	{
		public WidgetFontPropertyAttribute() { }
		public WidgetFontPropertyAttribute(string a, string b, string c, double d, bool e, bool f) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetHighFrequencyEventAttribute : Attribute
	{
		public WidgetHighFrequencyEventAttribute() { }
		public WidgetHighFrequencyEventAttribute(string a) { }
		public WidgetHighFrequencyEventAttribute(bool a) { }
		public WidgetHighFrequencyEventAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class WidgetModuleAttribute : Attribute
	{
		public WidgetModuleAttribute() { }
		public WidgetModuleAttribute(string a) { }
		public WidgetModuleAttribute(bool a) { }
		public WidgetModuleAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamAndroidWidgetAttribute : Attribute
	{
		public XamAndroidWidgetAttribute() { }
		public XamAndroidWidgetAttribute(string a) { }
		public XamAndroidWidgetAttribute(bool a) { }
		public XamAndroidWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamSuppressWidgetMemberAttribute : Attribute
	{
		public XamSuppressWidgetMemberAttribute() { }
		public XamSuppressWidgetMemberAttribute(string a) { }
		public XamSuppressWidgetMemberAttribute(bool a) { }
		public XamSuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamTwoWayPropertyAttribute : Attribute
	{
		public XamTwoWayPropertyAttribute() { }
		public XamTwoWayPropertyAttribute(string a) { }
		public XamTwoWayPropertyAttribute(bool a) { }
		public XamTwoWayPropertyAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamWPSuppressWidgetMemberAttribute : Attribute
	{
		public XamWPSuppressWidgetMemberAttribute() { }
		public XamWPSuppressWidgetMemberAttribute(string a) { }
		public XamWPSuppressWidgetMemberAttribute(bool a) { }
		public XamWPSuppressWidgetMemberAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamWidgetAttribute : Attribute
	{
		public XamWidgetAttribute() { }
		public XamWidgetAttribute(string a) { }
		public XamWidgetAttribute(bool a) { }
		public XamWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamWrapperAttribute : Attribute
	{
		public XamWrapperAttribute() { }
		public XamWrapperAttribute(string a) { }
		public XamWrapperAttribute(bool a) { }
		public XamWrapperAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamWrapperCreateDefaultValueAttribute : Attribute
	{
		public XamWrapperCreateDefaultValueAttribute() { }
		public XamWrapperCreateDefaultValueAttribute(string a) { }
		public XamWrapperCreateDefaultValueAttribute(bool a) { }
		public XamWrapperCreateDefaultValueAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamWrapperWidgetAttribute : Attribute
	{
		public XamWrapperWidgetAttribute() { }
		public XamWrapperWidgetAttribute(string a) { }
		public XamWrapperWidgetAttribute(bool a) { }
		public XamWrapperWidgetAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamiOSEnumNameAttribute : Attribute
	{
		public XamiOSEnumNameAttribute() { }
		public XamiOSEnumNameAttribute(string a) { }
		public XamiOSEnumNameAttribute(bool a) { }
		public XamiOSEnumNameAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamiOSTreatAsDoubleAttribute : Attribute
	{
		public XamiOSTreatAsDoubleAttribute() { }
		public XamiOSTreatAsDoubleAttribute(string a) { }
		public XamiOSTreatAsDoubleAttribute(bool a) { }
		public XamiOSTreatAsDoubleAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamiOSTreatAsFloatAttribute : Attribute
	{
		public XamiOSTreatAsFloatAttribute() { }
		public XamiOSTreatAsFloatAttribute(string a) { }
		public XamiOSTreatAsFloatAttribute(bool a) { }
		public XamiOSTreatAsFloatAttribute(double a) { }
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public sealed class XamiOSWidgetAttribute : Attribute
	{
		public XamiOSWidgetAttribute() { }
		public XamiOSWidgetAttribute(string a) { }
		public XamiOSWidgetAttribute(bool a) { }
		public XamiOSWidgetAttribute(double a) { }
	}
}

// Stand-in for the suite's portable platform (Infragistics.Portable.Runtime): the link between a
// platform object and the public wrapper object that stands for it.
namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// A public wrapper; InternalObject is the platform object it stands for.
	/// </summary>
	public interface IWidgetExternalObject
	{
		object InternalObject { get; }
	}

	/// <summary>
	/// A platform object; ExternalObject is the public wrapper that stands for it.
	/// </summary>
	public interface IWidgetInternalObject
	{
		object ExternalObject { get; }
	}

	public static class WidgetUtilities
	{
		/// <summary>
		/// The public wrapper of a platform object; other objects are returned as they are.
		/// </summary>
		public static object ToExternalObject(this object internalObject)
		{
			IWidgetInternalObject widget = internalObject as IWidgetInternalObject;
			return widget != null ? widget.ExternalObject : internalObject;
		}

		/// <summary>
		/// The platform object behind a public wrapper; other objects are returned as they are.
		/// </summary>
		/// <summary>
		/// ToInternalObject, under the name the chart wrappers use.
		/// </summary>
		public static object FromExternalObject(this object externalObject)
		{
			return ToInternalObject(externalObject);
		}

		public static object ToInternalObject(this object externalObject)
		{
			IWidgetExternalObject widget = externalObject as IWidgetExternalObject;
			return widget != null ? widget.InternalObject : externalObject;
		}
	}
}

// Stand-in for the suite's portable platform (Infragistics.Portable): custom content, the
// native element (e.g. a tooltip control) that a control builds or refreshes from its data, and
// the named items passed along with an update.
using System.Collections.Generic;

namespace Infragistics.Portable
{
	/// <summary>
	/// Named values handed to a content update (e.g. "Owner").
	/// </summary>
	public class CustomContentUpdateInfo
	{
		private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

		public void SetItem(string key, object value)
		{
			_items[key] = value;
		}

		public object GetItem(string key)
		{
			object value;
			return _items.TryGetValue(key, out value) ? value : null;
		}
	}

	/// <summary>
	/// Builds the native content for some data; the previous content is handed back for reuse.
	/// </summary>
	public abstract class CustomContent
	{
		/// <summary>
		/// The content built by the last update.
		/// </summary>
		public object NativeContent { get; protected set; }

		/// <summary>
		/// Whether the last update built new content instead of reusing the previous one.
		/// </summary>
		public bool IsNewNativeContent { get; protected set; }

		public void UpdateContent(object data, CustomContentUpdateInfo updateInfo)
		{
			object content = this.UpdateNativeContent(data, this.NativeContent, updateInfo);
			this.IsNewNativeContent = !ReferenceEquals(content, this.NativeContent);
			this.NativeContent = content;
		}

		protected abstract object UpdateNativeContent(object data, object currentContent, CustomContentUpdateInfo updateInfo);
	}
}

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

namespace Infragistics.Portable
{
	/// <summary>
	/// A container (e.g. a tooltip) showing child contents; the first child is the one shown.
	/// </summary>
	public class CompositeCustomContent
	{
		private readonly System.Collections.Generic.List<CustomContent> _children = new System.Collections.Generic.List<CustomContent>();

		public bool IsOpen { get; private set; }

		/// <summary>
		/// Where the container was last placed.
		/// </summary>
		public Point Position { get; private set; }

		public void AddChildContent(CustomContent content)
		{
			_children.Add(content);
		}

		public CustomContent GetChildContentAtIndex(int index)
		{
			return index >= 0 && index < _children.Count ? _children[index] : null;
		}

		public void RemoveChildContentAtIndex(int index)
		{
			if (index >= 0 && index < _children.Count)
			{
				_children.RemoveAt(index);
			}
		}

		public virtual void OnBeforeUpdateChildContent(CustomContent content) { }

		public virtual void OnAfterUpdateChildContent(CustomContent content) { }

		public void EnsureShown()
		{
			this.IsOpen = true;
		}

		public void EnsureHidden()
		{
			this.IsOpen = false;
		}

		public void UpdatePosition(double x, double y)
		{
			this.Position = new Point(x, y);
		}
	}

	public delegate CustomRenderingContainer CreateCustomRenderingContainerHandler();

	/// <summary>
	/// A small surface of its own (e.g. a legend badge): a bitmap of the set size drawn on by its
	/// rendering context; NativeContent is the bitmap.
	/// </summary>
	public class CustomRenderingContainer
	{
		private System.Drawing.Bitmap _bitmap;
		private System.Drawing.Graphics _graphics;
		private RenderingContext _context;

		public object NativeContent
		{
			get { return _bitmap; }
		}

		public Point RelativePosition { get; private set; }

		public RenderingContext GetRenderingContext()
		{
			if (_context == null)
			{
				_context = new RenderingContext(null, () => _graphics);
			}
			return _context;
		}

		/// <summary>
		/// Makes sure there is a surface to draw on (1 by 1 until a size is set).
		/// </summary>
		public void EnsureRenderContextReady()
		{
			if (_bitmap == null)
			{
				this.SetSize(1, 1);
			}
		}

		public void SetSize(int width, int height)
		{
			width = System.Math.Max(1, width);
			height = System.Math.Max(1, height);
			if (_bitmap != null && _bitmap.Width == width && _bitmap.Height == height)
			{
				return;
			}
			if (_graphics != null) _graphics.Dispose();
			if (_bitmap != null) _bitmap.Dispose();
			_bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			_graphics = System.Drawing.Graphics.FromImage(_bitmap);
		}

		public void UpdateRelativePosition(double x, double y)
		{
			this.RelativePosition = new Point(x, y);
		}

		/// <summary>
		/// Runs the drawing (at once here: the surface is the container's own).
		/// </summary>
		public void DeferAction(System.Action action, RenderingContext context)
		{
			action();
		}

		public void EnsureRefreshed() { }
	}

	/// <summary>
	/// What draws on a surface (a rendering context).
	/// </summary>
	public interface IRenderer
	{
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The "native" calls the grid's paint code makes. They are done in managed code so the grid
	/// paints alike on Windows and on Mono: region handles stand for rectangles kept here, the
	/// clip region of a device context is the rectangle last set for it by the grid, and image
	/// list drawing goes through ImageList.Draw on a Graphics over the device context.
	/// </summary>
	internal static class iGNativeMethods
	{
		private static readonly Dictionary<IntPtr, Rectangle> fRegions = new Dictionary<IntPtr, Rectangle>();
		private static readonly Dictionary<IntPtr, Rectangle> fDcClips = new Dictionary<IntPtr, Rectangle>();
		private static readonly Dictionary<IntPtr, WeakReference> fImageLists = new Dictionary<IntPtr, WeakReference>();
		private static long fNextRegion = 0x10000;
		private static IntPtr fLastDc;

		[StructLayout(LayoutKind.Sequential)]
		internal struct IMAGELISTDRAWPARAMS
		{
			public int cbSize;
			public IntPtr himl;
			public int i;
			public IntPtr hdcDst;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int xBitmap;
			public int yBitmap;
			public int rgbBk;
			public int rgbFg;
			public int fStyle;
			public int dwRop;
			public int fState;
			public int Frame;
			public int crEffect;
		}

		/// <summary>Creates a rectangular region and returns its handle.</summary>
		public static IntPtr CreateRectRgn(int left, int top, int right, int bottom)
		{
			lock (fRegions)
			{
				IntPtr handle = new IntPtr(fNextRegion++);
				fRegions[handle] = Rectangle.FromLTRB(left, top, right, bottom);
				return handle;
			}
		}

		/// <summary>Frees a region made by CreateRectRgn. Returns false for an unknown handle.</summary>
		public static bool DeleteObject(IntPtr handle)
		{
			lock (fRegions)
			{
				return fRegions.Remove(handle);
			}
		}

		/// <summary>
		/// Copies the clip of the device context into the region. Returns 1 when the context has a
		/// clip, 0 when it has none (the region is then left as it is).
		/// </summary>
		public static int GetClipRgn(IntPtr hdc, IntPtr hrgn)
		{
			lock (fRegions)
			{
				Rectangle clip;
				if (!fDcClips.TryGetValue(hdc, out clip) || !fRegions.ContainsKey(hrgn))
					return 0;
				fRegions[hrgn] = clip;
				return 1;
			}
		}

		/// <summary>Sets the clip rectangle of a device context (the GDI side of SetClipRectGdi).</summary>
		internal static void SetDcClip(IntPtr hdc, Rectangle clip)
		{
			lock (fRegions)
			{
				fDcClips[hdc] = clip;
				fLastDc = hdc;
			}
		}

		/// <summary>
		/// Puts back the clip saved in a region, or removes the clip of the device context when
		/// none was saved.
		/// </summary>
		internal static void SelectClipRgn(IntPtr hdc, IntPtr hrgn, bool hadClip)
		{
			lock (fRegions)
			{
				Rectangle rect;
				if (hadClip && fRegions.TryGetValue(hrgn, out rect))
					fDcClips[hdc] = rect;
				else
					fDcClips.Remove(hdc);
			}
		}

		/// <summary>The device context whose clip the grid set last (the one its paint code works on).</summary>
		internal static IntPtr LastDc
		{
			get { lock (fRegions) return fLastDc; }
		}

		/// <summary>
		/// Remembers which image list a handle stands for. Several lists may share one handle
		/// value (on Mono every list reports the same one): the last one noted wins, so the grid
		/// notes a list right before it draws from it.
		/// </summary>
		internal static void NoteImageList(ImageList imageList)
		{
			if (imageList == null)
				return;
			lock (fImageLists)
				fImageLists[imageList.Handle] = new WeakReference(imageList);
		}

		/// <summary>
		/// Draws image ildp.i of the list at (x, y), clipped to cx by cy, skipping xBitmap/yBitmap
		/// pixels of the image's top-left part.
		/// </summary>
		public static bool ImageList_DrawIndirect(ref IMAGELISTDRAWPARAMS ildp)
		{
			ImageList imageList = null;
			lock (fImageLists)
			{
				WeakReference reference;
				if (fImageLists.TryGetValue(ildp.himl, out reference))
					imageList = reference.Target as ImageList;
			}
			if (imageList == null || ildp.i < 0 || ildp.i >= imageList.Images.Count || ildp.cx <= 0 || ildp.cy <= 0)
				return false;
			using (Graphics g = Graphics.FromHdc(ildp.hdcDst))
			{
				g.SetClip(new Rectangle(ildp.x, ildp.y, ildp.cx, ildp.cy));
				imageList.Draw(g, ildp.x - ildp.xBitmap, ildp.y - ildp.yBitmap, ildp.i);
			}
			return true;
		}
	}
}

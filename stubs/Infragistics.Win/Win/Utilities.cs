// Stand-in for the suite's general helpers (Infragistics.Win.Utilities, DropDownManager): zoomed
// sizes, whether a control is on the active form, timers, and closing a control's open drop-down.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class Utilities
	{
		/// <summary>Focuses the control without letting a scrollable parent scroll it into view.</summary>
		public static void FocusControlWithoutScrollingIntoView(System.Windows.Forms.Control control)
		{
			System.Windows.Forms.ScrollableControl parent = control.Parent as System.Windows.Forms.ScrollableControl;
			System.Drawing.Point scroll = parent == null ? System.Drawing.Point.Empty : parent.AutoScrollPosition;
			control.Focus();
			if (parent != null && parent.AutoScroll && parent.AutoScrollPosition != scroll)
				parent.AutoScrollPosition = new System.Drawing.Point(-scroll.X, -scroll.Y);
		}

		/// <summary>The value scaled by the zoom factor (rounded up when asked).</summary>
		public static int GetZoomedValue(int value, double zoomFactor, bool roundUp)
		{
			double zoomed = value * (zoomFactor <= 0 ? 1d : zoomFactor);
			return roundUp ? (int)Math.Ceiling(zoomed) : (int)Math.Round(zoomed);
		}

		/// <summary>True when the control's form is the application's active form (or the control is on no form that could be).</summary>
		public static bool IsControlOnActiveForm(Control control)
		{
			if (control == null || control.IsDisposed)
				return false;
			Form form = control.FindForm();
			if (form == null)
				return control.Visible;
			Form active = Form.ActiveForm;
			return active != null && (active == form || active == form.MdiParent || form.TopLevel == false && active.Contains(form));
		}

		public static Timer CreateTimer()
		{
			return new Timer();
		}

		/// <summary>The screen that holds the point (the nearest one when none does).</summary>
		public static Screen ScreenFromPoint(System.Drawing.Point point)
		{
			return Screen.FromPoint(point);
		}

		/// <summary>Makes the message filters see every message; the filters here are WinForms' own, which already do.</summary>
		public static void ForceNativeMessageFilter()
		{
		}

		/// <summary>Whether the code may assert permissions (always so under full trust).</summary>
		public static bool CanAssert
		{
			get { return true; }
		}

		public static void AddPreFilterMessageFilter(IMessageFilter filter)
		{
			Application.AddMessageFilter(filter);
		}

		public static void RemoveMessageFilter(IMessageFilter filter)
		{
			Application.RemoveMessageFilter(filter);
		}
	}

	/// <summary>The drop-downs (popup controls) that controls show.</summary>
	public static class DropDownManager
	{
		[ThreadStatic]
		private static Control openOwner;
		[ThreadStatic]
		private static Control openDropDown;

		public static bool IsDroppedDown(Control owner)
		{
			return owner != null && openOwner == owner && openDropDown != null && openDropDown.Visible;
		}

		public static void DropDown(Control owner, Control dropDown)
		{
			CloseDropDown(openOwner);
			openOwner = owner;
			openDropDown = dropDown;
			dropDown.Visible = true;
		}

		/// <summary>Closes the drop-down that the control has open, if any.</summary>
		public static void CloseDropDown(Control owner)
		{
			if (owner == null || owner != openOwner)
				return;
			Control dropDown = openDropDown;
			openOwner = null;
			openDropDown = null;
			if (dropDown != null && !dropDown.IsDisposed)
				dropDown.Visible = false;
		}
	}
}

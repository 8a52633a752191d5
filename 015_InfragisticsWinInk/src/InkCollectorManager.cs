using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Batches Enabled, dispose and input-rectangle changes on the owner control and applies them
	/// later through BeginInvoke, so a layout pass never touches a collector directly. Each queue
	/// is null when nothing is pending; the first item added creates the list and posts exactly one
	/// flush.
	/// </summary>
	internal class InkCollectorManager
	{
		List<InkCollector> inkCollectorsToDisable;

		List<InkCollector> inkCollectorsToDispose;

		List<InkCollector> inkCollectorsToEnable;

		// inkCollector.GetWindowRectangle does a P-Invoke which is relatively expensive
		// Maintain a local cache so calls to inkCollector.GetWindowRectangle() return immediately
		Dictionary<InkCollector, Rectangle> inkCollectorInputRectangles;

		/// <summary>
		/// Guards OnMainElementVerifyComplete against re-entry while the flushes run.
		/// </summary>
		bool isCleaningUpAfterVerify;

		Control onwer;

		internal InkCollectorManager(Control onwer)
		{
			this.onwer = onwer;
		}

		internal void DisposeInkCollector(InkCollector inkCollector)
		{
			// Once the owner is disposing, BeginInvoke can no longer be relied on, so the work is
			// done at once and anything still queued is flushed with it.
			if (this.onwer.Disposing || this.onwer.IsDisposed)
			{
				inkCollector.Dispose();

				if (this.inkCollectorsToDispose != null)
					this.DisposeInkCollectors();

				return;
			}

			if (this.inkCollectorsToDispose == null)
			{
				this.inkCollectorsToDispose = new List<InkCollector>();
				// The flush is posted only when the list is created, so later calls in the same
				// batch just add to it.
				this.onwer.BeginInvoke(new MethodInvoker(this.DisposeInkCollectors));
			}

			this.inkCollectorsToDispose.Add(inkCollector);
		}

		internal Rectangle GetWindowInputRectangle(InkCollector inkCollector)
		{
			Rectangle rectangle;
			// A pending rectangle wins over the collector's own value, so callers see what will be
			// applied rather than what is current.
			if (this.inkCollectorInputRectangles == null || !this.inkCollectorInputRectangles.TryGetValue(inkCollector, out rectangle))
				inkCollector.GetWindowInputRectangle(out rectangle);
			return rectangle;
		}

		/// <summary>
		/// Called when the main element's layout has finished; it flushes the queues synchronously
		/// in the order disable, resize, enable, so a collector is never enabled with a stale
		/// rectangle. Flushes already posted then find null queues and return.
		/// </summary>
		internal void OnMainElementVerifyComplete()
		{
			if (this.isCleaningUpAfterVerify)
				return;

			this.isCleaningUpAfterVerify = true;
			try
			{
				// Reset inputRectangle and enabled only after the layout operation is done
				// Otherwise, may internally recurse and as a result, inputRectangle's can get cleared
				this.DisableInkCollectors();
				this.SetWindowInputRectangles();
				this.EnableInkCollectors();
			}
			finally
			{
				this.isCleaningUpAfterVerify = false;
			}
		}

		internal void SetEnabled(InkCollector inkCollector, bool enabled)
		{
			if (enabled)
				this.EnableInkCollector(inkCollector);
			else
				this.DisableInkCollector(inkCollector);
		}

		internal void SetWindowInputRectangle(InkCollector inkCollector, Rectangle windowRectangle)
		{
			// Compared against the pending or current rectangle, so an unchanged value produces no
			// call and no queue entry.
			if (this.GetWindowInputRectangle(inkCollector) == windowRectangle)
				// Track #4682245:This has been fixed in the tablet SDK for 1.6 and 1.7. 
				// One of the DLLs has symbols are in place. 
				// Here is the full list of fixes we did to the release product as it was shipped (awesome trick by the way).
				// Enabling InkCollectors that are outside the input client rect (GetClientRect().Contains(inputRectangle) == false)
				// - Win32 Gotcha #1 - If this is false windows crashes. We assert on this case, but inking can fail without and explanation.
				// - Win32 Gotcha #2 - Don't call SetWinowInputRectangle more than once from ANY thread. Win32 will crash or get stuck.
				// - Win32 Gotcha #3 - GetWindowInputRectangle randomly throws an exception from time to time.
				// Only known option here is calling SetWindowInputRectangle to the same value so it doesn't thrown the exception.
                //
                // While most clients don't run into this issue, 
                // we have some customers using AwesomiumSharp, which embeds Chromium web browser in the Ultrapeninput browser
                // That sort of setup seems to hit this bug, so we will not do call this method, when the rectangle hasn't changed
				return;

			if (this.inkCollectorInputRectangles == null)
			{
				this.inkCollectorInputRectangles = new Dictionary<InkCollector, Rectangle>();
				// One posted flush covers all rectangles set before it runs; later values for the
				// same collector overwrite earlier ones.
				this.onwer.BeginInvoke(new MethodInvoker(this.SetWindowInputRectangles));
			}

			this.inkCollectorInputRectangles[inkCollector] = windowRectangle;
		}

		void DisableInkCollector(InkCollector inkCollector)
		{
			if (this.onwer.Disposing || this.onwer.IsDisposed)
			{
				inkCollector.Enabled = false;

				if (this.inkCollectorsToDispose != null)
					this.DisableInkCollectors();

				return;
			}

			// A later disable request supersedes any pending enable for the same collector
			if (this.inkCollectorsToEnable != null)
				this.inkCollectorsToEnable.Remove(inkCollector);

			// Don't queue anything up if "inkCollector" is already disabled or already in the queue
			if (!this.GetEnabled(inkCollector))
				return;

			if (this.inkCollectorsToDisable == null)
			{
				this.inkCollectorsToDisable = new List<InkCollector>();
				this.onwer.BeginInvoke(new MethodInvoker(this.DisableInkCollectors));
			}

			this.inkCollectorsToDisable.Add(inkCollector);
		}

		void DisableInkCollectors()
		{
            if (this.inkCollectorsToDisable == null)
            {
                // In some rare cases (AppDomain refreshes), this can be null
                return;
            }

			// The queue is copied and cleared before anything is applied, so a call made while the
			// flush runs starts a new batch instead of changing the list being iterated.
			List<InkCollector> tempList = new List<InkCollector>(this.inkCollectorsToDisable);
			this.inkCollectorsToDisable = null;
			foreach (InkCollector inkCollector in tempList)
				inkCollector.Enabled = false;
		}

		void DisposeInkCollectors()
		{
			if (this.inkCollectorsToDispose == null)
				return;

			List<InkCollector> tempList = new List<InkCollector>(this.inkCollectorsToDispose);
			this.inkCollectorsToDispose = null;
			foreach (InkCollector inkCollector in tempList)
			{
				// Remove any references the InkCollector may have elsewhere in this.inkCollector*()
				if (this.inkCollectorInputRectangles != null && this.inkCollectorInputRectangles.ContainsKey(inkCollector))
					this.inkCollectorInputRectangles.Remove(inkCollector);
				if (this.inkCollectorsToEnable != null && this.inkCollectorsToEnable.Contains(inkCollector))
					this.inkCollectorsToEnable.Remove(inkCollector);
				if (this.inkCollectorsToDisable != null && this.inkCollectorsToDisable.Contains(inkCollector))
					this.inkCollectorsToDisable.Remove(inkCollector);

				inkCollector.Dispose();
			}
		}

		void EnableInkCollector(InkCollector inkCollector)
		{
			if (this.onwer.Disposing || this.onwer.IsDisposed)
			{
				inkCollector.Enabled = true;

				if (this.inkCollectorsToDispose != null)
					this.EnableInkCollectors();

				return;
			}

			// Don't queue anything up if "inkCollector" is already enabled or already in the queue
			if (this.GetEnabled(inkCollector))
				return;

			if (this.inkCollectorsToEnable == null)
			{
				this.inkCollectorsToEnable = new List<InkCollector>();
				this.onwer.BeginInvoke(new MethodInvoker(this.EnableInkCollectors));
			}

			this.inkCollectorsToEnable.Add(inkCollector);
		}

		void EnableInkCollectors()
		{
            if (this.inkCollectorsToEnable == null)
            {
                // In some rare cases (AppDomain refreshes), this can be null
                return;
            }

			List<InkCollector> tempList = new List<InkCollector>(this.inkCollectorsToEnable);
			this.inkCollectorsToEnable = null;
			foreach (InkCollector inkCollector in tempList)
				inkCollector.Enabled = true;
		}

		/// <summary>
		/// Reports the state the collector will have once pending flushes run: pending enable gives
		/// true, then pending disable gives false, otherwise the live Enabled value.
		/// </summary>
		bool GetEnabled(InkCollector inkCollector)
		{
			// This is a bit of a crock, but it's better than sending redundant calls to the underlying InkCollector
			// "true" means that what we believe to be the actual state of the Enabled property is in queue and
			// will be set once Control.BeginInvoke kicks in.
			if (this.inkCollectorsToEnable != null && this.inkCollectorsToEnable.Contains(inkCollector))
				return true;
			if (this.inkCollectorsToDisable != null && this.inkCollectorsToDisable.Contains(inkCollector))
				return false;

			return inkCollector.Enabled;
		}

		void SetWindowInputRectangles()
		{
			if (this.inkCollectorInputRectangles == null)
				return;

			// Collectors that are enabled are disabled for the resize and re-enabled afterwards;
			// disabled ones are left disabled.
			List<InkCollector> inkCollectorsToDisableAndReenable = new List<InkCollector>();
			foreach (InkCollector inkCollector in this.inkCollectorInputRectangles.Keys)
			{
				if (inkCollector.Enabled)
					inkCollectorsToDisableAndReenable.Add(inkCollector);
			}

			Dictionary<InkCollector, Rectangle> inputRectangles = new Dictionary<InkCollector, Rectangle>(this.inkCollectorInputRectangles);
			// Cleared before applying so a rectangle set during the flush starts a new batch.
			this.inkCollectorInputRectangles = null;

			foreach (InkCollector inkCollector in inkCollectorsToDisableAndReenable)
			{
				// AccessViolation seen here. This InkCollector is just way too fragile for the managed world..

				inkCollector.Enabled = false;
			}

			foreach (KeyValuePair<InkCollector, Rectangle> inkCollectorInputRectangle in inputRectangles)
				inkCollectorInputRectangle.Key.SetWindowInputRectangle(inkCollectorInputRectangle.Value);

			foreach (InkCollector inkCollector in inkCollectorsToDisableAndReenable)
				inkCollector.Enabled = true;
		}
	}
}

// Short example of part 015 (pen input panel): the panel's ink collector manager, as the panel drives
// it when it switches to ink mode and back to the keyboard: enable, disable and input-area changes
// are queued during layout and applied (disable, resize, enable) when the layout is complete or when
// the flush it posted to the panel's window runs. The panel (UltraPenInputPanelBase) runs the
// component licence check, which refuses here, so this works with the classes under the control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Ink;
using Microsoft.Ink;

namespace PenInputPanelExample
{
	internal static class Program
	{
		private class PenInputPanel : UltraPenInputPanelBase
		{
		}

		[STAThread]
		private static int Main(string[] args)
		{
			try
			{
				new PenInputPanel().Dispose();
				Console.WriteLine("UltraPenInputPanel: licensed");
			}
			catch (LicenseException e)
			{
				Console.WriteLine("UltraPenInputPanel refuses: {0}", e.Message);
			}

			using (Form panel = new Form { ClientSize = new Size(640, 224) })
			{
				// The panel's writing collector over its window, and the gesture collector, enabled.
				InkCollectorManager manager = new InkCollectorManager(panel);
				InkCollector writing = new InkCollector(panel.Handle);
				InkCollector gestures = new InkCollector(panel.Handle) { Enabled = true };
				Rectangle inkArea = new Rectangle(6, 72, 534, 146);

				Console.WriteLine("ink mode laid out: writing enabled, gestures disabled, writing's input area set to the ink area");
				manager.SetEnabled(writing, true);
				manager.SetEnabled(gestures, false);
				manager.SetWindowInputRectangle(writing, inkArea);
				Print("  queued", writing, gestures, manager);
				manager.OnMainElementVerifyComplete();
				Print("  layout complete", writing, gestures, manager);

				Console.WriteLine("keyboard mode laid out: both collectors disabled");
				manager.SetEnabled(writing, false);
				manager.SetEnabled(gestures, false);
				Print("  queued", writing, gestures, manager);
				Application.DoEvents();
				Print("  posted flush run", writing, gestures, manager);

				manager.DisposeInkCollector(gestures);
				Application.DoEvents();
				Console.WriteLine("gesture collector disposed by the posted flush: {0}", gestures.Ink == null);
			}

			Console.WriteLine("Pen strokes and their recognition need the Tablet PC ink services, which this machine lacks: no ink is collected here.");
			return 0;
		}

		private static void Print(string title, InkCollector writing, InkCollector gestures, InkCollectorManager manager)
		{
			Rectangle applied;
			writing.GetWindowInputRectangle(out applied);
			Console.WriteLine("{0}: writing {1}, gestures {2}; writing area {3} (the manager reports {4})", title,
				writing.Enabled ? "enabled" : "disabled", gestures.Enabled ? "enabled" : "disabled", applied, manager.GetWindowInputRectangle(writing));
		}
	}
}

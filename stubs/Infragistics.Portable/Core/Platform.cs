// Stand-in for the suite's portable platform: the hook through which platform code runs work on
// the UI thread (the hosting WinForms control sets it).
using System;

namespace Infragistics
{
	public static class Platform
	{
		public static Action<Action> RunOnUIThread { get; set; }
	}
}

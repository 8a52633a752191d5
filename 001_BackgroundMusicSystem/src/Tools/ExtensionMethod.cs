/*
 * Runs a callback on the thread that owns an ISynchronizeInvoke target, going through BeginInvoke
 * when the caller is on another thread.
 */
using System;
using System.ComponentModel;

namespace BackgroundMusicSystem.Tools;

public static class ExtensionMethod {
	public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call) where T : ISynchronizeInvoke
	{
		if (isi != null)
		{
			if (isi.InvokeRequired)
			{
				var asyncResult = isi.BeginInvoke(call, new object[] { isi });
				// Blocks until the owning thread has run the call. A null target skips the call
				// and returns default.
				return (TResult)isi.EndInvoke(asyncResult);
			}
			else
			{
				return call(isi);
			}
		}

		return default(TResult);
	}

	public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
	{
		if (isi.InvokeRequired)
		{
			// Queues the call and returns without waiting for it to run.
			isi.BeginInvoke(call, new object[] { isi });
		}
		else
		{
			call(isi);
		}
	}
}

// Stand-in for the key tip helpers that turn a virtual key into the characters it types
// (Infragistics.Win.KeyTips.KeyTipsNativeWindowMethods), worked out from the key and the shift state.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.KeyTips
{
	/// <summary>A dead key (accent) pending in the keyboard state; this keyboard model has none.</summary>
	public struct DeadKeyInfo
	{
		public bool HasDeadKey;
		public IntPtr VirtualKey;
	}

	public static class KeyTipsNativeWindowMethods
	{
		public static char[] VKeyToAscii(IntPtr virtualKey, out DeadKeyInfo deadKeyInfo)
		{
			return VKeyToAscii(virtualKey, false, out deadKeyInfo);
		}

		/// <summary>The characters the key types with the current shift state (none for keys that type nothing).</summary>
		public static char[] VKeyToAscii(IntPtr virtualKey, bool clearDeadKeys, out DeadKeyInfo deadKeyInfo)
		{
			deadKeyInfo = new DeadKeyInfo();
			Keys key = (Keys)(virtualKey.ToInt64() & 0xFFFF);
			bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
			if ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Alt) == 0)
				return new char[0];
			if (key >= Keys.A && key <= Keys.Z)
			{
				bool upper = shift ^ Control.IsKeyLocked(Keys.CapsLock);
				char c = (char)('a' + (key - Keys.A));
				return new[] { upper ? char.ToUpperInvariant(c) : c };
			}
			if (key >= Keys.D0 && key <= Keys.D9 && !shift)
				return new[] { (char)('0' + (key - Keys.D0)) };
			if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
				return new[] { (char)('0' + (key - Keys.NumPad0)) };
			if (key == Keys.Space)
				return new[] { ' ' };
			return new char[0];
		}
	}
}

/*
 * Turns a control's repainting off and on with the Win32 WM_SETREDRAW message; each SuspendDrawing
 * needs a later ResumeDrawing.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BackgroundMusicSystem.Tools
{
    public class DrawingControl
    {
        [DllImport("user32.dll")]
        public static extern int SendMessage(nint hWnd, int wMsg, bool wParam, int lParam);

        private const int WM_SETREDRAW = 11;

        public static void SuspendDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            // Re-enabling redraw does not repaint changes made meanwhile, so Refresh forces it.
            parent.Refresh();
        }
    }
}

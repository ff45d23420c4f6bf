using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Scope that centres the message box opened inside it on the given form. The box is looked
    /// for among the windows of the UI thread once its own message loop runs; disposing the scope
    /// ends the search.
    /// </summary>
    public class CenterWinDialog : IDisposable
    {
        private const string DIALOG_CLASS = "#32770";
        private const int MAX_TRIES = 10;

        private readonly Form mOwner;
        private int mTries;
        private bool mDisposed;

        private delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool EnumThreadWindows(int threadId, EnumThreadWndProc callback, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassNameW(IntPtr hWnd, StringBuilder className, int maxCount);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        public CenterWinDialog(Form owner)
        {
            mOwner = owner;
            // The search is queued, so it runs inside the message loop of the box shown next.
            if (mOwner != null && mOwner.IsHandleCreated)
                mOwner.BeginInvoke(new MethodInvoker(FindDialog));
        }

        private void FindDialog()
        {
            if (mDisposed)
                return;

#pragma warning disable 618
            // The enumeration returns true when no callback stopped it, that is when no box was
            // found yet; the search is queued again a few times while the box comes up.
            if (EnumThreadWindows(AppDomain.GetCurrentThreadId(), CenterIfDialog, IntPtr.Zero) && ++mTries < MAX_TRIES)
                mOwner.BeginInvoke(new MethodInvoker(FindDialog));
#pragma warning restore 618
        }

        private bool CenterIfDialog(IntPtr hWnd, IntPtr lParam)
        {
            StringBuilder className = new StringBuilder(16);
            GetClassNameW(hWnd, className, className.Capacity);
            if (className.ToString() != DIALOG_CLASS)
                return true;

            RECT box;
            GetWindowRect(hWnd, out box);
            Rectangle owner = mOwner.Bounds;
            int width = box.Right - box.Left;
            int height = box.Bottom - box.Top;
            MoveWindow(hWnd, owner.Left + (owner.Width - width) / 2, owner.Top + (owner.Height - height) / 2, width, height, true);
            return false;
        }

        public void Dispose()
        {
            mDisposed = true;
        }
    }
}

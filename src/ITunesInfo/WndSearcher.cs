using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ITunesInfo
{
    /// <summary>
    /// Counts the top-level windows of a process by window class, through user32 (Windows only).
    /// </summary>
    public class WndSearcher
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Adds to count the windows of processId whose class is className, compared without case.
        /// </summary>
        public static void SearchForWindow(string className, int processId, ref int count)
        {
            int found = 0;
            EnumWindows(delegate (IntPtr hWnd, IntPtr lParam)
            {
                uint pid;
                GetWindowThreadProcessId(hWnd, out pid);
                if (pid == (uint)processId)
                {
                    StringBuilder sb = new StringBuilder(256);
                    GetClassName(hWnd, sb, sb.Capacity);
                    if (string.Equals(sb.ToString(), className, StringComparison.OrdinalIgnoreCase))
                        found++;
                }
                return true;
            }, IntPtr.Zero);
            count += found;
        }
    }
}

/*
 * Starts a program under the identity of the user logged on to the console session. It takes that
 * session's user token, duplicates it into a primary token, and passes that token to
 * CreateProcessAsUser on the interactive desktop. Every handle it opens is closed before Launch
 * returns, and any failed step makes it return false.
 */
using System;
using System.Runtime.InteropServices;

namespace OffLine.Installer.RunAsUser
{
    /// <summary>
    /// Starts a program as the user logged on to the console session, from the installer's
    /// elevated process (Windows only).
    /// </summary>
    public static class ProcessAsUser
    {
        /// <summary>
        /// Win32 access mask asking for the highest access the caller may be granted on the
        /// duplicated token.
        /// </summary>
        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const uint NORMAL_PRIORITY_CLASS = 0x20;
        /// <summary>
        /// Gives a console program its own console window instead of attaching it to an existing
        /// one.
        /// </summary>
        private const uint CREATE_NEW_CONSOLE = 0x10;

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr existingToken, uint desiredAccess, ref SECURITY_ATTRIBUTES tokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel, TOKEN_TYPE tokenType, out IntPtr newToken);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine,
            ref SECURITY_ATTRIBUTES processAttributes, ref SECURITY_ATTRIBUTES threadAttributes, bool inheritHandles,
            uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Returns whether the program started.
        /// </summary>
        public static bool Launch(string path)
        {
            IntPtr userToken;
            // Fails when no user is logged on to the console session or the caller lacks the
            // privilege to query session tokens, and Launch then stops here.
            if (!WTSQueryUserToken(WTSGetActiveConsoleSessionId(), out userToken))
                return false;
            SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();
            sa.nLength = (uint)Marshal.SizeOf(sa);
            IntPtr primaryToken;
            // CreateProcessAsUser needs a primary token, so the session's token is duplicated as
            // TokenPrimary.
            bool duplicated = DuplicateTokenEx(userToken, MAXIMUM_ALLOWED, ref sa, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, TOKEN_TYPE.TokenPrimary, out primaryToken);
            // The queried token is closed whether or not duplication worked, so the failure return
            // below leaves no handle open.
            CloseHandle(userToken);
            if (!duplicated)
                return false;
            STARTUPINFO si = new STARTUPINFO();
            si.cb = (uint)Marshal.SizeOf(si);
            // Puts the new window on the interactive user's default desktop so it can be seen.
            si.lpDesktop = "winsta0\\default";
            PROCESS_INFORMATION pi;
            // The application name is null and the path is quoted, so a path with spaces, e.g.
            // C:\Program Files\App\app.exe, stays one token. The working directory is the
            // program's own folder.
            bool started = CreateProcessAsUser(primaryToken, null, "\"" + path + "\"", ref sa, ref sa, false,
                NORMAL_PRIORITY_CLASS | CREATE_NEW_CONSOLE, IntPtr.Zero, System.IO.Path.GetDirectoryName(path), ref si, out pi);
            CloseHandle(primaryToken);
            if (started)
            {
                // Only the handles are released; the started process keeps running.
                CloseHandle(pi.hProcess);
                CloseHandle(pi.hThread);
            }
            return started;
        }
    }
}

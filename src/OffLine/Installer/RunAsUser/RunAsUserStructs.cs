/*
 * Mirrors Windows API enums and structures for token types, impersonation levels, security
 * attributes, process information and process startup settings, keeping the native field order and
 * numbering so values line up when passed to native calls.
 */
using System;

namespace OffLine.Installer.RunAsUser
{
    internal enum TOKEN_TYPE
    {
        /// <summary>
        /// Numbering starts at 1 to match the native enum, which makes the impersonation token type
        /// 2.
        /// </summary>
        TokenPrimary = 1,
        TokenImpersonation
    }

    internal enum SECURITY_IMPERSONATION_LEVEL
    {
        /// <summary>
        /// Counts up from 0 in the native order, so reordering members would change the values
        /// passed.
        /// </summary>
        SecurityAnonymous,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation
    }

    internal struct SECURITY_ATTRIBUTES
    {
        public uint nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }

    internal struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }

    public struct STARTUPINFO
    {
        public uint cb;
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public uint dwX;
        public uint dwY;
        public uint dwXSize;
        public uint dwYSize;
        public uint dwXCountChars;
        public uint dwYCountChars;
        public uint dwFillAttribute;
        public uint dwFlags;
        public short wShowWindow;
        public short cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }
}

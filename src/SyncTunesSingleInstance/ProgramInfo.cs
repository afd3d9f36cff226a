/*
 * Reads identity metadata from the entry assembly: its Guid attribute value, or String.Empty when
 * there is none, and its title.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SyncTunesSingleInstance
{
    public static class ProgramInfo
    {
        public static string AssemblyGuid
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);

                if (attributes.Length == 0)
                    return String.Empty;

                return ((GuidAttribute)attributes[0]).Value;
            }
        }

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // Falls back to the entry assembly's file name without extension when there is no
                // title attribute or its title is empty.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            }
        }
    }
}

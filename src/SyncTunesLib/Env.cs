/*
 * A process-wide singleton that reports facts about this installation: file and folder locations,
 * the assembly version, the iTunes install folder from the registry, a per-machine-and-user id and
 * the region. EnvironmentString joins these into a text block for diagnostics.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SyncTunesLib
{
    /// <summary>
    /// Facts about this installation and the machine, shared by the whole program.
    /// </summary>
    public class Env
    {
        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static readonly Env Instance = new Env();

        private Env() { }

        /// <summary>
        /// Relative to the current directory, which Program.Main sets to the executable folder.
        /// </summary>
        public string DatabaseFile
        {
            get { return "db.s3db"; }
        }

        public string AssemblyVersion
        {
            // A four-part version from the assembly metadata, e.g. 1.2.0.0.
            get { return typeof(Env).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// 0 is the free version. Only FormMain sets it, on a successful connection.
        /// </summary>
        public int License { get; set; }

        public string DataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyncTunes");
                // Creates the folder on each read; CreateDirectory does nothing when the folder
                // already exists, so callers can write to it right away.
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public string iTunesPath
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Apple Computer, Inc.\iTunes"))
                    {
                        // Returns an empty string when the key is missing or InstallDir is not a
                        // string. The catch also turns any registry error into an empty string.
                        return (key == null) ? "" : (key.GetValue("InstallDir") as string ?? "");
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// A stable id of this installation: a hash of the machine and user names.
        /// </summary>
        public string uniqueID
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    // The same machine and user always give the same id, and renaming either
                    // changes it. E.g. machine PC1 and user user1 hash the UTF-8 bytes of
                    // "PC1/user1".
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    // BitConverter yields uppercase hex pairs joined by dashes; removing the
                    // dashes leaves 32 hex characters.
                    return BitConverter.ToString(hash).Replace("-", "");
                }
            }
        }

        public string Country
        {
            // Follows the user's regional settings, not the machine's physical location.
            get { return RegionInfo.CurrentRegion.EnglishName; }
        }

        public string EnvironmentString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("===Environment===");
                sb.AppendLine("Version: " + AssemblyVersion);
                sb.AppendLine("OS: " + Environment.OSVersion);
                sb.AppendLine("Runtime: " + Environment.Version);
                // Reading DataFolder here also creates the folder if it is absent.
                sb.AppendLine("Data folder: " + DataFolder + " writable: " + Utils.Writable(DataFolder));
                // Adds one line for each string the check returns.
                foreach (string file in Utils.CheckInstallFilesExist(Application.StartupPath))
                {
                    sb.AppendLine(file);
                }
                sb.AppendLine("iTunes path: " + iTunesPath);
                sb.AppendLine("License: " + License);
                return sb.ToString();
            }
        }
    }
}

/*
 * Unrelated static helpers used across the library: checking IP addresses and ports typed as text,
 * fetching a remote key=value file and showing a dialog when it names a newer version than the
 * running assembly, finding a process by name, probing files and folders, and turning strings into
 * file names or readable sizes. They share no state. Several turn failures into a return value
 * such as an empty string, -1, false or an error message instead of throwing.
 */
using System;
using System.Net;
using System.IO;


using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;


using System.Net.Mail;
using System.Management;
using System.Windows.Forms;

namespace SyncTunesLib
{
    public class Utils
    {
        private static String TAG = "Utils";

        /// <summary>
        /// Returns the address in its normalised text form, or an empty string when Parse rejects
        /// the input, null included. IPv6 text also parses.
        /// </summary>
        public static String validIPAddress(String ip )
        {
            IPAddress ipAddress = null; 
            try
            {
               ipAddress = IPAddress.Parse(ip);

                byte[] octets = ipAddress.GetAddressBytes();
                for (int idx = 0; idx < 4; idx++)
                {
                    if (octets[idx] > 255 || octets[idx] < 0)
                    {
                        return "";
                    }
                }
            }catch(Exception) {
                return "";
            }

            return ipAddress.ToString();
        }
        public static String trimNonDigits(String ip)
        {
            List<char> nonDigits = new List<char>();
            for (int i = 0; i <= 65535; i++)
            {
                char ch = Convert.ToChar(i);
                if (!Char.IsDigit(ch)) nonDigits.Add(ch);
            }
            return ip.Trim(nonDigits.ToArray());
        }

        public static int validPort(String port)
        {
            int portInt = -1;
            try
            {
                portInt = Convert.ToInt32(port);
                // Only 1 to 65535 are ports; any other number, unparsable text and a null string
                // (which converts to 0) give -1.
                if (portInt < 1 || portInt > 65535) return -1;
            }
            catch
            {
                return -1;
            }
            return portInt;
        }

        /// <summary>
        /// Downloads the update file from Constants.URL_UPDATE_CHECK and reads it as key=value
        /// lines: a version line sets the newest version, and matching message lines are joined,
        /// each after a newline. The dialog appears only when both were found and the version is
        /// higher; any network, parse or Version format failure is logged and swallowed.
        /// </summary>
        public static void checkUpdates()
        {
            using WebClient wClient = new WebClient();
            String version = "";
            String message = "";
            try
            {
                wClient.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                using Stream strmUpdatesText = wClient.OpenRead(Constants.URL_UPDATE_CHECK);
                using StreamReader srdrUpdatesText = new StreamReader(strmUpdatesText);

                String versionTxt = srdrUpdatesText.ReadToEnd();
                Console.WriteLine(versionTxt);

                strmUpdatesText.Close();
                srdrUpdatesText.Close();

                char[] charsToTrim = { '\n', '\t', '\r', ' ' };
                string[] lines = versionTxt.Split('\n');

                if (lines != null)
                {
                    foreach (String line in lines)
                    {
                        String tmp = line;
                        tmp = tmp.Trim(charsToTrim);
                        if (tmp.Length == 0) continue;
                        String[] splits = tmp.Split('=');
                        // A non-empty line without '=' is skipped like an empty one.
                        if (splits.Length < 2) continue;
                        String type = splits[0];
                        // Only the text between the first and second '=' is kept, so
                        // "version=2.5=x" yields "2.5".
                        String value = splits[1];
                        type = type.Trim(); type = type.Trim(charsToTrim);
                        value = value.Trim(); value = value.Trim(charsToTrim);
                        type = type.ToLower();
                        String tv = "version";
                        // Only "message-" plus the culture name, such as "message-en-US", is looked
                        // for.
                        String tm = String.Format("message-{0}", CultureInfo.InstalledUICulture.Name);
                        // The key was lowercased above, so "Version" and "VERSION" also match
                        // here.
                        if (tv.CompareTo(type) == 0)
                        {
                            version = value;
                        }
                        else if (tm.Contains(type))
                        {
                            message = message + "\n" + value;
                        }
                    }

                    if (version.Length > 0 && message.Length > 0)
                    {
                        Version latestVersion  = new Version(version);
                        Version currentVersion  = new Version(Env.Instance.AssemblyVersion);
                        // Any higher version counts, so 2.5 against a current 2.1 is shown.
                        if (latestVersion.CompareTo(currentVersion) > 0)
                            System.Windows.Forms.MessageBox.Show(String.Format( AppStrings.new_version_message, version,Env.Instance.AssemblyVersion, message ),
                                AppStrings.new_version_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception e)
            {
                Log.Error(TAG, "Problem checking update", e.Message );
            }
        }
        
        /// <summary>
        /// Returns the Id of the first running process whose name equals strProcessName ignoring
        /// case, or -1. Process names carry no ".exe" extension, so callers pass the bare name.
        /// </summary>
        public static int isProcessesRunning(String strProcessName)
        { 
            Process [] processlist = Process.GetProcesses();
   
            foreach(Process theprocess in processlist)
            {
                if (theprocess.ProcessName.Equals(strProcessName, StringComparison.InvariantCultureIgnoreCase) ||
                    theprocess.ProcessName.Equals(strProcessName, StringComparison.OrdinalIgnoreCase )) {
                    return theprocess.Id;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns the first line without its line ending, or null for an empty file; a missing
        /// file makes the reader throw.
        /// </summary>
        public static String readFileLine( String strFilePath)
        {
            
            using (StreamReader sr = new StreamReader(strFilePath))
            {
                String line;
   
                line = sr.ReadLine();

                sr.Close();
                return line;
            }
        }

        /// <summary>
        /// Tests writability by creating write_test.txt in the folder, replacing any file of that
        /// name and leaving it there. Returns "Good" on success or else the exception message, so
        /// callers compare against "Good".
        /// </summary>
        public static String Writable( String strPathDir )
        {
            String returnflag = "Good";
            try
            {
                using (FileStream fs = File.Create(Path.Combine(strPathDir, "write_test.txt"))) { }

            }
            catch (Exception e)
            {
                return e.Message;
            }
            return returnflag;
        }

        /// <summary>
        /// Reports, for each of seven fixed file names under dir, a line such as
        /// "&lt;dir&gt;\SyncTunes.exe  : True". An exception, such as from an invalid dir, is
        /// swallowed and the lines built so far are returned.
        /// </summary>
        public static List<String> CheckInstallFilesExist( String dir )
        {
            List<String> retList = new List<String>();
            try
            {
                String filepath_1 = System.IO.Path.Combine(dir, "SyncTunes.exe");
                String filepath_2 = System.IO.Path.Combine(dir, "SyncTunes.exe.config");
                String filepath_3 = System.IO.Path.Combine(dir, "SyncTunes.pdb");
                String filepath_4 = System.IO.Path.Combine(dir, "db.s3db");
                String filepath_5 = System.IO.Path.Combine(dir, "Interop.iTunesLib.dll");
                String filepath_6 = System.IO.Path.Combine(dir, "System.Data.SQLite.dll");
                String filepath_7 = System.IO.Path.Combine(dir, "System.Data.SQLite.xml"); 
                List<String> flist = new List<String>();
                flist.Add(filepath_1);
                flist.Add(filepath_2);
                flist.Add(filepath_3);
                flist.Add(filepath_4);
                flist.Add(filepath_5);
                flist.Add(filepath_6);
                flist.Add(filepath_7);

                foreach (String file in flist)
                {

                    Boolean exists = System.IO.File.Exists(file);
                    String output = String.Format("{0}  : {1}", file, exists);
                    retList.Add(output);
                }
            }
            catch
            {
            }

            return retList;
        }

        /// <summary>
        /// With ascii true the string is encoded as UTF-8, so non-ASCII characters take several
        /// bytes. With false the chars' UTF-16 units are copied raw, two bytes each, so "A" gives
        /// 41 00 on a little-endian machine.
        /// </summary>
        public static byte[] GetBytes(string str, bool ascii = true)
        {
            if ( ascii )
                return Encoding.UTF8.GetBytes(str);
            else
            {
                byte[] bytes = new byte[str.Length * sizeof(char)];
                System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
                return bytes;
            }
        }

        /// <summary>
        /// Replaces each character the system forbids in file names with '_' and trims spaces at
        /// both ends, so " AC/DC " becomes "AC_DC". A null argument throws.
        /// </summary>
        public static String prepareForFileName(String nameParam ) {
            
            String name = (String)nameParam.Clone();

            foreach (char invalidchr in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(invalidchr, '_');

            name = name.TrimEnd(new Char[] { ' ' });
            name = name.TrimStart(new Char[] { ' ' });
            
            return name;

        }

        /// <summary>
        /// Gives "unknown" for null or empty input; names of only whitespace pass through
        /// unchanged.
        /// </summary>
        public static String makeNonNullOrNonEmptyName(String name)
        {
            String retVal = "unknown";
            if (name != null && name.Length > 0)
            {
                retVal = name;
            }
            return retVal;
        }

        /// <summary>
        /// True only for a non-empty path that names an existing file; directories, missing paths
        /// and paths GetAttributes rejects give false.
        /// </summary>
        public static Boolean validFile( String filepath ) {
            Boolean isValid = true;
            if (filepath == null || filepath.Length == 0 ) isValid = false;
            if (isValid) {
                try
                {
                    FileAttributes attr = File.GetAttributes(filepath);
                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        isValid = false;
                    }
                }
                catch {
                    isValid = false;
                }
            }

            return isValid;
        }
        /// <summary>
        /// Divides by 1024 until the value is below 1024 or the unit reaches GB, then prints up to
        /// two decimals: 1536 gives "1.5 KB", 5,000,000 gives "4.77 MB", and two terabytes stay as
        /// "2048 GB".
        /// </summary>
        public static String readableFileSize(double len)
        {
            String[] sizes = { "B", "KB", "MB", "GB" };
            int order = 0;
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len = len / 1024;
            }
            return String.Format("{0:0.##} {1}", len, sizes[order]);
        }

    }
}

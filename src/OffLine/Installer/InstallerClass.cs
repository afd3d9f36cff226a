/*
 * Runs as an install-time installer and does its work once the install is committed. It first runs
 * netsh to delete, then re-add, an inbound allow firewall rule named synctunes for the executable
 * in the installer assembly's folder, waiting for each command to finish. It then makes that
 * folder the working directory and starts SyncTunes.exe through ProcessAsUser.Launch. Errors in
 * either step are caught and ignored, so the commit itself does not fail.
 */
using ITunesInfo;
using SyncTunesLib;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace OffLine.Installer
{
    [System.ComponentModel.RunInstaller(true)]
    public class InstallerClass : System.Configuration.Install.Installer
    {
        public InstallerClass()
        {
            this.Committed += new InstallEventHandler(MyInstaller_Committed);
            this.Committing += new InstallEventHandler(MyInstaller_Committing);
        }

        void MyInstaller_Committing(object sender, InstallEventArgs e)
        {
        }

        void MyInstaller_Committed(object sender, InstallEventArgs e)
        {
            // remove rule in case it is there
            try
            {
                string execPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Synctunes.exe");
                Process processCi = new Process();
                processCi.StartInfo.FileName = "netsh";
                // Deleting first means a reinstall ends with a single rule under this name instead
                // of an extra copy.
                string arguments = "advfirewall firewall delete rule name=\"synctunes\"";
                processCi.StartInfo.Arguments = arguments;
                processCi.StartInfo.UseShellExecute = false;
                processCi.StartInfo.RedirectStandardOutput = true;
                processCi.Start();
                // Waiting makes sure the delete has finished before the add runs.
                processCi.WaitForExit();

                processCi = new Process();
                processCi.StartInfo.FileName = "netsh";
                arguments = "advfirewall firewall add rule name=\"synctunes\" dir=in action=allow program=\"" + execPath + "\" enable=yes";
                processCi.StartInfo.Arguments = arguments;
                processCi.StartInfo.UseShellExecute = false;
                processCi.StartInfo.RedirectStandardOutput = true;
                processCi.Start();
                processCi.WaitForExit();
            }
            catch (Exception)
            {
            }

            try
            {
                // The working directory becomes the install folder before the app is launched from
                // there.
                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                OffLine.Installer.RunAsUser.ProcessAsUser.Launch(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\SyncTunes.exe");
            }
            catch
            {
            }
        }

        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);
        }
        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
        }
        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }
    }
}

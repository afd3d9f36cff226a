/*
 * Application entry point and crash reporting. Main sets up the database file and checks that only
 * one instance runs. It then hooks global exception handlers and runs the main form. ProcessError
 * handles any unhandled exception: it asks the user through ErrorForm, builds a text trace of the
 * exception chain, and calls uploadForm. uploadForm posts the trace, environment string and log
 * lines as a multipart form and shows the server's reply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyncTunesSingleInstance;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
namespace SyncTunesLib
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Sets the working directory to the executable's folder, so relative paths resolve
            // there wherever the program was started from.
            Environment.CurrentDirectory = Application.StartupPath;
            if (!File.Exists(Env.Instance.DatabaseFile))
            {
                // Seeds the database from the embedded resource only when the file is missing, so
                // existing data is kept. This happens before the single-instance check.
                File.WriteAllBytes(Env.Instance.DatabaseFile, Properties.Resources.db);
            }
            if (!SingleInstance.Start())
            {
                MessageBox.Show(AppStrings.another_instance_running);
                return;
            }
            AppDomain aDom = AppDomain.CurrentDomain;
            // CatchException sends exceptions on the UI thread to Application.ThreadException.
            // Exceptions on other threads still reach AppDomain.UnhandledException, so both
            // handlers lead to ProcessError.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            aDom.UnhandledException += new UnhandledExceptionEventHandler(GlobalUnhandledExceptionHandler);
            Application.ThreadException += new ThreadExceptionEventHandler(GlobalThreadExceptionHandler);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form fm = new FormMain();
            // Runs the message loop only if the form has not already disposed itself during
            // construction.
            if (!fm.IsDisposed)
            {
                Application.Run(fm);
            }
        }


        /// <summary>
        /// Builds a CRLF-separated text body: email, user message, environment, exception message,
        /// call stack, then one log line per row. The body is attached as "stacktrace.txt" next to
        /// a "usermessage" field. A network or HTTP failure throws out of this method, and
        /// ProcessError's retry loop catches it.
        /// </summary>
        public static void uploadForm(string env, string callStack, string exceptionMessage, List<string> logs, string userEmail, string userMessage)
        {
            StringBuilder sbBody = new StringBuilder();
            string CRLF = "\r\n";
            sbBody.Append(CRLF);
            sbBody.AppendFormat("email: {0}", userEmail);
            sbBody.Append(CRLF);
            sbBody.AppendFormat("usermessage: {0}", userMessage);
            sbBody.Append(CRLF);
            sbBody.Append(env);
            sbBody.Append(CRLF);
            sbBody.Append(exceptionMessage);
            sbBody.Append(CRLF);
            sbBody.Append(callStack);
            sbBody.Append(CRLF);
            sbBody.Append("Logs:------");
            sbBody.Append(CRLF);
            foreach (string s in logs)
            {
                sbBody.Append(s);
                sbBody.Append(CRLF);
            }
            byte[] data = Utils.GetBytes(sbBody.ToString(), true);
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add("usermessage", userMessage);
            d.Add("uploadedfile", new FormUpload.FileParameter(data, "stacktrace.txt", "application/msword"));
            string url = "http://errorlogs.example/errorlogs_synctuneswireless/handle_upload_desktop.php";
            string userAgent = "Someone";
            using HttpWebResponse resp = FormUpload.MultipartFormDataPost(url, userAgent, d);
            using StreamReader reader = new StreamReader(resp.GetResponseStream());
            string body = reader.ReadToEnd();
            resp.Close();
            MessageBox.Show(body, "Important", MessageBoxButtons.OK);
        }
        private static void GlobalUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            ProcessError((Exception)e.ExceptionObject);
        }


        private static void GlobalThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            ProcessError(e.Exception);
        }

        /// <summary>
        /// If the user closes ErrorForm with anything other than OK, nothing is sent and the
        /// application keeps running.
        /// </summary>
        private static void ProcessError(Exception e)
        {
            ErrorForm ef = new ErrorForm(e.Message);
            if (ef.ShowDialog() != DialogResult.OK) return;
            //Build the stacktrace
            string strST = "";
            Exception st = e;
            // Walks from the outer exception through each InnerException. Each level's type,
            // message and stack trace are added, separated by "Caused by". A two-level chain gives
            // two blocks.
            do
            {
                strST += string.Format("\r\n{0}{1}", st.GetType().ToString(), st.Message);
                strST += "\r\n------------------------------------------------------";
                strST += string.Format("\r\n{0}", st.StackTrace);
                st = st.InnerException;
                if (st != null)
                {
                    strST += "\r\nCaused by";
                }
            } while (st != null);
            //env variables too :)
            bool retry = true;
            // Repeats the upload until it succeeds or the user answers anything but Yes on the
            // failure dialog.
            while (retry)
            {
                try
                {
                    uploadForm(Env.Instance.EnvironmentString, strST, e.Message, Log.Logs, ef.Email, ef.Detail);
                    retry = false;
                }
                catch (Exception re)
                {
                    //resend
                    if (MessageBox.Show(string.Format("There was a problem sending the error report {0} {1}.\r\nYou must be connected to internet.\r\nDo you want to retry sending log?", "Could not report", re.Message), "Problem report", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        retry = false;
                    }
                }
            }
            // Ends the message loop on the calling thread whether or not the report was sent.
            Application.ExitThread();
        }
    }
}

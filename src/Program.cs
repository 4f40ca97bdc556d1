/*
 * Starts a Windows Forms application with CBT as its main form, after registering two global
 * exception handlers. Both handlers work the same way. They show an Abort/Retry/Ignore dialog and
 * append a timestamped report to Error.log in the startup folder. They exit the application when
 * the user picks Abort, or when an error keeps the dialog from returning a choice. The handlers
 * are attached before Application.Run so that exceptions raised in the message loop reach them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.IO;

namespace GARVITIA
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region Exceptions
            // If the unmanaged-code permission demand fails, the SecurityException is swallowed
            // and neither handler is registered, but the form still runs.
            try
            {
                SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode); 
                securityPermission.Demand();
                // ThreadException receives exceptions from the UI thread's message loop, while
                // UnhandledException receives those left unhandled elsewhere, such as on other
                // threads.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            }
            catch (SecurityException)
            {}
            #endregion

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until the CBT form closes or a handler calls Application.Exit.
            Application.Run(new CBT());
        }

        #region ThreadExceptions
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Starting at Abort means any failure before the dialog returns, including a failed
            // cast below, still ends in Application.Exit.
            DialogResult result = DialogResult.Abort;
            try
            {
                // ExceptionObject is typed object, so a thrown non-Exception value makes this cast
                // throw.
                Exception ex = (Exception)e.ExceptionObject;
                result = MessageBox.Show("UnhandledException: " + ex.Message,
                "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                string logFile = System.Windows.Forms.Application.StartupPath + "\\Error.log";
                string errorMessage;
                errorMessage = "UnhandledException ERROR\nException Name: " + ex.GetType().Name + "\nMessage: ";
                errorMessage += ex.Message + "\nCall Stack: ";
                errorMessage += ex.StackTrace + "\nSource: ";
                // A null Source or TargetSite is written as the text null, so every field label
                // still appears in the report.
                if (ex.Source == null)
                    errorMessage += "null\n";
                else
                    errorMessage += ex.Source + "\n";
                errorMessage += "Method: ";
                if (ex.TargetSite == null)
                    errorMessage += "null\n";
                else
                    errorMessage += ex.TargetSite.Name + "\n";
                try
                {
                    // The true argument opens Error.log for appending, creating it if absent, so
                    // reports accumulate in order.
                    using (StreamWriter stream = new StreamWriter(logFile, true))
                    {
                        DateTime time = DateTime.Now;
                        stream.WriteLine(time.ToString());
                        stream.WriteLine(errorMessage);
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                    // If the log cannot be written, the full report is shown in a plain message
                    // box instead.
                    MessageBox.Show(errorMessage);
                }
            }
            finally
            {
                // Retry and Ignore both leave the application running; only Abort, or the default,
                // exits.
                if (result == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Mirrors the unhandled-exception handler, but takes the exception directly from the event
        /// and labels the report ThreadException.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Abort;
            try
            {
                Exception ex = e.Exception;
                result = MessageBox.Show("ThreadException: " + ex.Message,
                 "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                string logFile = System.Windows.Forms.Application.StartupPath + "\\Error.log";
                string errorMessage;
                errorMessage = "ThreadException ERROR\nException Name: " + ex.GetType().Name + "\nMessage: ";
                errorMessage += ex.Message + "\nCall Stack: ";
                errorMessage += ex.StackTrace + "\nSource: ";
                if (ex.Source == null)
                    errorMessage += "null\n";
                else
                    errorMessage += ex.Source + "\n";
                errorMessage += "Method: ";
                if (ex.TargetSite == null)
                    errorMessage += "null\n";
                else
                    errorMessage += ex.TargetSite.Name + "\n";
                try
                {
                    using (StreamWriter stream = new StreamWriter(logFile, true))
                    {
                        DateTime time = DateTime.Now;
                        stream.WriteLine(time.ToString());
                        stream.WriteLine(errorMessage);
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(errorMessage);
                }
            }
            finally
            {
                // With Retry or Ignore, the message loop continues after the failing event.
                if (result == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }
        #endregion
    }
}

/*
 * Sends error, warning and information messages to two places: a daily log file under
 * GeneralSetup.LocalErrorPath and an on-screen notification through
 * NotificationClass.NotificationManager. Error and Warning always do both, while Information can
 * skip the file. ShowNotification moves itself onto the caller's UI thread, then picks a colour
 * and display time by type. WriteLog appends one timestamped line per call to a file chosen by
 * date and type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace sdmsV2
{
    public static class Log
    {
        //Show Errors from Try/Catch
        public static void Error(Control caller, string source, Exception ex)
        {
            WriteLog(source, ex.Message, NotificationType.Error);
            ShowNotification(caller, ex.Message, NotificationType.Error);
        }

        //Show Warnings
        public static void Warning(Control caller, string source, string message)
        {
            WriteLog(source, message, NotificationType.Warning);
            ShowNotification(caller, message, NotificationType.Warning);
        }

        //Show Informations
        public static void Information(Control caller, string source, string message)
        {
            // The short overload always writes the log file.
            Information(caller, source, message, true);
        }
        public static void Information(Control caller, string source, string message, bool writeLog)
        {
            if (writeLog)
                WriteLog(source, message, NotificationType.Information);

            ShowNotification(caller, message, NotificationType.Information);
        }

        public static void ShowNotification(Control caller, string Text, NotificationType type)
        {
            if (caller.InvokeRequired)
            {
                // Invoke blocks this thread until the re-entered call finishes on the control's
                // thread, where InvokeRequired is false.
                caller.Invoke(new MethodInvoker(() => { ShowNotification(caller, Text, type); }));
                return;
            }

            System.Drawing.Color c = System.Drawing.Color.White;
            // Display time in milliseconds: 4000 by default, raised to 10000 for errors.
            int interval = 4000;

            switch (type)
            {
                case NotificationType.Information :
                    c = System.Drawing.Color.Aqua;
                    break;
                case NotificationType.Warning:
                    c = System.Drawing.Color.Orange;
                    break;
                case NotificationType.Error :
                    c = System.Drawing.Color.Red;
                    interval = 10000;
                    break;
                default:
                    c = System.Drawing.Color.Aqua;
                    break;
            }

            NotificationClass.NotificationManager.Show(caller, Text, c, interval);
        }

        public static void WriteLog(string source, string message, NotificationType type)
        {
            try
            {
                if (!Directory.Exists(GeneralSetup.LocalErrorPath))
                    Directory.CreateDirectory(GeneralSetup.LocalErrorPath);

                string filePath = string.Empty;

                switch (type)
                {
                    case NotificationType.Information:
                        // The date prefix starts a new file each day, and each type gets its own
                        // file per day.
                        filePath = string.Format("{0:yyyyMMdd}_information.log", DateTime.Now);
                        break;
                    case NotificationType.Warning:
                        filePath = string.Format("{0:yyyyMMdd}_warning.log", DateTime.Now);
                        break;
                    case NotificationType.Error:
                        filePath = string.Format("{0:yyyyMMdd}_error.log", DateTime.Now);
                        break;
                }

                // For any type other than the three cases, filePath stays empty and nothing is
                // written.
                if (!string.IsNullOrEmpty(filePath))
                {
                    // LocalErrorPath is joined by plain concatenation, so it must already end with
                    // a directory separator. The true argument appends to the file.
                    StreamWriter sw = new StreamWriter(GeneralSetup.LocalErrorPath + filePath, true);
                    sw.WriteLine(string.Format("[{0:dd.MM.yyyy HH:mm:ss}][{1}] {2}", DateTime.Now, source, message));
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Write failures are shown in a message box instead of being rethrown, so the
                // caller still goes on to show its notification.
                MessageBox.Show(ex.Message, "ShowError", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

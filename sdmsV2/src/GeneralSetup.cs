/*
 * Holds application-wide state as public static fields: web addresses, local paths, the offline
 * and update flags, an upgrade prompt text and license status. The path fields are computed once,
 * when the class is first used, from the current user's roaming application data folder.
 */
using System;

namespace sdmsV2
{
    #region General Setup
    public static class GeneralSetup
    {
        #region Global Object
        #region smallDMS application
        public static string ApplicationPath;
        #endregion

        #region Upper/lower TabControl  

        /// <summary>
        /// Opens SmallDMS GO PRO-Page in the user default browser
        /// </summary>
        internal static void ShowGoProPage()
        {
            // Hands the address to the shell, which opens it in the default browser.
            System.Diagnostics.Process.Start("http://www.solnora.example/smalldms/go-pro/");
        }
        #endregion

        #region Internet Communication
        /// <summary>
        /// Only the base folder depends on an attached debugger; the page name is inserted as
        /// given, unescaped, so "news.html" becomes the chosen base followed by "/news.html".
        /// </summary>
        internal static string GetWebSource(string p_RequestedPage)
        {
            if (System.Diagnostics.Debugger.IsAttached)
                return string.Format("http://www.solnora.example/smallDMSV2_debug/{0}", p_RequestedPage);
            else
                return string.Format("http://www.solnora.example/smallDMSV2/{0}", p_RequestedPage);
        }
        public static bool OfflineMode = false;
        public static string UpdateLink = string.Empty;
        public static string LocalSettingsPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SOLNORA", "smallDMS", "V2", "settings.xml");
        /// <summary>
        /// The appended backslash lets callers concatenate file names directly; the folder sits
        /// under the LocalPath folder.
        /// </summary>
        public static string LocalErrorPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SOLNORA", "smallDMS", "V2", "log") + "\\";
        public static string LocalPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SOLNORA", "smallDMS", "V2") + "\\";
        #endregion

        #region Messages
        /// <summary>
        /// German prompt that ends by asking whether to open the Go Pro page.
        /// </summary>
        public static string CommunityMessage = "Diese Funktion ist erst ab der smallDMS Professional-Version verfügbar. Haben Sie bereits Ihren Testzeitraum aufgebraucht und möchten diese Funktion weiter nutzen, so sollten Sie auf die smallDMS Professional Version wechseln. Wollen Sie die \"Go Pro\"-Webseite für weitere Informationen aufrufen ?";
        #endregion

        #region License Information

        #region Version and Licenses Availability
        /// <summary>
        /// Until assigned elsewhere, the state is Community edition, no license and zero remaining
        /// days.
        /// </summary>
        public static smallDMSVersion UserVersion = smallDMSVersion.Community;
        public static bool HasLicense = false;
        public static int RemainingDays = 0;
        #endregion

        #endregion
        #endregion

    }
    #endregion
}

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using sdmsV2;

namespace Tests
{
    /// <summary>
    /// The account server stand-in (stubs/AccountServer), started once for the whole run on the
    /// port that the tests' App.config names as proxy, with a data folder of its own.
    /// </summary>
    public static class AccountServerProcess
    {
        public const int Port = 48913;
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "sdmsaccount_" + Guid.NewGuid().ToString("N"));
        private static Process _server;

        public static void Start()
        {
            if (_server != null)
                return;
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "AccountServer", "bin", "Debug", "net48", "AccountServer.exe"));
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", exe, DataFolder, Port));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            _server = Process.Start(start);
            if (!_server.StandardOutput.ReadLine().StartsWith("listening"))
                throw new InvalidOperationException("account server did not start");
            new Thread(() => _server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            // The runner unloads the tests' domain before its process ends.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { _server.Kill(); Directory.Delete(DataFolder, true); };
        }

        /// <summary>
        /// The code the real server would e-mail: "activation" or "validation".
        /// </summary>
        public static string MailedCode(string p_Email, string p_Kind)
        {
            return File.ReadAllText(Path.Combine(DataFolder, "mail", p_Email + "." + p_Kind + ".txt")).Trim();
        }

        /// <summary>
        /// A new, activated account, made through the program's own requests.
        /// </summary>
        public static string NewAccount(string p_Password)
        {
            Start();
            string email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@test.example";
            var json = new System.Web.Script.Serialization.JavaScriptSerializer();
            jInternetCommunication.WebCommunicator.DefaultWebRequest(GeneralSetup_GetWebSource("register.php"), json.Serialize(new RegisterJson(0, "Erika", "Muster", email, p_Password, 0)));
            jInternetCommunication.WebCommunicator.DefaultWebRequest(GeneralSetup_GetWebSource("activation.php"), json.Serialize(new ActivationJson(email, MailedCode(email, "activation"))));
            return email;
        }

        public static string GeneralSetup_GetWebSource(string p_Page)
        {
            return (string)typeof(GeneralSetup).GetMethod("GetWebSource", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { p_Page });
        }
    }
}

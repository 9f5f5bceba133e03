/*
 * Exercises the program's WebCommunicator against the locally started account server: a refused
 * log-in, an accepted one for a freshly activated account, a script the server lacks and a page
 * that does not answer in JSON. Script URLs are built through the program's own GetWebSource, so
 * the requests use the same URL scheme as the program. Each case is checked by the type of result
 * or exception it produces.
 */
using System;
using System.Net;
using jInternetCommunication;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The account server's protocol through the program's own WebCommunicator.
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public void WebCommunicatorRoundTripsThroughTheAccountServer()
        {
            AccountServerProcess.Start();
            string url = AccountServerProcess.GeneralSetup_GetWebSource("auth.php");

            // DefaultWebRequest returns a parsed cResponse, while SendPostWebRequest below returns
            // the raw reply text, which is why the later checks search that text.
            cResponse refused = WebCommunicator.DefaultWebRequest(url, "{\"p_EmailAddress\":\"niemand@test.example\",\"p_Password\":\"x\",\"p_ProductVersion\":\"2.0.6.5\"}");
            string email = AccountServerProcess.NewAccount("Geheim1");
            string reply = WebCommunicator.SendPostWebRequest(url, "{\"p_EmailAddress\":\"" + email + "\",\"p_Password\":\"Geheim1\",\"p_ProductVersion\":\"2.0.6.5\"}");

            // The unknown address must come back with a status other than 2912 and a message,
            // while the activated account's reply carries 2912 and the password hash.
            Assert.NotEqual(2912, refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.Contains("\"Status\":2912", reply);
            Assert.Contains(LittleHelper.GenerateMySQLHash("Geheim1"), reply);

            // A script the server does not have, and a page that answers in plain text.
            Assert.Throws<WebException>(() => WebCommunicator.DefaultWebRequest(AccountServerProcess.GeneralSetup_GetWebSource("fehlt.php"), "{}"));
            Assert.Throws<FormatException>(() => WebCommunicator.SendPostWebRequest("http://www.dms-updates.example/smallDMS/index.php", "{}"));
        }
    }
}

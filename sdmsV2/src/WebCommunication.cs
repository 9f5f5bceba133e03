using jInternetCommunication;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace sdmsV2
{
    /// <summary>
    /// Every call builds an anonymous object, turns it into JSON with JavaScriptSerializer, posts
    /// it to a named script and reads the reply with Json.NET. The JSON property names come from
    /// the anonymous member names, so renaming a member renames the field the server receives.
    /// </summary>
    public static class WebCommunication
    {
        /// <summary>
        /// Session calls take the identity and token from cUserData. They must only run after a
        /// login has filled those values in.
        /// </summary>
        public static cUserSettingsResponse UserSettingsGet()
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_UserIdent = cUserData.Ident, p_Token = cUserData.Token };

            // create JSON from object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Perform the web operation
            return JsonConvert.DeserializeObject<cUserSettingsResponse>(WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userSettings.php"), jsonObject));
        }

        /// <summary>
        /// Logging in sends the plain address, password and product version. The reply is expected
        /// to carry whatever later calls read from cUserData.
        /// </summary>
        public static cLogInResponse UserLogin(string p_EmailAddress, string p_Password, string p_ProductVersion )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_EmailAddress = p_EmailAddress, p_Password = p_Password, p_ProductVersion = p_ProductVersion };
            // create JSON from object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Send the data and receive the response
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("auth.php"), jsonObject);

            return JsonConvert.DeserializeObject<cLogInResponse>(txt);
        }

        public static cUserResponse UserDataGet( string p_ProductVersion )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_UserIdent = cUserData.Ident, p_Token = cUserData.Token, p_ProductVersion = p_ProductVersion };

            //Convert into the proper json object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Send the data and receive the response
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userDetails.php"), jsonObject);

            return JsonConvert.DeserializeObject<cUserResponse>(txt);
        }

        public static cResponse UserSettingsDelete( long p_UserSettingsIdent )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_UserIdent = cUserData.Ident, p_Token = cUserData.Token, p_UserSettingsIdent = p_UserSettingsIdent };

            //Convert into the proper json object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Send the data and receive the response
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userSettingsDelete.php"), jsonObject);

            // The declared return type is cResponse, but the body is parsed as cUserResponse, so
            // callers that need the extra user fields have to cast the result.
            return JsonConvert.DeserializeObject<cUserResponse>(txt);
        }

        /// <summary>
        /// p_AutoLogin is passed on as an int flag, in the same form as
        /// cUserSettingsData.AutoLogin.
        /// </summary>
        public static cResponse UserSettingsDefaultToggle( long p_UserSettingsIdent, int p_AutoLogin )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_UserIdent = cUserData.Ident, p_Token = cUserData.Token, p_UserSettingsIdent = p_UserSettingsIdent, p_AutoLogin = p_AutoLogin };

            //Convert into the proper json object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Send the data and receive the response
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userSettingsDefaultToggle.php"), jsonObject);

            // The body is parsed as cUserResponse even though the method returns cResponse; the
            // toggle endpoint's reply is read with the same shape as the user details reply.
            return JsonConvert.DeserializeObject<cUserResponse>(txt);
        }

        /// <summary>
        /// The calls for requesting a code, checking a code and resetting a password send no token,
        /// because the user is not logged in when they run. They identify the account only by its
        /// e-mail address.
        /// </summary>
        internal static cResponse RequestValidationCode( string p_EmailAddress )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_EmailAddress = p_EmailAddress };

            //Create the JSON from the temporary object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Perform the web operation
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userValidation.php"), jsonObject);

            return JsonConvert.DeserializeObject<cResponse>(txt);
        }

        internal static cResponse ValidationCodeCheck( string p_EmailAddress, string p_ValidationCode )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_EmailAddress = p_EmailAddress, p_ValidationCode = p_ValidationCode };

            //Create the JSON from the temporary object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Perform the web operation
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userValidationCheck.php"), jsonObject);

            return JsonConvert.DeserializeObject<cResponse>(txt);
        }

        /// <summary>
        /// The new password is sent in the p_MysqlPassword field together with the e-mailed code.
        /// The server checks the code again at this step.
        /// </summary>
        internal static cResponse UserPasswordReset( string p_EmailAddress, string p_ValidationCode, string p_MysqlPassword )
        {
            //Create a temporary object containg the needed information
            var myObject = new { p_EmailAddress = p_EmailAddress, p_ValidationCode = p_ValidationCode, p_MysqlPassword = p_MysqlPassword };

            //Create the JSON from the temporary object
            string jsonObject = new JavaScriptSerializer().Serialize(myObject);

            //Perform the web operation
            string txt = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userPasswordReset.php"), jsonObject);

            return JsonConvert.DeserializeObject<cResponse>(txt);
        }
    }

    /// <summary>
    /// One saved profile: storage paths, import options and database connection details. It derives
    /// from cResponse, so each profile also carries that type's response fields.
    /// </summary>
    public class cUserSettingsData : cResponse
    {
        public long Ident 
        { get; set; }

        public string ProfileName
        { get; set; }

        public string DMSPath
        { get; set; }

        public string ImportPath
        { get; set; }

        /// <summary>
        /// The integer flags are nullable so that a field missing or null in the JSON stays null
        /// instead of turning into 0. Callers must tell "absent" apart from a real 0.
        /// </summary>
        public int? ImportAction
        { get; set; }

        public int? UseMySQL
        { get; set; }

        public string Server
        { get; set; }

        public string Port
        { get; set; }

        public string Database
        { get; set; }

        public string Username
        { get; set; }

        public string Password
        { get; set; }

        public int? AutoLogin
        { get; set; }

        public int? IncludeSubfolder
        { get; set; }

        /// <summary>
        /// ToString returns ProfileName so that a list or combo box bound to these objects shows
        /// the profile name. It returns null when the server sent no name.
        /// </summary>
        public override string ToString()
        {
            return ProfileName;
        }
    }

}

using System.Collections.Generic;
using jInternetCommunication;

namespace sdmsV2
{
    /// <summary>
    /// Reply of userSettings.php: the account's saved profiles.
    /// </summary>
    public class cUserSettingsResponse : cResponse
    {
        public List<cUserSettingsData> UserSettingsData { get; set; }
    }

    /// <summary>
    /// Reply of userSettingsSet.php: the status and the ident of the saved profile.
    /// </summary>
    public class cUserSettingsDataResponse
    {
        public e_WebApi_UserSettings_Status_Codes Status { get; set; }
        public string Message { get; set; }
        public long Ident { get; set; }
    }

    public enum e_WebApi_UserSettings_Status_Codes
    {
        SUCCESS_UPDATE_SETTINGS = 2912
    }
}

/*
 * Extends the base response with a version string and an update link.
 */
using jInternetCommunication;

namespace sdmsV2 {
    public class cCheckVersionResponse : cResponse {
        public string Version { get; set; }
        public string UpdateLink { get; set; }
    }
}

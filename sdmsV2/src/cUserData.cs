/*
 * Keeps one ident and one token in static properties shared across the application.
 */
namespace sdmsV2 {
    public static class cUserData {
        public static long Ident { get; set; }
        public static string Token { get; set; }
    }
}

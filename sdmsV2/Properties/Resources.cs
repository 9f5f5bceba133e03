/*
 * Exposes named images from the assembly's resource set "sdmsV2.Properties.Resources". Each
 * property looks up its image by name through one shared ResourceManager, on every read.
 */
using System.Drawing;
using System.Resources;

namespace sdmsV2.Properties
{
    /// <summary>
    /// The images of Resources.resx (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The manager is created once, on first use of the class, and resolves each name for the
        /// current UI culture.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager("sdmsV2.Properties.Resources", typeof(Resources).Assembly);

        private static Bitmap Get(string p_Name)
        {
            // A missing name gives null, which the cast lets through; an entry that is not an
            // image throws InvalidCastException.
            return (Bitmap)resourceManager.GetObject(p_Name);
        }

        internal static Bitmap appbar3 { get { return Get("appbar3"); } }
        internal static Bitmap appbar_home { get { return Get("appbar_home"); } }
        internal static Bitmap appbar_link { get { return Get("appbar_link"); } }
        internal static Bitmap appbar_page { get { return Get("appbar_page"); } }
        internal static Bitmap appbar_settings { get { return Get("appbar_settings"); } }
        internal static Bitmap appbar_tag_label { get { return Get("appbar_tag_label"); } }
        internal static Bitmap folder_open { get { return Get("folder_open"); } }
        internal static Bitmap loading { get { return Get("loading"); } }
    }
}

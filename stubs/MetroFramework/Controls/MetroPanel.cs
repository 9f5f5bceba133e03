// Stand-in for MetroFramework.Controls.MetroPanel: a plain Panel.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroPanel : Panel
    {
        public MetroThemeStyle Theme { get; set; }

        /// <summary>
        /// Only stored here, while MetroFramework draws its own scrollbars with these.
        /// </summary>
        public bool HorizontalScrollbarBarColor { get; set; }

        public bool HorizontalScrollbarHighlightOnWheel { get; set; }

        public int HorizontalScrollbarSize { get; set; }

        public bool VerticalScrollbarBarColor { get; set; }

        public bool VerticalScrollbarHighlightOnWheel { get; set; }

        public int VerticalScrollbarSize { get; set; }
    }
}

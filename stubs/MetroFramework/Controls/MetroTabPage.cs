// Stand-in for MetroFramework.Controls.MetroTabPage: a plain TabPage.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTabPage : TabPage
    {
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

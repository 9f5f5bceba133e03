// Stand-in for MetroFramework.Controls.MetroLabel: a plain Label.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
        public MetroThemeStyle Theme { get; set; }

        /// <summary>
        /// Only stored here, while MetroFramework sizes the label's font from it.
        /// </summary>
        public MetroLabelSize FontSize { get; set; }

        public MetroLabelWeight FontWeight { get; set; }

        public bool UseCustomForeColor { get; set; }

        public bool WrapToLine { get; set; }
    }
}

// Stand-in for MetroFramework.Controls.MetroGrid: a plain DataGridView.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroGrid : DataGridView
    {
        public MetroThemeStyle Theme { get; set; }

        public MetroColorStyle Style { get; set; }
    }
}

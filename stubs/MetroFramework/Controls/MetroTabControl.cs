// Stand-in for MetroFramework.Controls.MetroTabControl: a plain TabControl.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; }
    }
}

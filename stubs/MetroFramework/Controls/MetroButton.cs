// Stand-in for MetroFramework.Controls.MetroButton: a plain Button.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }
    }
}

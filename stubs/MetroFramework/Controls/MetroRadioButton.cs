// Stand-in for MetroFramework.Controls.MetroRadioButton: a plain RadioButton.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroRadioButton : RadioButton
    {
        public bool UseSelectable { get; set; }
    }
}

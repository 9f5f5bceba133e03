// Stand-in for MetroFramework.Controls.MetroProgressBar: a plain ProgressBar.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroProgressBar : ProgressBar
    {
        public ProgressBarStyle ProgressBarStyle
        {
            get { return Style; }
            set { Style = value; }
        }
    }
}

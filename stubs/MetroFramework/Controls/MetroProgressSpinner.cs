// Stand-in for MetroFramework.Controls.MetroProgressSpinner: a plain ProgressBar that runs as a marquee.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroProgressSpinner : ProgressBar
    {
        public MetroProgressSpinner()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }
    }
}

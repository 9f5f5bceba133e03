// Stand-in for MetroFramework.Controls.MetroToggle: a plain CheckBox that reads "An" or "Aus".
using System;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroToggle : CheckBox
    {
        public bool UseSelectable { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = Checked ? "An" : "Aus";
            base.OnCheckedChanged(e);
        }
    }
}

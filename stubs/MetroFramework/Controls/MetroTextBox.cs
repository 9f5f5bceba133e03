// Stand-in for MetroFramework.Controls.MetroTextBox: a plain TextBox; the prompt text is only kept.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTextBox : TextBox
    {
        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }

        public string PromptText { get; set; }
    }
}

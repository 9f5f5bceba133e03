// Stand-in for MetroFramework.Forms.MetroForm: a plain Form that keeps the Metro settings.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private MetroThemeStyle theme = MetroThemeStyle.Default;
        private bool resizable = true;

        public MetroForm()
        {
            BackColor = Color.White;
        }

        // Metro forms keep room for their header and a margin round the content.
        protected override Padding DefaultPadding
        {
            get { return new Padding(20, 60, 20, 20); }
        }

        public MetroThemeStyle Theme
        {
            get { return theme; }
            set
            {
                theme = value;
                BackColor = value == MetroThemeStyle.Dark ? Color.FromArgb(17, 17, 17) : Color.White;
                ForeColor = value == MetroThemeStyle.Dark ? Color.White : Color.Black;
            }
        }

        public MetroColorStyle Style { get; set; }

        public MetroFormShadowType ShadowType { get; set; }

        public bool Resizable
        {
            get { return resizable; }
            set
            {
                resizable = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }
        }
    }
}

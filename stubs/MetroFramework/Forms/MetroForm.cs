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

        // Dialogs and Mono's message boxes are never disposed. Under Mono the finalizer of such a
        // form sets its Owner to null, which lays out the owner on the finalizer thread; when a
        // closed dialog and the message box it owned are collected together, that touches GDI
        // objects already finalized and ends the program. So a closed form lets go of the forms
        // it owns and of its own owner.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            foreach (Form owned in OwnedForms)
                owned.Owner = null;
            Owner = null;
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

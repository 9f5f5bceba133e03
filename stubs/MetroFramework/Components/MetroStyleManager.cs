// Stand-in for MetroFramework.Components.MetroStyleManager: keeps the form it is set on.
using System.ComponentModel;
using System.Windows.Forms;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component, ISupportInitialize
    {
        public MetroStyleManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Only stored here, whereas MetroFramework's manager applies its theme and style to this
        /// form.
        /// </summary>
        public Form Owner { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

/*
 * Subclasses the MetroFramework grid so mouse-wheel events are ignored unless it holds more than
 * one row.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace sdmsV2 
{ 
    public class MetroGridV2 : MetroFramework.Controls.MetroGrid
    {
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // With zero or one row, the base grid never receives the wheel event.
            if (this.Rows.Count > 1)
                base.OnMouseWheel(e);
        }
    }
}

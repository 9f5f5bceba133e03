/*
 * Subclasses the WinForms TreeView so each native handle it creates gets the Explorer visual theme
 * through uxtheme's SetWindowTheme.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace sdmsV2
{
    public class NativeTreeView : TreeView
    {
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
        protected override void CreateHandle()
        {
            // Must run first so that Handle refers to an existing native window before the theme
            // is applied.
            base.CreateHandle();
            SetWindowTheme(Handle, "explorer", null);// "explorer" Set the TreeView style to explorer (Vista style).
        }
    }
}

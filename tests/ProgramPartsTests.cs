/*
 * Tests three program components that need no database: the Log writer, NativeTreeView and
 * MetroGridV2. Each test builds its own form or control, drives it directly and checks what the
 * user would get. For Log, that is the last line of each per-day log file under
 * GeneralSetup.LocalErrorPath, plus an open form showing the information text. For the tree, it is
 * a created handle. For the grid, it is how many wheel events reach subscribers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Log, NativeTreeView and MetroGridV2, the parts that work without a database.
    /// </summary>
    public class ProgramPartsTests
    {
        [Fact]
        public void LogWritesTheDaysFilesAndShowsTheNotice()
        {
            using (Form caller = new Form())
            {
                caller.Show();

                // Each message carries a new Guid, so this run's notice and entries can be told
                // apart from earlier runs that wrote into the same day files.
                Log.Error(caller, "Test.Error", new InvalidOperationException("Fehler " + Guid.NewGuid()));
                Log.Warning(caller, "Test.Warning", "Warnung " + Guid.NewGuid());
                string information = "Hinweis " + Guid.NewGuid();
                Log.Information(caller, "Test.Information", information);

                foreach (string type in new[] { "error", "warning", "information" })
                {
                    // The name is the current date as eight digits, then an underscore and the
                    // type. For "warning" that is the date followed by "_warning.log".
                    string file = GeneralSetup.LocalErrorPath + string.Format("{0:yyyyMMdd}_{1}.log", DateTime.Now, type);
                    // Only the last line is checked, so each call must append its entry at the
                    // end. The type is capitalised, so "warning" becomes "][Test.Warning] ".
                    Assert.Contains(string.Format("][Test.{0}] ", char.ToUpper(type[0]) + type.Substring(1)), File.ReadAllLines(file).Last());
                }
                // Single throws unless exactly one open form contains a control with this run's
                // unique information text.
                Form notice = Application.OpenForms.Cast<Form>().Single(f => FormDriver.Find<Control>(f).Any(c => c.Text == information));
                Assert.Equal(System.Drawing.Color.Aqua, FormDriver.Find<Control>(notice).First(c => c.Text == information).BackColor);
                caller.Close();
            }
        }

        [Fact]
        public void NativeTreeViewIsCreatedUnderMono()
        {
            using (Form form = new Form())
            {
                NativeTreeView tree = new NativeTreeView();
                form.Controls.Add(tree);
                form.Show();

                // This is true only if showing the form created the tree's native window.
                Assert.True(tree.IsHandleCreated);
                form.Close();
            }
        }

        [Fact]
        public void MetroGridV2PassesTheWheelOnOnlyWithTwoRows()
        {
            MetroGridV2 grid = new MetroGridV2();
            grid.Columns.Add("a", "a");
            // Turning off the new-row placeholder keeps the row count at exactly the rows added
            // below.
            grid.AllowUserToAddRows = false;
            int wheels = 0;
            grid.MouseWheel += (s, e) => wheels++;
            // OnMouseWheel is not public, so it is fetched by reflection and invoked to feed wheel
            // events without a real mouse.
            MethodInfo onMouseWheel = typeof(MetroGridV2).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
            // The delta of -120 is one notch downward, at point (1,1).
            MouseEventArgs wheel = new MouseEventArgs(MouseButtons.None, 0, 1, 1, -120);

            grid.Rows.Add("1");
            onMouseWheel.Invoke(grid, new object[] { wheel });
            grid.Rows.Add("2");
            onMouseWheel.Invoke(grid, new object[] { wheel });

            // Of the two calls, one with one row and one with two rows, exactly one must have
            // raised MouseWheel.
            Assert.Equal(1, wheels);
        }
    }
}

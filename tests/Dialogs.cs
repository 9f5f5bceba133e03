using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the program's dialogs while a test drives a form: every message box is noted
    /// ("caption: text") and answered with Answer; a form type given to On is handed to its
    /// handler once, also while it is shown modally.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        private readonly Dictionary<Type, Action<Form>> _handlers = new Dictionary<Type, Action<Form>>();
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        public void On<T>(Action<T> p_Handler) where T : Form
        {
            _handlers[typeof(T)] = f => p_Handler((T)f);
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm" && form.Visible && !_handled.Contains(form))
                {
                    _handled.Add(form);
                    Messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (_handlers.ContainsKey(form.GetType()) && form.Visible && !_handled.Contains(form))
                {
                    _handled.Add(form);
                    _handlers[form.GetType()](form);
                }
            }
        }

        /// <summary>
        /// Lets the forms work until the condition holds; false after the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> p_Condition, int p_Seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(p_Seconds);
            while (!p_Condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
        }
    }
}

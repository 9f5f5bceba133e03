/*
 * Reaches a form's controls and handlers for the tests: Find walks the control tree depth-first
 * and yields every control of the type, nested ones included. Field reads an instance field by
 * name and Invoke calls an instance method by name, both through reflection and including private
 * members, so tests can drive handlers without real clicks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Reaches the controls of a form as a user would see them.
    /// </summary>
    public static class FormDriver
    {
        public static IEnumerable<T> Find<T>(Control p_Parent) where T : Control
        {
            foreach (Control control in p_Parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }

        public static T Field<T>(object p_Form, string p_Name)
        {
            return (T)p_Form.GetType().GetField(p_Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_Form);
        }

        public static void Invoke(object p_Form, string p_Method, params object[] p_Args)
        {
            p_Form.GetType().GetMethod(p_Method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(p_Form, p_Args);
        }
    }
}

/*
 * Small Windows Forms helpers: an input prompt, recursive read-only toggling, required-field
 * checks reported through MessageDialogs.Error, and calls that read or set a control property on
 * the thread that owns the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Talnelia.Util
{
    static class ControlHelper2
    {
        public static string InputBox(string prompt, string title = "Enter a value", string defaultValue = "")
        {
            return Interaction.InputBox(prompt, title, defaultValue);
        }

        /// <summary>
        /// Walks the control tree depth first and changes only leaves, so a container's own state
        /// is never touched. Type checks compare exact types, so a class derived from TextBox or
        /// ComboBox is left as it is.
        /// </summary>
        public static void SetControlsReadonly(Control control, bool setReadonly)
        {
            if (control.GetType() == typeof(DataGridView))
            {
                ((DataGridView)control).ReadOnly = setReadonly;
            }
            else if (control.Controls.Count == 0)
            {
                // Single controls (no subcontrols)
                if (!new Type[] { typeof(TextBox), typeof(ComboBox), typeof(CheckBox), typeof(DateTimePicker) }.Contains(control.GetType())) return;
                // A TextBox gets ReadOnly; the other three listed types are switched through
                // Enabled instead.
                if (control.GetType() == typeof(TextBox)) ((TextBox)control).ReadOnly = setReadonly;
                else control.Enabled = !setReadonly;
            }
            else
            {
                // Recurse the subcontrols until you reach the bottom
                foreach (Control subControl in control.Controls) SetControlsReadonly(subControl, setReadonly);
            }                    
        }

        public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, bool showErrorMessage = true)
        {
            List<string> messages = new List<string>();
            // A field fails when its text is empty or only whitespace, and Item2 is the name shown
            // for it, one line per failing field; with showErrorMessage false the result is
            // returned without a dialog.
            foreach (var check in checks) if (check.Item1.Text.Trim() == "") messages.Add("The value " + check.Item2 + " is required.");
            if (showErrorMessage) if (messages.Count > 0) MessageDialogs.Error(string.Join(Environment.NewLine, messages.ToArray()), "Validation Error");
            return messages.Count == 0;
        }

        /// <summary>
        /// Appends to the caller's list instead of a new one, so messages already in it also make
        /// the result false and appear in the same dialog.
        /// </summary>
        public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, ref List<string> messages, bool showErrorMessage = true)
        {
            foreach (var check in checks) if (check.Item1.Text.Trim() == "") messages.Add("The value " + check.Item2 + " is required.");
            if (showErrorMessage) if (messages.Count > 0) MessageDialogs.Error(string.Join(Environment.NewLine, messages.ToArray()), "Validation Error");
            return messages.Count == 0;
        }

        // Make Thread Safe: http://www.codeproject.com/Articles/37642/Avoiding-InvokeRequired
        public static U GetControlPropertyThreadSafe<T, U>(T control, Func<T, U> func)
         where T : Control
        {
            // Invoke runs the delegate on the control's owning thread and waits for it; the result
            // comes back as object and is cast to U.
            if (control.InvokeRequired) return (U)control.Invoke(func, new object[] { control });
            else return func(control);
        }

        public static void SetControlPropertyThreadSafe<T>(T control, Action<T> action)
         where T : Control
        {
            if (control.InvokeRequired) control.Invoke(action, new object[] { control });
            else action(control);
        }

    }
}

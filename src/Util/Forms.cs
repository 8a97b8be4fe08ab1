using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Talnelia.Util
{
    internal static class Forms
    {
        /// <summary>
        /// Opens an input box with a text field for introducing textual or numerical data
        /// </summary>
        /// <param name="prompt">The text shown in the input box</param>
        /// <param name="title">The title of the input box</param>
        /// <param name="defaultValue">The default text value</param>
        /// <returns>The inferred result</returns>
        public static string InputBox(string prompt, string title = "Enter a value",
            string defaultValue = "") =>
            Microsoft.VisualBasic.Interaction.InputBox(prompt, title, defaultValue);

        /// <summary>
        /// Sets read-only for all controls belonging to the form provided
        /// </summary>
        /// <param name="control">The control to start from e.g. the parent form</param>
        /// <param name="setReadonly">If true, controls are set to read-only, otherwise, read-only property is reversed</param>
        public static void SetControlsReadonly(Control control, bool setReadonly)
        {
            //a DataGridView is special because it contains other controls however we consider RO = column is ReadOnly
            if (control.GetType() == typeof(DataGridView))
            {
                //when we reach the DGV we just set the whole thing to read-only (or back) and exit this iteration
                var dataGridView = (DataGridView) control;
                // The grid is handled as a whole through its own ReadOnly flag, and its child
                // controls are never visited.
                dataGridView.ReadOnly = setReadonly;
                return;
            }

            // A control without children is a leaf. Only TextBox, ComboBox, CheckBox and
            // DateTimePicker leaves are changed; labels, buttons and other leaves are left as they
            // are.
            if (control.Controls.Count == 0)
            {
                //when we reach a leaf control...
                var validType = new[]
                    {typeof(TextBox), typeof(ComboBox), typeof(CheckBox), typeof(DateTimePicker)}.Contains(
                        control.GetType());
                // The match is on the exact type, so subclasses of the listed controls are
                // skipped.
                if (!validType) return;
                if (control.GetType() == typeof(TextBox))
                {
                    var textBox = (TextBox) control;
                    // A TextBox stays enabled and only becomes read-only, so its text can still be
                    // selected and copied.
                    textBox.ReadOnly = setReadonly;
                    return;
                }

                // The other listed types are toggled through Enabled instead. Passing false
                // therefore enables every such control, even one that was disabled before.
                control.Enabled = !setReadonly;
            }
            else
            {
                //if we have a container, we check its children
                foreach (Control innerCtrl in control.Controls)
                    SetControlsReadonly(innerCtrl, setReadonly);
            }
        }

        /// <summary>
        /// Checks if a tuple of controls and errors have all values
        /// </summary>
        /// <param name="checks">The pairs of control-error</param>
        /// <param name="showErrorMessage">Whether to show an error message if any error becomes raised</param>
        /// <returns>True if all the controls have values, false otherwise</returns>
        public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, bool showErrorMessage = true)
        {
            //List of messages
            var messages = new List<string>();

            //If any is left empty, the check has failed, raise the alarm
            foreach (var missing in checks.Where(missing => missing.Item1.Text.Trim() == ""))
                messages.Add("Case incomplÚe : " + missing.Item2);

            //Launch an error message if parameter is on
            if (showErrorMessage && messages.Count > 0)
                Dialogs.Error(string.Join(Environment.NewLine, messages.ToArray()), "Un ou plusieurs champs obligatoire(s) manquent");
            // Text that is empty or only whitespace counts as missing. An empty checks array
            // returns true.
            return messages.Count == 0;
        }

        /// <summary>
        /// Checks if a tuple of controls and errors have all values
        /// </summary>
        /// <param name="checks">The pairs of control-error</param>
        /// <param name="messages">The existing messages to append follow-up messages</param>
        /// <param name="showErrorMessage">Whether to show an error message if any error becomes raised</param>
        /// <returns>True if no messages have been gathered, false otherwise</returns>
        public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, ref List<string> messages,
            bool showErrorMessage = true)
        {
            //If any is left empty, the check has failed, raise the alarm
            foreach (var missing in checks.Where(missing => missing.Item1.Text.Trim() == ""))
                messages.Add("Case incomplÚe : " + missing.Item2);

            //Launch an error message if parameter is on
            if (showErrorMessage)
                if (messages.Count > 0)
                    Dialogs.Error(string.Join(Environment.NewLine, messages.ToArray()),
                            "Un ou plusieurs champs obligatoire(s) manquent");
            // Messages already in the caller's list count as failures too. They make this return
            // false and are shown in the same dialog as the new ones.
            return messages.Count == 0;
        }

        /// <summary>
        /// Executes a function and returns the value of an action in a thread-safe manner for cross-threading
        /// </summary>
        /// <typeparam name="T">The type of the control</typeparam>
        /// <typeparam name="U">The type of the returned value</typeparam>
        /// <param name="control">The control in from the user's interface i.e. the form</param>
        /// <param name="func">The function to execute</param>
        /// <returns>The value that has been obtainer from the closure executed</returns>
        public static U GetControlPropertyThreadSafe<T, U>(T control, Func<T, U> func)
            where T : Control
        {
            //is invoke required implies we are in a different thread
            return control.InvokeRequired ? (U) control.Invoke(func, control) : func(control);
        }

        /// <summary>
        /// Sets the value of a control in a thread-safe manner for cross-threading
        /// </summary>
        /// <typeparam name="T">The type of the control</typeparam>
        /// <param name="control">The control in from the user's interface i.e. the form</param>
        /// <param name="action">The action to take to set the value</param>
        public static void SetControlPropertyThreadSafe<T>(T control, Action<T> action)
            where T : Control
        {
            // Invoke blocks until the action has run on the control's UI thread, and an exception
            // from the action surfaces here. InvokeRequired is false while the handle does not
            // exist, and then the action runs on the calling thread.
            if (control.InvokeRequired)
                control.Invoke(action, control); //is invoke required implies we are in a different thread
            else
                action(control);
        }
    }
}

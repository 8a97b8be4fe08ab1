/*
 * Windows Forms helpers that walk control trees through each control's Controls collection, to
 * toggle editability, flatten the tree or find blank required fields, plus an input prompt and
 * thread-marshalling property accessors. Validation failures are shown through DialogHelper.Error
 * as one message with a line per failing field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

namespace Talnelia.Util
{
	static class ControlHelper
	{
		/// <summary>
		/// Delegates to the Visual Basic runtime's modal prompt, which returns an empty string when
		/// the user cancels.
		/// </summary>
		public static string InputBox(string prompt, string title = "Enter a value", string defaultValue = "")
			=> Microsoft.VisualBasic.Interaction.InputBox(prompt, title, defaultValue);

		public static void SetControlsReadonly(Control control, bool setReadonly)
		{
			// Types are matched exactly, so subclasses of the listed types fall through.
			// DataGridView is tested before the child count, so the grid itself is locked rather
			// than recursed into.
			if (control.GetType() == typeof(DataGridView)) ((DataGridView)control).ReadOnly = setReadonly;
			else if (control.Controls.Count == 0)
			{
				// Leaf controls of other types, such as labels or buttons, are skipped. TextBox
				// uses ReadOnly so its text stays selectable; the other three types are disabled
				// instead.
				if (!new[] { typeof(TextBox), typeof(ComboBox), typeof(CheckBox), typeof(DateTimePicker) }.Contains(control.GetType()))
					return;
				if (control.GetType() == typeof(TextBox))
					((TextBox)control).ReadOnly = setReadonly;
				else
					control.Enabled = !setReadonly;
			}
			else
			{
				foreach (Control c in control.Controls)
					SetControlsReadonly(c, setReadonly);
			}
		}

		/// <summary>
		/// The order is depth-first pre-order: each child comes before its own descendants.
		/// includeParent affects only the root, because recursive calls always pass true.
		/// </summary>
		public static Control[] GetAllChildControls(Control parentControl, bool includeParent)
		{
			List<Control> controls = new List<Control>();

			if (includeParent) controls.Add(parentControl);

			if (parentControl.Controls.Count > 0) foreach (Control c in parentControl.Controls)
					controls.AddRange(GetAllChildControls(c, true));

			return controls.ToArray();
		}

		// form field validation
		public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, bool showErrorMessage = true)
		{
			List<string> messages = new List<string>();

			// A field counts as empty when its Text is blank after trimming, so whitespace-only
			// input fails; Item2 is the label quoted in the message.
			foreach (Tuple<Control, string> t in checks)
				if (t.Item1.Text.Trim() == "")
					messages.Add("Please enter a value for " + t.Item2);

			if (showErrorMessage) if (messages.Count > 0) DialogHelper.Error(string.Join(Environment.NewLine, messages.ToArray()), "Validation Error");

			return (messages.Count == 0);
		}

		/// <summary>
		/// Appends to a caller-owned list, so several check groups can share one list. The dialog
		/// and the return value also count messages that were already in the list on entry.
		/// </summary>
		public static bool ValidateFieldsHaveValues(Tuple<Control, string>[] checks, ref List<string> messages, bool showErrorMessage = true)
		{
			// create error message for use by a final dialog box, or a messages list
			foreach (Tuple<Control, string> t in checks)
				if (t.Item1.Text.Trim() == "")
					messages.Add("Please enter a value for " + t.Item2);

			if (showErrorMessage) if (messages.Count > 0) DialogHelper.Error(string.Join(Environment.NewLine, messages.ToArray()), "Validation Error");
			return (messages.Count == 0);
		}

		// cross thread method for getting and setting control properties

		public static U GetControlPropertyThreadSafe<T, U>(T control, System.Func<T, U> func) where T : System.Windows.Forms.Control
		{
			// Off the UI thread, Invoke runs the delegate synchronously on the control's owning
			// thread, and the boxed result is cast back to U.
			if (control.InvokeRequired)
				return (U)control.Invoke(func, new object[] { control });
			return func.Invoke(control);
		}

		public static void SetControlPropertyThreadSafe<T>(T control, System.Action<T> action) where T : System.Windows.Forms.Control
		{
			if (control.InvokeRequired)
				control.Invoke(action, new object[] { control });
			else
				action.Invoke(control);
		}


	}
}

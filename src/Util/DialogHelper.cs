/*
 * Thin wrappers over MessageBox.Show that fix the buttons and icon for each kind of message.
 * Confirm and AbandonChanges return true only when the user answers Yes; the other three only
 * inform.
 */
using System.Windows.Forms;

namespace Talnelia.Util
{
	static class DialogHelper
	{
		/// <summary>
		/// The fixed question is appended after a blank line, so callers pass only the consequence.
		/// </summary>
		public static bool AbandonChanges(string message = "This action will abandon your unsaved changes.", string title = "Abandon Changes?") => Confirm(message + "\n\nReally abandon all changes?", title);

		public static bool Confirm(string message, string title = "Please Confirm")
			=> MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

		public static void Error(string message, string title = "Error")
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void Notice(string message, string title = "Notice")
			=> MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

		public static void Warning(string message, string title = "Warning")
			=> MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	}
}

/*
 * Thin wrappers over MessageBox.Show with fixed buttons and icons; only the Yes/No prompts report
 * the user's choice.
 */
using System.Windows.Forms;

namespace Talnelia.Util {
    static class Dialogs {
        /// <summary>
        /// Appends " Continue anyway?" to the message and returns Confirm's answer, true only when
        /// the user picks Yes.
        /// </summary>
        public static bool AbandonChanges(string message = "This action will abandon your unsaved changes.", string title = "Abandon Changes?") {
            return Confirm(message + " Continue anyway?", title);
        }

        public static bool Confirm(string message, string title = "Please Confirm") {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Error, Notice and Warning show an OK-only box differing just in icon and default title,
        /// and return nothing.
        /// </summary>
        public static void Error(string message, string title = "Error") {
            MessageBox.Show(message,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        public static void Notice(string message, string title = "Notice") {
            MessageBox.Show(message,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        public static void Warning(string message, string title = "Warning") {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}

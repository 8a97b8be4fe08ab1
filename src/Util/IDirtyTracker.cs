/*
 * Contract for tracking which controls on a Windows Forms form have been edited, so that unsaved
 * changes can be confirmed on exit and the tracking state can be reset.
 */
using System.Windows.Forms;

namespace Talnelia.Util
{
    internal interface IDirtyTracker
    {
        System.Collections.Generic.List<Control> DirtyControls { get; set; }

        bool IsDirty { get; }

        void SetForm(Form form);

        void AttachHandler(Control control);

        void RemoveHandler(Control control);

        bool ConfirmExit();

        void Reset();

        void SetNonEmptyControlsDirty(Control control = null);
    }
}

/*
 * Contract for a form change tracker; it declares the same members as IDirtyTracker: dirty
 * controls, the dirty flag, handler attach and removal, exit confirmation, reset and marking
 * non-empty controls dirty.
 */
namespace Talnelia.Util
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal interface IFormDirtyTracker
    {
        List<Control> DirtyControls { get; set; }

        bool IsDirty { get; }

        void SetForm(Form form);

        void AttachHandler(Control control);

        void RemoveHandler(Control control);

        bool ConfirmExit();

        void Reset();

        void SetNonEmptyControlsDirty(Control control = null);
    }
}

/*
 * Swallows left double-clicks on both the client and non-client area, so TreeView's default
 * double-click handling never runs. All other messages pass to the base control.
 */
using System.Windows.Forms;

namespace Talnelia.Revit
{
    public class TalneliaTreeView : TreeView
    {
        public TalneliaTreeView() : base() { }
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x00A3: /* 0x00A3 = WM_NCLBUTTONDBLCLK */
                    /* Do nothing */
                    return;
                case 0x0203: /* 0x0203 = WM_LBUTTONDBLCLK */
                    /* Do nothing */
                    return;

            }
            base.WndProc(ref m);
        }
    }
}

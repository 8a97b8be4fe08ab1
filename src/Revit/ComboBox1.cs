/*
 * Because base.OnDropDown is never called, handlers attached to DropDown are not notified when the
 * list opens.
 */
using System.Windows.Forms;

namespace Talnelia.Revit
{
    public class ComboBox1 : ComboBox
    {
        public ComboBox1()
            : base()
        {
        }

        protected override void OnDropDown(System.EventArgs e)
        {
            // do nothing.
        }
    }
}

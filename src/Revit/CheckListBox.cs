/*
 * Holds two pairs that tie a display name to a Revit object (a view or an element id), both fixed
 * at construction. It also holds a CheckedListBox that flips an item's check mark on a single
 * left-button press in a narrow strip at the left edge. The list box catches the raw press
 * message, reads the click point packed into lParam and turns the vertical position into an item
 * index. Presses elsewhere get the normal list box handling.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
    public class NameAndView
    {
        private string m_Name;
        private Autodesk.Revit.DB.View m_View;

        public NameAndView(string name, Autodesk.Revit.DB.View view)
        {
            this.m_Name = name;
            this.m_View = view;
        }
        public String Name
        {
            get { return this.m_Name; }
        }
        public Autodesk.Revit.DB.View RevitView
        {
            get { return this.m_View; }
        }
    }
    public class MyCheckedListBox : CheckedListBox
    {
        const Int32 WM_LBUTTONDOWN = 0x0201;
        public MyCheckedListBox() : base() { }

        /// <summary>
        /// Takes the low 16 bits of lParam as a signed value, which is the click's x coordinate in
        /// client pixels.
        /// </summary>
        private int MyLParam(IntPtr anyParam)
        {
            return (Int16)((Int64)anyParam);
        }

        private int MyHParam(IntPtr anyParam)
        {
            // Takes bits 16 to 31 of lParam as a signed value, which is the click's y coordinate
            // in client pixels.
            return (Int16)((Int32)anyParam >> 16);
        }

        protected override void WndProc(ref Message m)
        {
            const int left = 22;
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                    {
                            // A press within 22 pixels of the left edge is handled here, and the
                            // base handler never sees it. For example, with ItemHeight 16, y 40
                            // and TopIndex 3, the index is 40/16 + 3 = item 5.
                            if (MyLParam(m.LParam) <= left)
                            {
                                Int32 itemIndex = MyHParam(m.LParam) / this.ItemHeight + this.TopIndex;
                                // A press below the last item gives an index past Items.Count, so
                                // it is ignored.
                                if (itemIndex >= 0 && itemIndex < this.Items.Count)
                                {
                                    bool value = this.GetItemChecked(itemIndex);
                                    this.SetItemChecked(itemIndex, !value);
                                }
                            }
                            else
                            {
                                base.WndProc(ref m);
                            }
                            break;
                    }
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
    public class NameAndElementId
    {
        private string m_Name;
        private ElementId m_Id;

        public NameAndElementId(string name, ElementId id)
        {
            this.m_Name = name;
            this.m_Id = id;
        }
        public String Name
        {
            get { return this.m_Name; }
        }
        public ElementId Id
        {
            get { return this.m_Id; }
        }
    }
}

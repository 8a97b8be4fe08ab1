/*
 * Tracks which input controls on a form have been edited since the tracker was built or last
 * reset. The constructor hooks change events through the whole control tree, and every handler
 * ends in Control_TextChanged, which records a control once and raises OnControlDirty. IsDirty and
 * ConfirmExit read that list, Reset empties it and raises OnClean, and SetNonEmptyControlsDirty
 * marks controls that already hold a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Talnelia.Util
{
    class DirtyTracker2
    {
        Form _form;

        public DirtyTracker2(Form form)
        {
            _form = form;
            DirtyControls = new List<Control>();
            ModifyHandlers(_form, true);
        }

        /// <summary>
        /// A control appears at most once; the list is public and settable, so IsDirty reflects
        /// whatever a caller puts in it.
        /// </summary>
        public List<Control> DirtyControls { get; set; }

        public bool IsDirty
        {
            get
            {
                return DirtyControls.Count > 0;
            }
        }

        public delegate void DirtyEvent();
        public event DirtyEvent OnControlDirty;
        public event DirtyEvent OnClean;

        public void Control_TextChanged(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // Only the first change of a control raises OnControlDirty; later edits of the same
            // control add nothing.
            if (!DirtyControls.Contains(control))
            {
                DirtyControls.Add(control);
                if (OnControlDirty != null) OnControlDirty();
            }
        }


        public void Control_CheckedChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
        }

        public bool ConfirmExit()
        {
            // Checked in order: a form closing with DialogResult.OK never prompts, a clean form
            // never prompts, otherwise the user decides through AbandonChanges.
            return
                _form.DialogResult == DialogResult.OK
                || !IsDirty
                || MessageDialogs.AbandonChanges();
        }

        public void Reset()
        {
            DirtyControls.Clear();
            if (OnClean != null) OnClean();
        }

        public void SetNonEmptyControlsDirty(Control control = null)
        {
            if (control == null) control = _form;
            // Marks controls that hold a value without any event firing: a checked CheckBox, a
            // CheckedListBox with at least one ticked item, or a TextBox, ComboBox or
            // DateTimePicker with text. An unchecked box or empty text is skipped, and any other
            // control is searched through its children.
            if (control is CheckBox)
            {
                if (!((CheckBox)control).Checked) return;
                Control_CheckedChanged(control, new EventArgs());
            }

            else if (control is CheckedListBox)
            {
                if (((CheckedListBox)control).CheckedItems.Count <= 0) return;
                Control_CheckedChanged(control, new EventArgs());
            }

            else if (control is TextBox || control is ComboBox || control is DateTimePicker)
            {
                if (control.Text == "") return;
                Control_TextChanged(control, new EventArgs());
            }

            else
            {
                foreach (Control subControl in control.Controls)
                {
                    SetNonEmptyControlsDirty(subControl);
                }
            }
        }

        public void RemoveHandler(Control control)
        {
            ModifyHandlers(control, false);
        }

        private void ModifyHandlers(Control control, bool addHandler)
        {
            if (control is DataGridView)
            {
                // CellValueChanged reports the grid as sender, so the whole grid counts as one
                // dirty control.
                if (addHandler) ((DataGridView)control).CellValueChanged += Control_TextChanged;
                else ((DataGridView)control).CellValueChanged -= Control_TextChanged;
            }

            else if (control is CheckBox)
            {
                if (addHandler) ((CheckBox)control).CheckedChanged += Control_CheckedChanged;
                else ((CheckBox)control).CheckedChanged -= Control_CheckedChanged;
            }

            else if (control is CheckedListBox)
            {
                // ItemCheck is raised before the item's check state changes, so the list is marked
                // as soon as a tick is clicked.
                if (addHandler) ((CheckedListBox)control).ItemCheck += Control_CheckedChanged;
                else ((CheckedListBox)control).ItemCheck -= Control_CheckedChanged;
            }

            else if (control is NumericUpDown)
            {
                if (addHandler) ((NumericUpDown)control).ValueChanged += Control_TextChanged;
                else ((NumericUpDown)control).ValueChanged -= Control_TextChanged;
            }

            else
            {
                // Other controls with children are recursed; a childless one is tracked through
                // TextChanged.
                if (control.Controls.Count == 0)
                {
                    // Single controls (no subcontrols)
                    if (addHandler) control.TextChanged += Control_TextChanged;
                    else control.TextChanged -= Control_TextChanged;
                }
                else
                {
                    // Recurse the subcontrols until you reach the bottom
                    foreach (Control subControl in control.Controls)
                    {                        
                        ModifyHandlers(subControl, addHandler);
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talnelia.Util {
    /// <summary>
    /// Helper class for a form to track if something has changed on the form. To use, create an instance of this class,
    /// assigning yourself as the parent form.
    /// </summary>
    class FormDirtyTracker: IFormDirtyTracker {
        Form _form;
        public delegate void DirtyEvent();
        public event DirtyEvent OnControlDirty;
        public event DirtyEvent OnClean;

        /// <summary>
        /// Hooks change events on the whole control tree of the form at construction.
        /// </summary>
        public FormDirtyTracker(Form form) {
            SetForm(form);
        }

        public List<Control> DirtyControls { get; set; }

        public bool IsDirty {
            get {
                return DirtyControls.Count > 0;
            }
        }

        public void Control_TextChanged(object sender, EventArgs e) {
            Control control = (Control)sender;

            // Each control is listed once, so OnControlDirty fires on its first change only, not
            // on every keystroke.
            if(!DirtyControls.Contains(control)) {
                DirtyControls.Add(control);
                if(OnControlDirty != null)
                    OnControlDirty();
            }
        }

        public void Control_CheckedChanged(object sender, EventArgs e) {
            Control_TextChanged(sender, e);
        }

        public void SetForm(Form form) {
            // Unhooks the previous form, so its edits no longer mark this tracker dirty.
            if(this._form != null) { ModifyHandlers(this._form, false); }
            this._form = form;
            // A new list, so switching forms starts clean without raising OnClean.
            DirtyControls = new List<Control>();
            ModifyHandlers(this._form, true);
        }

        public void AttachHandler(Control control) {
            ModifyHandlers(control, true);
        }

        public void RemoveHandler(Control control) {
            ModifyHandlers(control, false);
        }

        public bool ConfirmExit() {
            // An OK result means the form is being accepted, so no prompt is shown. True allows
            // the close.
            if(this._form.DialogResult != DialogResult.OK && this.IsDirty) {
                return Dialogs.AbandonChanges("Closing this form will abandon your unsaved changes.", "Abandon Changes?");
            }

            return true;
        }

        /// <summary>
        /// OnClean is raised even when nothing was dirty.
        /// </summary>
        public void Reset() {
            DirtyControls.Clear();
            if(OnClean != null)
                OnClean();
        }

        /// <summary>
        /// If a control had its value set manually instead of via user interaction, calling this method will
        /// set the appropriate "Changed" event on all non-empty controls. Useful in scenarios where forms had
        /// values to their controls from a programmatic action, but the form needs to know that these controls
        /// need to be saved.
        /// </summary>
        /// <param name="control"></param>
        public void SetNonEmptyControlsDirty(Control control = null) {
            if(control is null) { control = this._form; }

            // Only a checked box, a list with checked items or non-empty text counts. Any other
            // control is walked for children.
            if(control is CheckBox) {
                if(!((CheckBox)control).Checked) { return; }
                this.Control_CheckedChanged(control, new EventArgs());
            } else if(control is CheckedListBox) {
                if(((CheckedListBox)control).CheckedItems.Count <= 0) { return; }
                this.Control_CheckedChanged(control, new EventArgs());
            } else if(control is TextBox || control is ComboBox || control is DateTimePicker) {
                if(control.Text == "") { return; }
                this.Control_TextChanged(control, new EventArgs());
            } else {
                foreach(Control child in control.Controls) {
                    this.SetNonEmptyControlsDirty(child);
                }
            }
        }

        void ModifyHandlers(Control control, bool addHandler) {
            switch(control) {
                // DataGridView and NumericUpDown contain child controls of their own, so they must
                // be matched before the default branch, which would only recurse into them.
                case DataGridView dgv:
                    if(addHandler) {
                        dgv.CellValueChanged += Control_TextChanged;
                    } else {
                        dgv.CellValueChanged -= Control_TextChanged;
                    }
                    break;
                case CheckBox cb:
                    if(addHandler) {
                        cb.CheckedChanged += Control_CheckedChanged;
                    } else {
                        cb.CheckedChanged -= Control_CheckedChanged;
                    }
                    break;
                case CheckedListBox clb:
                    if(addHandler) {
                        clb.ItemCheck += Control_CheckedChanged;
                    } else {
                        clb.ItemCheck -= Control_CheckedChanged;
                    }
                    break;
                case NumericUpDown nud:
                    if(addHandler) {
                        nud.ValueChanged += Control_TextChanged;
                    } else {
                        nud.ValueChanged -= Control_TextChanged;
                    }
                    break;
                default:
                    // Only childless controls get TextChanged. A container's own text change, such
                    // as a GroupBox caption, is not tracked.
                    if(control.Controls.Count == 0) {
                        if(addHandler) {
                            control.TextChanged += Control_TextChanged;
                        } else {
                            control.TextChanged -= Control_TextChanged;
                        }
                    } else {
                        foreach(Control childControl in control.Controls) {
                            ModifyHandlers(childControl, addHandler);
                        }
                    }
                    break;
            }
        }
    }
}

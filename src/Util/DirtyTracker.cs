/*
 * Tracks which input controls on a form the user has changed by wiring change events on leaf
 * controls to one shared handler, which records each control once in DirtyControls. SetForm must
 * run first, because it creates the list and attaches handlers across the whole form. Reset
 * empties the list and raises OnClean, while OnControlDirty fires on each control's first change.
 * ConfirmExit reads the list to decide whether to ask before edits are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Talnelia.Util
{
	class DirtyTracker : IDirtyTracker
	{
		private Form _form;

		// For sending delegate upstream
		public delegate void DirtyEvent();

		public event DirtyEvent OnControlDirty;
		public event DirtyEvent OnClean;

		// returns true if form is dirty
		public bool IsDirty { get => DirtyControls.Count > 0; }

		// list of controls that have been changed
		public List<Control> DirtyControls { get; set; }

		public DirtyTracker(Form form) { SetForm(form); }

		public void Control_TextChanged(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			// A control is recorded, and OnControlDirty raised, only on its first change, so
			// repeated edits fire once until Reset.
			if (!DirtyControls.Contains(control))
			{
				DirtyControls.Add(control);
				if (OnControlDirty != null) OnControlDirty();
			}
		}

		/// <summary>
		/// Also serves CheckedListBox.ItemCheck, whose event-args type converts to this EventArgs
		/// signature.
		/// </summary>
		public void Control_CheckedChanged(object sender, EventArgs e) { Control_TextChanged(sender, e); }

		public void SetForm(Form form)
		{
			_form = form;
			DirtyControls = new List<Control>();
			ModifyHandlers(_form, true);
		}
		public void AttachHandler(Control control) { ModifyHandlers(control, true); }
		public void RemoveHandler(Control control) { ModifyHandlers(control, false); }

		public bool ConfirmExit()
		{
			// Closing with DialogResult.OK never prompts; otherwise a prompt appears only when
			// something is dirty.
			if (_form.DialogResult != DialogResult.OK)
				if (IsDirty) return DialogHelper.AbandonChanges();
			return true;
		}

		public void Reset()
		{
			DirtyControls.Clear();
			if (OnClean != null) OnClean();
		}

		/// <summary>
		/// Marks controls that already hold a value, recursing from the form by default. Unchecked
		/// boxes, lists with nothing checked and empty text are skipped; for example, a ComboBox
		/// showing "A" is added while an empty TextBox is not.
		/// </summary>
		public void SetNonEmptyControlsDirty(Control control = null)
		{
			if (control == null) control = _form;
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
				foreach (Control c in control.Controls)
					SetNonEmptyControlsDirty(c);
			}
		}

		/// <summary>
		/// Type tests run before the child-count test, so grids, check boxes, checked lists and
		/// numeric spinners hook their specific events even if they host children. Containers with
		/// children get no handler themselves. Removal walks the same recursion, so it detaches
		/// exactly what was added.
		/// </summary>
		private void ModifyHandlers(Control control, bool addHandler)
		{
			if (control is DataGridView)
			{
				if (addHandler) ((DataGridView)control).CellValueChanged += Control_TextChanged;
				else ((DataGridView)control).CellValueChanged -= Control_TextChanged;
				return;
			}
			else if (control is CheckBox)
			{
				if (addHandler) ((CheckBox)control).CheckedChanged += Control_CheckedChanged;
				else ((CheckBox)control).CheckedChanged -= Control_CheckedChanged;
				return;
			}
			else if (control is CheckedListBox)
			{
				if (addHandler) ((CheckedListBox)control).ItemCheck += Control_CheckedChanged;
				else ((CheckedListBox)control).ItemCheck -= Control_CheckedChanged;
				return;
			}
			else if (control is NumericUpDown)
			{
				if (addHandler) ((NumericUpDown)control).ValueChanged += Control_TextChanged;
				else ((NumericUpDown)control).ValueChanged -= Control_TextChanged;
				return;
			}
			else if (control.Controls.Count == 0)
			{
				if (addHandler) control.TextChanged += Control_TextChanged;
				else control.TextChanged -= Control_TextChanged;
				return;
			}
			else
			{
				foreach (Control c in control.Controls)
					ModifyHandlers(c, addHandler);
			}
		}
	}
}

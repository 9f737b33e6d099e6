/*
 * A user control that edits a CGUIBuilder's forms in place. Selecting a node in the tree picks the
 * current form and the selected controls, and that selection drives the property grid, the
 * highlight on the design surface and which toolbar buttons are enabled. Every edit calls SaveUndo
 * before it changes anything and MarkChanged afterwards, which flags the builder as changed,
 * rebuilds the tree when names or membership changed, and resizes and repaints the surface. Each
 * undo entry pairs a live form with a snapshot, and Undo copies the snapshot back into that same
 * form object. The clipboard is static and so shared by every editor instance, and
 * ClipboardChanged and UndoChanged report what copy, cut, paste and undo may do.
 */
namespace ecGUIBuilder
{
    using beldaNor;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The GUI Builder editor: a toolbar that adds forms and controls, the current form's design
    /// surface (click selects, dragging moves, on the grid unless SnapToLines), the tree of forms
    /// and controls and a property grid for the selection. Edits go straight into the
    /// CGUIBuilder's forms; each one can be undone.
    /// </summary>
    public class ctlGUIBuilder : UserControl
    {
        /// <summary>
        /// Holds new CGUIControl objects filled by Copy, never the controls on a form, and is
        /// shared across instances.
        /// </summary>
        private static List<CGUIControl> s_clipboard = new List<CGUIControl>();

        public event ClipboardChangedEventHandler ClipboardChanged;
        public event UndoEventHandler UndoChanged;

        private CGUIBuilder m_guiBuilder;
        private CGUIForm m_currForm;
        /// <summary>
        /// Controls of the current form that are selected; an empty list means the form itself is
        /// selected.
        /// </summary>
        private List<CGUIControl> m_selected;
        /// <summary>
        /// Key is the live form and Value a snapshot taken before an edit; the top entry is the
        /// latest edit.
        /// </summary>
        private Stack<KeyValuePair<CGUIForm, CGUIForm>> m_undo;
        private bool m_running;
        /// <summary>
        /// True while FillTree rebuilds the tree, so AfterSelect events raised by the rebuild are
        /// ignored.
        /// </summary>
        private bool m_loading;
        private bool m_dragging;
        /// <summary>
        /// Set once the current drag has moved something, so a drag saves one undo entry and
        /// MarkChanged runs only if something actually moved.
        /// </summary>
        private bool m_moved;
        private Point m_dragStart;

        private ToolStrip tbar;
        private ToolStripButton btnNewForm;
        private ToolStripButton btnButton;
        private ToolStripButton btnLabel;
        private ToolStripButton btnTextBox;
        private ToolStripButton btnDelete;
        private SplitContainer splitMain;
        private SplitContainer splitRight;
        private Panel panDesign;
        private Panel panSurface;
        private TreeView treeForms;
        private PropertyGrid pgProps;

        public ctlGUIBuilder()
        {
            this.m_selected = new List<CGUIControl>();
            this.m_undo = new Stack<KeyValuePair<CGUIForm, CGUIForm>>();
            this.InitializeComponent();
        }

        /// <summary>
        /// The three control buttons share btnAddControl_Click, which tells them apart by sender;
        /// the surface stays hidden until ShowForm gets a form.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbar = new ToolStrip();
            this.btnNewForm = new ToolStripButton("New Form");
            this.btnButton = new ToolStripButton("Button");
            this.btnLabel = new ToolStripButton("Label");
            this.btnTextBox = new ToolStripButton("TextBox");
            this.btnDelete = new ToolStripButton("Delete");
            this.splitMain = new SplitContainer();
            this.splitRight = new SplitContainer();
            this.panDesign = new Panel();
            this.panSurface = new Panel();
            this.treeForms = new TreeView();
            this.pgProps = new PropertyGrid();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitRight.SuspendLayout();
            this.SuspendLayout();
            this.tbar.Items.AddRange(new ToolStripItem[] { this.btnNewForm, new ToolStripSeparator(), this.btnButton, this.btnLabel, this.btnTextBox, new ToolStripSeparator(), this.btnDelete });
            this.tbar.Name = "tbar";
            this.btnNewForm.Click += new EventHandler(this.btnNewForm_Click);
            this.btnButton.Click += new EventHandler(this.btnAddControl_Click);
            this.btnLabel.Click += new EventHandler(this.btnAddControl_Click);
            this.btnTextBox.Click += new EventHandler(this.btnAddControl_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.panSurface.BackColor = SystemColors.Control;
            this.panSurface.BorderStyle = BorderStyle.FixedSingle;
            this.panSurface.Location = new Point(8, 8);
            this.panSurface.Name = "panSurface";
            this.panSurface.Visible = false;
            this.panSurface.Paint += new PaintEventHandler(this.panSurface_Paint);
            this.panSurface.MouseDown += new MouseEventHandler(this.panSurface_MouseDown);
            this.panSurface.MouseMove += new MouseEventHandler(this.panSurface_MouseMove);
            this.panSurface.MouseUp += new MouseEventHandler(this.panSurface_MouseUp);
            this.panDesign.AutoScroll = true;
            this.panDesign.BackColor = SystemColors.AppWorkspace;
            this.panDesign.Controls.Add(this.panSurface);
            this.panDesign.Dock = DockStyle.Fill;
            this.panDesign.Name = "panDesign";
            this.treeForms.Dock = DockStyle.Fill;
            this.treeForms.HideSelection = false;
            this.treeForms.Name = "treeForms";
            this.treeForms.AfterSelect += new TreeViewEventHandler(this.treeForms_AfterSelect);
            this.pgProps.Dock = DockStyle.Fill;
            this.pgProps.Name = "pgProps";
            this.pgProps.ToolbarVisible = false;
            this.pgProps.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pgProps_PropertyValueChanged);
            this.splitRight.Dock = DockStyle.Fill;
            this.splitRight.Orientation = Orientation.Horizontal;
            this.splitRight.Panel1.Controls.Add(this.treeForms);
            this.splitRight.Panel2.Controls.Add(this.pgProps);
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Panel1.Controls.Add(this.panDesign);
            this.splitMain.Panel2.Controls.Add(this.splitRight);
            this.splitMain.FixedPanel = FixedPanel.Panel2;
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.tbar);
            this.Name = "ctlGUIBuilder";
            this.Size = new Size(854, 538);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitRight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public CGUIBuilder GUIBuilder
        {
            get { return this.m_guiBuilder; }
            set { this.m_guiBuilder = value; }
        }

        /// <summary>
        /// The form shown on the design surface.
        /// </summary>
        public CGUIForm CurrentForm
        {
            get { return this.m_currForm; }
        }

        private bool CanEdit
        {
            // UpdateButtons checks m_guiBuilder for null before it reads this property.
            get { return !this.m_running && !this.m_guiBuilder.EditDenied && !this.m_guiBuilder.ProjectReadOnly; }
        }

        public void Initialize()
        {
            // Gives the design side all but about 260 pixels, never less than 50, so a width of
            // 854 sets 594; GUIBuilder must be set first because Reset reads its forms.
            this.splitMain.SplitterDistance = Math.Max(this.splitMain.Width - 260, 50);
            this.Reset();
        }

        /// <summary>
        /// Shows the builder's forms again after they were loaded; the first form becomes current.
        /// </summary>
        public void Reset()
        {
            this.m_undo.Clear();
            this.m_selected.Clear();
            // m_currForm is cleared before FillTree so that no form node is expanded.
            this.m_currForm = null;
            this.FillTree();
            if (this.m_guiBuilder.Forms.Count > 0)
            {
                // Forms are indexed from 1, as in FillTree; selecting the first form's node goes
                // through treeForms_AfterSelect, which shows the form.
                this.SetCurrFormControl(this.m_guiBuilder.Forms[1].Name, "");
            }
            else
            {
                this.ShowForm(null);
            }
            this.UpdateButtons();
            this.RaiseUndoChanged();
        }

        private void FillTree()
        {
            this.m_loading = true;
            this.treeForms.BeginUpdate();
            this.treeForms.Nodes.Clear();
            for (int i = 1; i <= this.m_guiBuilder.Forms.Count; i++)
            {
                CGUIForm form = this.m_guiBuilder.Forms[i];
                // Nodes are keyed by name so that SetCurrFormControl can look them up; the startup
                // form's label gets a trailing " *".
                TreeNode formNode = this.treeForms.Nodes.Add(form.Name, form.IsStartupForm ? form.Name + " *" : form.Name);
                formNode.Tag = form;
                foreach (CGUIControl control in form.Controls)
                {
                    formNode.Nodes.Add(control.Name, control.Name).Tag = control;
                }
                if (form == this.m_currForm)
                {
                    formNode.Expand();
                }
            }
            this.treeForms.EndUpdate();
            this.m_loading = false;
        }

        private void ShowForm(CGUIForm form)
        {
            this.m_currForm = form;
            this.panSurface.Visible = (form != null);
            if (form != null)
            {
                this.panSurface.Size = new Size(form.Width, form.Height);
            }
            this.panSurface.Invalidate();
        }

        private void SelectControls(List<CGUIControl> controls)
        {
            // The list is kept by reference, not copied; one control is shown in the grid alone,
            // several are edited together, and none shows the form.
            this.m_selected = controls;
            if (controls.Count == 1)
            {
                this.pgProps.SelectedObject = controls[0];
            }
            else if (controls.Count > 1)
            {
                this.pgProps.SelectedObjects = controls.ToArray();
            }
            else
            {
                this.pgProps.SelectedObject = this.m_currForm;
            }
            this.panSurface.Invalidate();
            this.UpdateButtons();
            // Copy and cut depend on the selection, so listeners are told again.
            this.RaiseClipboardChanged();
        }

        private void UpdateButtons()
        {
            bool canEdit = this.m_guiBuilder != null && this.CanEdit;
            this.btnNewForm.Enabled = canEdit;
            this.btnButton.Enabled = canEdit && this.m_currForm != null;
            this.btnLabel.Enabled = canEdit && this.m_currForm != null;
            this.btnTextBox.Enabled = canEdit && this.m_currForm != null;
            this.btnDelete.Enabled = canEdit && this.m_currForm != null;
            this.pgProps.Enabled = canEdit;
        }

        public void SetCurrFormControl(string formName, string controlName)
        {
            CGUIForm form = this.m_guiBuilder.Forms[formName];
            // An unknown form leaves the tree and the selection as they are.
            if (form == null)
            {
                return;
            }
            TreeNode node = this.treeForms.Nodes[form.Name];
            CGUIControl control = string.IsNullOrEmpty(controlName) ? null : form[controlName];
            if (node != null && control != null)
            {
                node = node.Nodes[control.Name];
            }
            // Selecting the node raises AfterSelect, which shows the form and sets the selection.
            this.treeForms.SelectedNode = node;
        }

        private void treeForms_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.m_loading)
            {
                return;
            }
            CGUIControl control = e.Node.Tag as CGUIControl;
            // A control node's form is the tag of its parent node; a form node carries the form
            // itself.
            CGUIForm form = (control != null) ? (CGUIForm)e.Node.Parent.Tag : (CGUIForm)e.Node.Tag;
            if (form != this.m_currForm)
            {
                this.ShowForm(form);
            }
            List<CGUIControl> selection = new List<CGUIControl>();
            if (control != null)
            {
                selection.Add(control);
            }
            this.SelectControls(selection);
        }

        /// <summary>
        /// Keeps the current form as it is before an edit, so Undo can bring it back.
        /// </summary>
        private void SaveUndo()
        {
            // The snapshot is a new form on the same builder, named like the current form and
            // filled from it by Copy; the current form must not be null, and callers check this.
            CGUIForm copy = new CGUIForm(this.m_guiBuilder);
            copy.Name = this.m_currForm.Name;
            copy.Copy(this.m_currForm, true);
            // The live form is kept as the key so that Undo restores into the same object that the
            // builder's Forms holds.
            this.m_undo.Push(new KeyValuePair<CGUIForm, CGUIForm>(this.m_currForm, copy));
            this.RaiseUndoChanged();
        }

        private void MarkChanged(bool formsChanged)
        {
            this.m_guiBuilder.SetChanged(true);
            // True is for changes to names or to the set of forms or controls: the tree is rebuilt
            // and the node reselected, which keeps a single selected control selected but drops a
            // multiple selection back to the form.
            if (formsChanged)
            {
                this.FillTree();
                this.m_guiBuilder.RaiseFormsChanged();
                if (this.m_currForm != null)
                {
                    this.SetCurrFormControl(this.m_currForm.Name, (this.m_selected.Count == 1) ? this.m_selected[0].Name : "");
                }
            }
            if (this.m_currForm != null)
            {
                // The surface follows the form's size, which a property grid edit may have
                // changed.
                this.panSurface.Size = new Size(this.m_currForm.Width, this.m_currForm.Height);
            }
            this.panSurface.Invalidate();
        }

        /// <summary>
        /// Tries prefix1, prefix2 and so on and returns the first one the predicate reports as
        /// free; with Button1 and Button2 taken it returns Button3, even if Button5 exists.
        /// </summary>
        private string UniqueName(string prefix, Predicate<string> exists)
        {
            int n = 1;
            while (exists(prefix + n.ToString()))
            {
                n++;
            }
            return prefix + n.ToString();
        }

        /// <summary>
        /// Adds a form named FormN and makes it current.
        /// </summary>
        public void NewForm()
        {
            if (!this.CanEdit)
            {
                return;
            }
            string name = this.UniqueName("Form", n => this.m_guiBuilder.Forms[n] != null);
            CGUIForm form = this.m_guiBuilder.CreateForm(name, null);
            form.Title = name;
            // The tree is refilled before selecting, so the new form's node exists to be found.
            this.FillTree();
            this.SetCurrFormControl(name, "");
        }

        /// <summary>
        /// Adds a control of the given kind to the current form and selects it.
        /// </summary>
        public CGUIControl AddControl(EGUIControlType type)
        {
            if (!this.CanEdit || this.m_currForm == null)
            {
                return null;
            }
            this.SaveUndo();
            CGUIForm form = this.m_currForm;
            CGUIControl control = new CGUIControl();
            control.Type = type;
            control.Name = this.UniqueName(type.ToString(), n => form[n] != null);
            control.Text = control.Name;
            control.Left = this.m_guiBuilder.GridWidth * 2;
            // New controls are stacked 32 pixels apart by count; with a grid of 10 and three
            // controls already on the form, Left is 20 and Top is 20 + 96 = 116.
            control.Top = this.m_guiBuilder.GridHeight * 2 + form.Controls.Count * 32;
            control.Width = (type == EGUIControlType.TextBox) ? 120 : 80;
            control.Height = (type == EGUIControlType.Label) ? 16 : 24;
            control.Event = "";
            control.Variable = "";
            form.Controls.Add(control);
            this.MarkChanged(true);
            this.SetCurrFormControl(form.Name, control.Name);
            return control;
        }

        private void btnNewForm_Click(object sender, EventArgs e)
        {
            this.NewForm();
        }

        private void btnAddControl_Click(object sender, EventArgs e)
        {
            // Any sender other than the Label or TextBox button adds a Button.
            EGUIControlType type = (sender == this.btnLabel) ? EGUIControlType.Label : (sender == this.btnTextBox) ? EGUIControlType.TextBox : EGUIControlType.Button;
            this.AddControl(type);
        }

        /// <summary>
        /// Deletes the selected controls, or the current form when no control is selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.m_selected.Count > 0)
            {
                // Delete reuses Cut and then empties the clipboard, so deleted controls can't be
                // pasted, though Undo restores them.
                this.Cut();
                s_clipboard.Clear();
                this.RaiseClipboardChanged();
            }
            else if (this.m_currForm != null && Utils.AskYesNo(string.Format("Delete {0}?", this.m_currForm.Name)) == DialogResult.Yes)
            {
                this.m_guiBuilder.DeleteForm(this.m_currForm);
                // Reset also clears the undo history and makes the first remaining form current.
                this.Reset();
            }
        }

        private CGUIControl HitTest(Point p)
        {
            // The search runs from the last control back, so where controls overlap, the one
            // painted last, on top, is hit.
            for (int i = this.m_currForm.Controls.Count - 1; i >= 0; i--)
            {
                CGUIControl control = this.m_currForm.Controls[i];
                if (new Rectangle(control.Left, control.Top, control.Width, control.Height).Contains(p))
                {
                    return control;
                }
            }
            return null;
        }

        private void panSurface_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_currForm == null)
            {
                return;
            }
            CGUIControl control = this.HitTest(e.Location);
            if (control == null)
            {
                this.SetCurrFormControl(this.m_currForm.Name, "");
                return;
            }
            // Clicking an unselected control makes it the only selection; clicking a control
            // already in a multiple selection keeps the group, so the whole group is dragged.
            if (!this.m_selected.Contains(control))
            {
                this.SetCurrFormControl(this.m_currForm.Name, control.Name);
            }
            // A drag starts only when editing is allowed, though selecting still works otherwise.
            this.m_dragging = this.CanEdit;
            this.m_moved = false;
            this.m_dragStart = e.Location;
        }

        private void panSurface_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.m_dragging)
            {
                return;
            }
            int dx = e.X - this.m_dragStart.X;
            int dy = e.Y - this.m_dragStart.Y;
            // Without SnapToLines the offset is cut to whole grid steps, and integer division
            // truncates toward zero, so with a grid of 10 a move of 27 gives 20 and -7 gives 0;
            // Max(..., 1) guards against a zero grid.
            if (!this.m_guiBuilder.SnapToLines)
            {
                int gw = Math.Max(this.m_guiBuilder.GridWidth, 1);
                int gh = Math.Max(this.m_guiBuilder.GridHeight, 1);
                dx = dx / gw * gw;
                dy = dy / gh * gh;
            }
            if (dx == 0 && dy == 0)
            {
                return;
            }
            // The first step that moves anything saves a single undo entry for the whole drag.
            if (!this.m_moved)
            {
                this.SaveUndo();
                this.m_moved = true;
            }
            foreach (CGUIControl control in this.m_selected)
            {
                control.Left += dx;
                control.Top += dy;
            }
            // Only the applied part is added to the start, so the 7 left over in the example above
            // counts toward the next step.
            this.m_dragStart = new Point(this.m_dragStart.X + dx, this.m_dragStart.Y + dy);
            this.panSurface.Invalidate();
        }

        private void panSurface_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_dragging = false;
            if (this.m_moved)
            {
                this.m_moved = false;
                // The grid is refreshed to show the new Left and Top; no name changed, so
                // MarkChanged gets false.
                this.pgProps.Refresh();
                this.MarkChanged(false);
            }
        }

        private void panSurface_Paint(object sender, PaintEventArgs e)
        {
            if (this.m_currForm == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            // Controls are drawn in list order, so later ones cover earlier ones, which matches
            // HitTest; labels and any other type draw their text only, and selected controls get a
            // focus rectangle 2 pixels outside.
            foreach (CGUIControl control in this.m_currForm.Controls)
            {
                Rectangle r = new Rectangle(control.Left, control.Top, control.Width, control.Height);
                switch (control.Type)
                {
                    case EGUIControlType.Button:
                        ControlPaint.DrawButton(g, r, ButtonState.Normal);
                        TextRenderer.DrawText(g, control.Text, this.Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        break;
                    case EGUIControlType.TextBox:
                        g.FillRectangle(SystemBrushes.Window, r);
                        ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
                        TextRenderer.DrawText(g, control.Text, this.Font, r, SystemColors.WindowText, TextFormatFlags.VerticalCenter);
                        break;
                    default:
                        TextRenderer.DrawText(g, control.Text, this.Font, r, SystemColors.ControlText, TextFormatFlags.Left);
                        break;
                }
                if (this.m_selected.Contains(control))
                {
                    ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, 2, 2));
                }
            }
        }

        private void pgProps_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (this.m_currForm == null)
            {
                return;
            }
            // The undo copy gets the old value back, as the edit has already been made.
            this.SaveUndo();
            // The new snapshot already holds the new value, so the old value is written back into
            // it: a control's counterpart is the copy at the same index as the live control, and
            // for the form it is the copy itself.
            CGUIForm copy = this.m_undo.Peek().Value;
            foreach (object target in this.pgProps.SelectedObjects)
            {
                object copyTarget = (target is CGUIControl) ? copy.Controls[this.m_currForm.Controls.IndexOf((CGUIControl)target)] : (object)copy;
                if (e.ChangedItem.PropertyDescriptor != null)
                {
                    e.ChangedItem.PropertyDescriptor.SetValue(copyTarget, e.OldValue);
                }
            }
            // Only a change to the property labelled Name rebuilds the tree.
            this.MarkChanged(e.ChangedItem.Label == "Name");
        }

        public bool CanUndo()
        {
            return this.m_undo.Count > 0;
        }

        public void Undo()
        {
            if (this.m_undo.Count == 0)
            {
                return;
            }
            KeyValuePair<CGUIForm, CGUIForm> entry = this.m_undo.Pop();
            // The snapshot's name and contents go into the live form, so that object stays the one
            // the builder holds; MarkChanged(true) then rebuilds the tree and selects the form.
            entry.Key.Name = entry.Value.Name;
            entry.Key.Copy(entry.Value, true);
            this.ShowForm(entry.Key);
            this.m_selected = new List<CGUIControl>();
            this.MarkChanged(true);
            this.RaiseUndoChanged();
        }

        public void GetClipboardStatus(ref bool canCopyCut, ref bool canPaste)
        {
            canCopyCut = this.m_selected.Count > 0;
            // Paste needs a clipboard entry, a current form and edit rights; copy and cut report
            // true for any selection, although Cut also checks CanEdit.
            canPaste = s_clipboard.Count > 0 && this.m_currForm != null && this.CanEdit;
        }

        public void Copy()
        {
            if (this.m_selected.Count == 0)
            {
                return;
            }
            s_clipboard.Clear();
            foreach (CGUIControl control in this.m_selected)
            {
                CGUIControl copy = new CGUIControl();
                copy.Copy(control);
                s_clipboard.Add(copy);
            }
            this.RaiseClipboardChanged();
        }

        public void Cut()
        {
            if (this.m_selected.Count == 0 || !this.CanEdit)
            {
                return;
            }
            // The clipboard is filled first, and the snapshot is taken before any control is
            // removed.
            this.Copy();
            this.SaveUndo();
            foreach (CGUIControl control in this.m_selected)
            {
                this.m_currForm.Controls.Remove(control);
            }
            this.m_selected = new List<CGUIControl>();
            this.MarkChanged(true);
        }

        /// <summary>
        /// Adds copies of the clipboard's controls to the current form, renamed where the name is
        /// taken and moved down and right by one grid step.
        /// </summary>
        public void Paste()
        {
            if (s_clipboard.Count == 0 || this.m_currForm == null || !this.CanEdit)
            {
                return;
            }
            this.SaveUndo();
            CGUIForm form = this.m_currForm;
            List<CGUIControl> pasted = new List<CGUIControl>();
            foreach (CGUIControl control in s_clipboard)
            {
                CGUIControl copy = new CGUIControl();
                copy.Copy(control);
                // Each paste makes fresh copies, so one clipboard can be pasted many times; a name
                // already taken on the form becomes the next free name for the control's type.
                if (form[copy.Name] != null)
                {
                    copy.Name = this.UniqueName(copy.Type.ToString(), n => form[n] != null);
                }
                copy.Left += this.m_guiBuilder.GridWidth;
                copy.Top += this.m_guiBuilder.GridHeight;
                form.Controls.Add(copy);
                pasted.Add(copy);
            }
            this.MarkChanged(true);
            // The pasted controls become the selection directly, without going through the tree.
            this.SelectControls(pasted);
        }

        public void SelectAll()
        {
            if (this.m_currForm != null)
            {
                this.SelectControls(new List<CGUIControl>(this.m_currForm.Controls));
            }
        }

        /// <summary>
        /// Every form and control needs a name, unique among the forms or on its form.
        /// </summary>
        public bool OKToSave()
        {
            for (int i = 1; i <= this.m_guiBuilder.Forms.Count; i++)
            {
                CGUIForm form = this.m_guiBuilder.Forms[i];
                List<string> names = new List<string>();
                // A form fails if it has no name or if looking up its name does not return this
                // same form.
                if (string.IsNullOrEmpty(form.Name) || this.m_guiBuilder.Forms[form.Name] != form)
                {
                    Utils.MsgBox(string.Format("Form {0} needs a unique name.", i), MessageBoxIcon.Exclamation);
                    this.SetCurrFormControl(form.Name, "");
                    return false;
                }
                foreach (CGUIControl control in form.Controls)
                {
                    // Control names are compared after ToUpperInvariant, so "ok" and "OK" count as
                    // the same name.
                    if (string.IsNullOrEmpty(control.Name) || names.Contains(control.Name.ToUpperInvariant()))
                    {
                        Utils.MsgBox(string.Format("A control of {0} needs a unique name.", form.Name), MessageBoxIcon.Exclamation);
                        this.SetCurrFormControl(form.Name, "");
                        return false;
                    }
                    names.Add(control.Name.ToUpperInvariant());
                }
            }
            return true;
        }

        public void SaveChanges()
        {
            this.FillTree();
            // The tree is rebuilt and the current form is selected again by name.
            this.SetCurrFormControl((this.m_currForm != null) ? this.m_currForm.Name : "", "");
        }

        public void SetRunMode(bool running)
        {
            this.m_running = running;
            this.UpdateButtons();
        }

        public void UpdateStartupForm()
        {
            this.FillTree();
        }

        public void GetSplitterDistances(int[] distances)
        {
            // The array needs at least two slots: [0] for the main split and [1] for the right
            // split.
            distances[0] = this.splitMain.SplitterDistance;
            distances[1] = this.splitRight.SplitterDistance;
        }

        public void SetSplitterDistances(int[] distances)
        {
            this.splitMain.SplitterDistance = distances[0];
            // A stored right distance of 0 or less is skipped, which keeps the current right
            // split.
            if (distances[1] > 0)
            {
                this.splitRight.SplitterDistance = distances[1];
            }
        }

        public void ShowHelp()
        {
            if (this.m_guiBuilder.RCIF != null)
            {
                Utils.HtmlHelpDisplayContents(this.m_guiBuilder.RCIF.HelpFile);
            }
        }

        private void RaiseClipboardChanged()
        {
            if (this.ClipboardChanged != null)
            {
                bool canCopyCut = false;
                bool canPaste = false;
                this.GetClipboardStatus(ref canCopyCut, ref canPaste);
                // The event carries the same flags that GetClipboardStatus reports.
                this.ClipboardChanged(this, new ClipboardChangedEventArgs(canCopyCut, canPaste));
            }
        }

        private void RaiseUndoChanged()
        {
            if (this.UndoChanged != null)
            {
                // The second UndoEventArgs argument is always false here.
                this.UndoChanged(this, new UndoEventArgs(this.CanUndo(), false));
            }
        }
    }
}

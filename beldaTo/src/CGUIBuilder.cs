/*
 * The GUI Builder's data and runtime: forms that hold controls, stored in a per-project settings
 * file, and shown as Windows Forms windows whose buttons run controller functions. Load fills
 * CGUIForms from the file, editors change forms and report it through SetChanged and
 * RaiseFormsChanged, and Save writes everything back. GShowDialog builds a window for a form and
 * links each CGUIControl to its live control through Window. Update then copies global variable
 * values into those controls through RCIF, and closing the window clears the links and tells the
 * controller. Form numbers are 1-based everywhere and come from list position, so deleting a form
 * renumbers every later form.
 */
namespace ecGUIBuilder
{
    using beldaNor;
    using jalmeTix;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Kinds of control a GUI Builder form holds.
    /// </summary>
    public enum EGUIControlType
    {
        /// <summary>
        /// These numbers are written to and read from the .gui file as the control's Type, so
        /// changing them changes how saved files load.
        /// </summary>
        Button = 1,
        Label = 2,
        TextBox = 3
    }

    /// <summary>
    /// One control of a GUI Builder form. A button's Event names the SPEL function its click runs
    /// on the controller; a label or text box with a Variable shows that global variable while the
    /// form runs.
    /// </summary>
    public class CGUIControl
    {
        /// <summary>
        /// ReadOnly makes a property grid show the type without letting it be edited; code can
        /// still set it, as Load and Copy do.
        /// </summary>
        [ReadOnly(true)]
        public EGUIControlType Type { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Only buttons use Event: GShowDialog wires a click handler only for Button controls with
        /// a non-empty Event.
        /// </summary>
        public string Event { get; set; }
        /// <summary>
        /// Used by labels and text boxes alike; Update fills the control with the variable's value,
        /// and HasVars counts any control with a non-empty Variable.
        /// </summary>
        public string Variable { get; set; }

        /// <summary>
        /// The control of the running form, null while the form is not shown.
        /// </summary>
        internal Control Window;

        /// <summary>
        /// Copies every stored property but not Window, so a copy is never bound to a running
        /// control.
        /// </summary>
        public void Copy(CGUIControl src)
        {
            this.Type = src.Type;
            this.Name = src.Name;
            this.Text = src.Text;
            this.Left = src.Left;
            this.Top = src.Top;
            this.Width = src.Width;
            this.Height = src.Height;
            this.Event = src.Event;
            this.Variable = src.Variable;
        }
    }

    /// <summary>
    /// One form of the GUI Builder: its name, caption, size and controls. FormNumber is its
    /// 1-based place in CGUIBuilder.Forms.
    /// </summary>
    public class CGUIForm
    {
        private CGUIBuilder m_gui;
        private List<CGUIControl> m_controls;

        /// <summary>
        /// The running window, null while the form is not shown.
        /// </summary>
        internal Form Window;

        /// <summary>
        /// The 400 by 300 default size matches the defaults Load uses when a form's Width or Height
        /// key is missing.
        /// </summary>
        public CGUIForm(CGUIBuilder gui)
        {
            this.m_gui = gui;
            this.m_controls = new List<CGUIControl>();
            this.Title = "";
            this.Width = 400;
            this.Height = 300;
        }

        public string Name { get; set; }
        public string Title { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Browsable(false) hides the computed members from a property grid, leaving only the
        /// editable settings.
        /// </summary>
        [Browsable(false)]
        public int FormNumber
        {
            // CGUIForms.IndexOf adds 1 to the list index, so the first form is 1 and a form not in
            // the list gives 0.
            get { return this.m_gui.Forms.IndexOf(this); }
        }

        [Browsable(false)]
        public bool IsStartupForm
        {
            // StartupForm holds a form number, so the result depends on the form's current place
            // and changes when earlier forms are deleted.
            get { return this.m_gui.StartupForm == this.FormNumber; }
        }

        [Browsable(false)]
        public List<CGUIControl> Controls
        {
            // The live list is returned, so callers that add or remove controls change the form
            // directly.
            get { return this.m_controls; }
        }

        public CGUIControl this[string controlName]
        {
            // Names are compared without regard to case, and the first match wins when two
            // controls share a name; null when none matches.
            get { return this.m_controls.Find(c => string.Compare(c.Name, controlName, true) == 0); }
        }

        /// <summary>
        /// Takes the caption and size of src; withControls also replaces the controls with copies
        /// of src's.
        /// </summary>
        public void Copy(CGUIForm src, bool withControls)
        {
            // Name is not copied, so CreateForm keeps the name it was given when it copies another
            // form.
            this.Title = src.Title;
            this.Width = src.Width;
            this.Height = src.Height;
            if (withControls)
            {
                // The old controls are dropped before the new copies are added, so the result
                // holds exactly src's controls.
                this.m_controls.Clear();
                foreach (CGUIControl srcControl in src.Controls)
                {
                    CGUIControl control = new CGUIControl();
                    control.Copy(srcControl);
                    this.m_controls.Add(control);
                }
            }
        }
    }

    /// <summary>
    /// The forms of a project, numbered from 1 and also found by name (any case).
    /// </summary>
    public class CGUIForms
    {
        private List<CGUIForm> m_forms = new List<CGUIForm>();

        public int Count
        {
            get { return this.m_forms.Count; }
        }

        public CGUIForm this[int formNumber]
        {
            // Numbers outside 1..Count give null rather than throwing; for example, with 3 forms,
            // 4 gives null and 3 gives the last form.
            get { return (formNumber >= 1 && formNumber <= this.m_forms.Count) ? this.m_forms[formNumber - 1] : null; }
        }

        public CGUIForm this[string formName]
        {
            // Case-insensitive, first match wins, null when no form has the name.
            get { return this.m_forms.Find(f => string.Compare(f.Name, formName, true) == 0); }
        }

        public int IndexOf(CGUIForm form)
        {
            // List.IndexOf returns -1 for a missing form, so this gives 0, which is never a valid
            // form number.
            return this.m_forms.IndexOf(form) + 1;
        }

        /// <summary>
        /// Forms are only appended, so a new form always takes the highest number, equal to Count.
        /// </summary>
        internal void Add(CGUIForm form)
        {
            this.m_forms.Add(form);
        }

        internal void Remove(CGUIForm form)
        {
            this.m_forms.Remove(form);
        }

        internal void Clear()
        {
            this.m_forms.Clear();
        }
    }

    /// <summary>
    /// The project's GUI Builder data, kept in PROJECT.gui beside the project, and its runtime:
    /// GShowDialog builds a window from a form, and a button's click runs its event function on
    /// the controller through RCIF.
    /// </summary>
    public class CGUIBuilder
    {
        /// <summary>
        /// Event handlers run as this controller task.
        /// </summary>
        private const int GUITaskNumber = 32;

        public class DataChangedEventArgs : EventArgs
        {
            public bool Changed;
        }

        public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
        public delegate void FormsChangedEventHandler(object sender, EventArgs e);

        public event DataChangedEventHandler DataChanged;
        public event FormsChangedEventHandler FormsChanged;

        public int LangID;
        public string AppDriveAndPath;
        public string HelpFile;
        public string ProjectDir;
        public string ProjectName;
        public bool ProjectReadOnly;
        public bool EditDenied;
        public bool AllTasksStopped;
        public bool SnapToLines;
        public int GridWidth;
        public int GridHeight;
        public IRCIF RCIF;
        public CVision Vision;
        public int StartupForm;
        public bool IsEncrypted;

        private CGUIForms m_forms;
        private bool m_changed;
        private Form m_lastEventForm;

        public CGUIBuilder()
        {
            this.m_forms = new CGUIForms();
            this.HelpFile = "";
            this.GridWidth = 8;
            this.GridHeight = 8;
            this.AllTasksStopped = true;
        }

        public bool Changed
        {
            get { return this.m_changed; }
        }

        public CGUIForms Forms
        {
            get { return this.m_forms; }
        }

        /// <summary>
        /// Same lookup as Forms[formNumber], including null for an out-of-range number.
        /// </summary>
        public CGUIForm get_Forms(int formNumber)
        {
            return this.m_forms[formNumber];
        }

        /// <summary>
        /// True while any form shown by GShowDialog is open.
        /// </summary>
        public bool DialogsOpened
        {
            get { return this.HasOpenForms(); }
        }

        /// <summary>
        /// The running form whose event handler is executing, so windows it opens come to the
        /// front; null outside an event.
        /// </summary>
        public Form LastEventForm
        {
            get { return this.m_lastEventForm; }
        }

        /// <summary>
        /// Always false: the forms have no I/O controls to refresh.
        /// </summary>
        public bool NeedsIOUpdate
        {
            get { return false; }
        }

        private string FilePath
        {
            // ProjectDir is joined without a separator, so it must already end with one.
            get { return this.ProjectDir + this.ProjectName + ".gui"; }
        }

        /// <summary>
        /// Marks the data changed (or saved) and tells the owner.
        /// </summary>
        public void SetChanged(bool changed)
        {
            // Clearing the flag raises nothing; only a change to true notifies DataChanged, and
            // then always with Changed set to true.
            this.m_changed = changed;
            if (changed && this.DataChanged != null)
            {
                DataChangedEventArgs e = new DataChangedEventArgs();
                e.Changed = true;
                this.DataChanged(this, e);
            }
        }

        public void RaiseFormsChanged()
        {
            if (this.FormsChanged != null)
            {
                this.FormsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds a form, a copy of copyFrom when given, and returns it.
        /// </summary>
        public CGUIForm CreateForm(string formName, CGUIForm copyFrom)
        {
            // The name is set first, and Copy leaves it alone, so the new form has formName even
            // when it copies another form.
            CGUIForm form = new CGUIForm(this);
            form.Name = formName;
            if (copyFrom != null)
            {
                form.Copy(copyFrom, true);
            }
            // Appended last, so the new form's FormNumber is the new Count.
            this.m_forms.Add(form);
            this.SetChanged(true);
            this.RaiseFormsChanged();
            return form;
        }

        public void DeleteForm(CGUIForm form)
        {
            // The number is taken before removal, because removing the form renumbers it to 0.
            int formNumber = form.FormNumber;
            this.m_forms.Remove(form);
            // Keeps StartupForm on the same form. With forms 1, 2 and 3 and StartupForm 3,
            // deleting form 2 makes it 2; deleting form 3 clears it to 0, meaning no startup form.
            if (this.StartupForm == formNumber)
            {
                this.StartupForm = 0;
            }
            else if (this.StartupForm > formNumber)
            {
                this.StartupForm--;
            }
            this.SetChanged(true);
            this.RaiseFormsChanged();
        }

        /// <summary>
        /// Reads the .gui file; a missing file leaves no forms. An encrypted file is read without
        /// asking for its password (the window asks before it opens).
        /// </summary>
        public bool Load()
        {
            // Old forms and the startup form are reset first, so a missing file or a failed open
            // leaves an empty form list.
            this.m_forms.Clear();
            this.StartupForm = 0;
            this.IsEncrypted = false;
            bool ok = true;
            string path = this.FilePath;
            if (File.Exists(path))
            {
                CWBCommon wb = new CWBCommon();
                // The password argument is empty here; per the summary, the window asks for the
                // password before it opens.
                this.IsEncrypted = wb.IsFileEncrypted(path);
                ok = this.IsEncrypted ? wb.EnvOpenEncryptedFile(path, "", true) : wb.EnvOpenFile(path);
                if (ok)
                {
                    wb.EnvGetValue("HelpFile", "", ref this.HelpFile);
                    this.StartupForm = wb.EnvGetValue("StartupForm", 0);
                    int formCount = wb.EnvGetValue("FormCount", 0);
                    // Keys are paths numbered from 1, for example Form2/Title, and each missing
                    // key falls back to the default given in the call.
                    for (int i = 1; i <= formCount; i++)
                    {
                        string key = string.Format("Form{0}/", i);
                        CGUIForm form = new CGUIForm(this);
                        string text = null;
                        wb.EnvGetValue(key + "Name", "", ref text);
                        form.Name = text;
                        text = null;
                        wb.EnvGetValue(key + "Title", "", ref text);
                        form.Title = text;
                        form.Width = wb.EnvGetValue(key + "Width", 400);
                        form.Height = wb.EnvGetValue(key + "Height", 300);
                        int controlCount = wb.EnvGetValue(key + "ControlCount", 0);
                        for (int j = 1; j <= controlCount; j++)
                        {
                            // Control keys nest under the form key, for example
                            // Form2/Control3/Width for the third control of the second form.
                            string ckey = string.Format("{0}Control{1}/", key, j);
                            CGUIControl control = new CGUIControl();
                            // The stored int is cast without a range check; GShowDialog builds any
                            // value other than Label or TextBox as a button.
                            control.Type = (EGUIControlType)wb.EnvGetValue(ckey + "Type", (int)EGUIControlType.Button);
                            text = null;
                            wb.EnvGetValue(ckey + "Name", "", ref text);
                            control.Name = text;
                            text = null;
                            wb.EnvGetValue(ckey + "Text", "", ref text);
                            control.Text = text;
                            control.Left = wb.EnvGetValue(ckey + "Left", 0);
                            control.Top = wb.EnvGetValue(ckey + "Top", 0);
                            control.Width = wb.EnvGetValue(ckey + "Width", 80);
                            control.Height = wb.EnvGetValue(ckey + "Height", 24);
                            text = null;
                            wb.EnvGetValue(ckey + "Event", "", ref text);
                            control.Event = text;
                            text = null;
                            wb.EnvGetValue(ckey + "Variable", "", ref text);
                            control.Variable = text;
                            form.Controls.Add(control);
                        }
                        this.m_forms.Add(form);
                    }
                    wb.EnvCloseFile();
                }
            }
            // Set directly rather than through SetChanged, so loading raises FormsChanged but
            // never DataChanged.
            this.m_changed = false;
            this.RaiseFormsChanged();
            return ok;
        }

        /// <summary>
        /// Writes the .gui file through a temporary file; an encrypted file stays encrypted with
        /// its password.
        /// </summary>
        public bool Save()
        {
            string path = this.FilePath;
            string tempPath = path + ".tmp";
            CWBCommon wb = new CWBCommon();
            // The password is read from the existing file before anything is written, so the
            // rewritten file is encrypted with the same password.
            string password = (this.IsEncrypted && File.Exists(path)) ? wb.GetEncryptPassword(path) : "";
            // A temporary file left from an earlier run is removed so the settings file starts
            // fresh.
            if (File.Exists(tempPath))
            {
                File.Delete(tempPath);
            }
            // If the temporary file cannot be opened, nothing is written and Changed keeps its
            // value.
            if (!wb.EnvOpenFile(tempPath))
            {
                return false;
            }
            wb.EnvSetValue("HelpFile", this.HelpFile ?? "");
            wb.EnvSetValue("StartupForm", this.StartupForm);
            wb.EnvSetValue("FormCount", this.m_forms.Count);
            for (int i = 1; i <= this.m_forms.Count; i++)
            {
                // Forms are indexed from 1 through CGUIForms, while controls come from a plain
                // list and are indexed from 0, hence j - 1.
                CGUIForm form = this.m_forms[i];
                string key = string.Format("Form{0}/", i);
                // Null strings are written as empty ones; Load reads them back with an empty
                // default.
                wb.EnvSetValue(key + "Name", form.Name ?? "");
                wb.EnvSetValue(key + "Title", form.Title ?? "");
                wb.EnvSetValue(key + "Width", form.Width);
                wb.EnvSetValue(key + "Height", form.Height);
                wb.EnvSetValue(key + "ControlCount", form.Controls.Count);
                for (int j = 1; j <= form.Controls.Count; j++)
                {
                    CGUIControl control = form.Controls[j - 1];
                    string ckey = string.Format("{0}Control{1}/", key, j);
                    wb.EnvSetValue(ckey + "Type", (int)control.Type);
                    wb.EnvSetValue(ckey + "Name", control.Name ?? "");
                    wb.EnvSetValue(ckey + "Text", control.Text ?? "");
                    wb.EnvSetValue(ckey + "Left", control.Left);
                    wb.EnvSetValue(ckey + "Top", control.Top);
                    wb.EnvSetValue(ckey + "Width", control.Width);
                    wb.EnvSetValue(ckey + "Height", control.Height);
                    wb.EnvSetValue(ckey + "Event", control.Event ?? "");
                    wb.EnvSetValue(ckey + "Variable", control.Variable ?? "");
                }
            }
            // The data is flushed and the file closed before the copy or encryption, so the whole
            // temporary file is complete when it is read.
            wb.EnvFlushFile();
            wb.EnvCloseFile();
            // The target is written only after the temporary file is finished, so a failure while
            // writing leaves the existing .gui file in place.
            if (this.IsEncrypted)
            {
                wb.EncryptFile(tempPath, path, password);
            }
            else
            {
                File.Copy(tempPath, path, true);
            }
            File.Delete(tempPath);
            // Clears the flag without raising DataChanged, in the same way as Load.
            this.m_changed = false;
            return true;
        }

        /// <summary>
        /// Saves the project settings (startup form, help file), which are kept in the .gui file.
        /// </summary>
        public bool SaveProjectSettings()
        {
            return this.Save();
        }

        public bool HasOpenForms()
        {
            for (int i = 1; i <= this.m_forms.Count; i++)
            {
                // A form's Window is set by GShowDialog and cleared in its FormClosed handler, so
                // it marks a form that is currently shown.
                if (this.m_forms[i].Window != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// No control takes Print output.
        /// </summary>
        public bool HasPrints()
        {
            return false;
        }

        public bool HasVars()
        {
            for (int i = 1; i <= this.m_forms.Count; i++)
            {
                if (this.m_forms[i].Controls.Exists(c => !string.IsNullOrEmpty(c.Variable)))
                {
                    return true;
                }
            }
            return false;
        }

        public bool NeedsVarUpdate()
        {
            // Variable refreshes are needed only when some control shows a variable and at least
            // one form is on screen.
            return this.HasVars() && this.HasOpenForms();
        }

        /// <summary>
        /// Refreshes the controls of the running forms that show a variable.
        /// </summary>
        public void Update()
        {
            // Returns at once with no controller connection, since values come only through RCIF.
            if (this.RCIF == null || !this.NeedsVarUpdate())
            {
                return;
            }
            for (int i = 1; i <= this.m_forms.Count; i++)
            {
                foreach (CGUIControl control in this.m_forms[i].Controls)
                {
                    if (control.Window != null && !string.IsNullOrEmpty(control.Variable))
                    {
                        string value = null;
                        // Only a result of 0, the NoError code, is shown, and the text is assigned
                        // only when it differs, so failed reads and unchanged values leave the
                        // control untouched.
                        if (this.RCIF.GetVarValue(control.Variable, ref value) == 0 && control.Window.Text != value)
                        {
                            control.Window.Text = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a property of a control (or of the form when controlName is empty), in the
        /// running window too when the form is shown.
        /// </summary>
        public void GSet(string formName, string controlName, string propName, int index, string data, bool update)
        {
            // Unknown form or control names are ignored without error.
            CGUIForm form = this.m_forms[formName];
            if (form == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(controlName))
            {
                // For the form itself only Text, matched in any case, is handled and becomes the
                // title; every other property name is ignored.
                if (string.Compare(propName, "Text", true) == 0)
                {
                    form.Title = data;
                    if (update && form.Window != null)
                    {
                        form.Window.Text = data;
                    }
                }
                return;
            }
            CGUIControl control = form[controlName];
            if (control == null)
            {
                return;
            }
            int value;
            // The result of TryParse is ignored, so data that is not a number sets a numeric
            // property to 0; for example, setting Left to "abc" gives Left 0.
            int.TryParse(data, out value);
            switch (propName.ToLowerInvariant())
            {
                case "text":
                    control.Text = data;
                    break;
                case "left":
                    control.Left = value;
                    break;
                case "top":
                    control.Top = value;
                    break;
                case "width":
                    control.Width = value;
                    break;
                case "height":
                    control.Height = value;
                    break;
            }
            // The window takes all stored values, not only the changed one, so an unknown property
            // name still makes the control match its stored text and bounds.
            if (update && control.Window != null)
            {
                control.Window.Text = control.Text;
                control.Window.Bounds = new Rectangle(control.Left, control.Top, control.Width, control.Height);
            }
        }

        /// <summary>
        /// Shows the form as a window and returns at once; DialogsOpened stays true until every
        /// shown form is closed. The controller task is told when the form closes.
        /// </summary>
        public void GShowDialog(int task, string formName)
        {
            CGUIForm form = this.m_forms[formName];
            if (form == null)
            {
                return;
            }
            // A form that is already shown is brought to the front instead of getting a second
            // window.
            if (form.Window != null)
            {
                form.Window.Activate();
                return;
            }
            Form window = new Form();
            window.Text = form.Title;
            window.ClientSize = new Size(form.Width, form.Height);
            window.StartPosition = FormStartPosition.CenterScreen;
            window.FormBorderStyle = FormBorderStyle.FixedDialog;
            window.MaximizeBox = false;
            window.MinimizeBox = false;
            foreach (CGUIControl control in form.Controls)
            {
                Control c;
                // Any type value other than Label or TextBox, including values read from a file
                // that are out of range, becomes a button.
                switch (control.Type)
                {
                    case EGUIControlType.Label:
                        c = new Label();
                        break;
                    case EGUIControlType.TextBox:
                        c = new TextBox();
                        break;
                    default:
                        c = new Button();
                        break;
                }
                c.Name = control.Name;
                c.Text = control.Text;
                c.Bounds = new Rectangle(control.Left, control.Top, control.Width, control.Height);
                if (control.Type == EGUIControlType.Button && !string.IsNullOrEmpty(control.Event))
                {
                    // The event name is copied to a local so each click handler keeps its own
                    // control's function.
                    string function = control.Event;
                    c.Click += (sender, e) => this.RunEvent(window, function);
                }
                // The link lets Update and GSet reach the live control until the window closes.
                control.Window = c;
                window.Controls.Add(c);
            }
            window.FormClosed += (sender, e) =>
            {
                // The links are cleared before HasOpenForms runs, so the closing form no longer
                // counts as open and AllFormsClosed fires when the last window closes.
                form.Window = null;
                foreach (CGUIControl control in form.Controls)
                {
                    control.Window = null;
                }
                if (this.RCIF != null)
                {
                    // The controller task that showed the form gets its name and the dialog result
                    // as an int.
                    this.RCIF.SetFormClosed(task, form.Name, (int)window.DialogResult, 0);
                    if (!this.HasOpenForms())
                    {
                        this.RCIF.AllFormsClosed();
                    }
                }
            };
            form.Window = window;
            // Show is not modal, so this returns while the window stays open; Update then fills
            // variable controls at once instead of waiting for the next refresh.
            window.Show();
            this.Update();
        }

        /// <summary>
        /// Runs an event handler function on the controller and waits for it, with the form
        /// known as LastEventForm meanwhile.
        /// </summary>
        private void RunEvent(Form window, string function)
        {
            if (this.RCIF == null)
            {
                return;
            }
            // Set only for the call; the finally block clears it even when the call throws, so
            // LastEventForm is null outside an event.
            this.m_lastEventForm = window;
            try
            {
                // Every handler runs as the same controller task, GUITaskNumber, with no
                // parameters.
                this.RCIF.ExecGUITaskAndWait(GUITaskNumber, function, new SFuncParamInfo[0], 0, true);
            }
            finally
            {
                this.m_lastEventForm = null;
            }
        }
    }
}

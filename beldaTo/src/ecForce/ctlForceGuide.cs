/*
 * Lets the user edit the force guide data held in m_force as a tree of sequences and their
 * objects, edit the selected item in a property grid, and follow runs in a results list. Every
 * edit goes through the model, and then FillTree rebuilds the whole tree. The rebuild keeps the
 * selection by matching the item stored in each node's Tag, and SelectNode then picks the new
 * item. Each change of selection runs ShowSelected, which updates the model, the grid, the tool
 * buttons and the StatusChanged and ClipboardChanged events. Force must be set before Initialize,
 * because nearly every member reads m_force. The run state is set from outside through SetRunMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace ecForce
{
	/// <summary>
	/// The force guide window's editor: a tree of the sequences and their objects in step order,
	/// the property grid of the selected sequence or object, and the results reported by running
	/// sequences. The tool bar adds and deletes sequences and objects, runs and stops the selected
	/// sequence and opens the impedance wizard for the firmness of an object.
	/// </summary>
	public class ctlForceGuide : UserControl
	{
		#region Events

		/// <summary>
		/// Raised by ShowSelected after every change of selection, so the host can enable or
		/// disable its breakpoint command.
		/// </summary>
		public class StatusChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Same value as CanSetBreakpoint at the time of the event.
			/// </summary>
			public bool BreakpointAllowed;
		}

		/// <summary>
		/// Names the sequence and object whose breakpoint flag ToggleBreakpoint has just flipped.
		/// </summary>
		public class BreakpointToggledEventArgs : EventArgs
		{
			/// <summary>
			/// The object's new Breakpoint value.
			/// </summary>
			public bool Enabled;
			public string SeqName;
			public string ObjName;
		}

		public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
		public delegate void BreakpointToggledEventHandler(object sender, BreakpointToggledEventArgs e);

		public event StatusChangedEventHandler StatusChanged;
		public event BreakpointToggledEventHandler BreakpointToggled;
		public event ClipboardChangedEventHandler ClipboardChanged;

		#endregion

		// Object cut or copied, shared by the force guide windows.
		private static CFGObject m_clipboard;

		private CForce m_force;
		/// <summary>
		/// Set only through SetRunMode. While it is true, EditAllowed is false and only Stop is
		/// enabled among the run buttons.
		/// </summary>
		private bool m_running;
		/// <summary>
		/// True while FillTree rebuilds the nodes. tree_AfterSelect ignores the selection events
		/// that the rebuild raises.
		/// </summary>
		private bool m_filling;

		private ToolStrip m_toolbar;
		private ToolStripButton m_btnNewSeq;
		private ToolStripButton m_btnDelete;
		private ToolStripComboBox m_cmbObjType;
		private ToolStripButton m_btnAddObj;
		private ToolStripButton m_btnRun;
		private ToolStripButton m_btnStop;
		private ToolStripButton m_btnWizard;
		private ToolStripLabel m_lblLowPower;
		private SplitContainer m_split;
		private TreeView m_tree;
		private TabControl m_tabs;
		private PropertyGrid m_grid;
		private ListBox m_lstResults;
		private Label m_lblStatus;

		public ctlForceGuide()
		{
			this.m_toolbar = new ToolStrip();
			this.m_btnNewSeq = new ToolStripButton("New Sequence");
			this.m_btnDelete = new ToolStripButton("Delete");
			this.m_cmbObjType = new ToolStripComboBox();
			this.m_cmbObjType.DropDownStyle = ComboBoxStyle.DropDownList;
			// The items are the enum values themselves, so btnAddObj_Click can cast SelectedItem
			// straight back to EFGObjectType.
			foreach (EFGObjectType t in Enum.GetValues(typeof(EFGObjectType)))
				this.m_cmbObjType.Items.Add(t);
			this.m_cmbObjType.SelectedIndex = 0;
			this.m_btnAddObj = new ToolStripButton("Add Object");
			this.m_btnRun = new ToolStripButton("Run");
			this.m_btnStop = new ToolStripButton("Stop");
			this.m_btnWizard = new ToolStripButton("Impedance Wizard...");
			this.m_lblLowPower = new ToolStripLabel();
			this.m_toolbar.Items.AddRange(new ToolStripItem[] {
				this.m_btnNewSeq, this.m_btnDelete, new ToolStripSeparator(), this.m_cmbObjType, this.m_btnAddObj,
				new ToolStripSeparator(), this.m_btnRun, this.m_btnStop, this.m_btnWizard, new ToolStripSeparator(), this.m_lblLowPower });
			this.m_btnNewSeq.Click += delegate { this.NewSequence(); };
			this.m_btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.m_btnAddObj.Click += new EventHandler(this.btnAddObj_Click);
			this.m_btnRun.Click += new EventHandler(this.btnRun_Click);
			this.m_btnStop.Click += new EventHandler(this.btnStop_Click);
			this.m_btnWizard.Click += new EventHandler(this.btnWizard_Click);

			this.m_tree = new TreeView();
			this.m_tree.Dock = DockStyle.Fill;
			this.m_tree.HideSelection = false;
			this.m_tree.AfterSelect += new TreeViewEventHandler(this.tree_AfterSelect);
			this.m_grid = new PropertyGrid();
			this.m_grid.Dock = DockStyle.Fill;
			this.m_grid.ToolbarVisible = false;
			this.m_grid.HelpVisible = false;
			// Keeps the properties in the order the selected object declares them, instead of
			// sorting them by name.
			this.m_grid.PropertySort = PropertySort.NoSort;
			this.m_grid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
			this.m_lstResults = new ListBox();
			this.m_lstResults.Dock = DockStyle.Fill;
			this.m_lstResults.IntegralHeight = false;
			this.m_tabs = new TabControl();
			this.m_tabs.Dock = DockStyle.Fill;
			this.m_tabs.TabPages.Add(new TabPage("Properties"));
			this.m_tabs.TabPages.Add(new TabPage("Results"));
			this.m_tabs.TabPages[0].Controls.Add(this.m_grid);
			this.m_tabs.TabPages[1].Controls.Add(this.m_lstResults);
			this.m_split = new SplitContainer();
			this.m_split.Dock = DockStyle.Fill;
			this.m_split.Panel1.Controls.Add(this.m_tree);
			this.m_split.Panel2.Controls.Add(this.m_tabs);
			this.m_lblStatus = new Label();
			this.m_lblStatus.Dock = DockStyle.Bottom;
			this.m_lblStatus.AutoSize = false;
			this.m_lblStatus.Height = 20;
			// The Fill control is added first, so docking lays it out last. It then takes only the
			// space left by the status label and the tool strip.
			this.Controls.Add(this.m_split);
			this.Controls.Add(this.m_lblStatus);
			this.Controls.Add(this.m_toolbar);
		}

		#region Properties

		public CForce Force
		{
			get { return this.m_force; }
			set { this.m_force = value; }
		}

		private bool EditAllowed
		{
			// Reads m_force without a null check, so callers that may run before Force is set test
			// m_force first, as UpdateButtons does.
			get { return !this.m_running && !this.m_force.ReadOnly && !this.m_force.EditDenied; }
		}

		private CFGSequence CurrentSequence
		{
			get
			{
				TreeNode node = this.m_tree.SelectedNode;
				if (node == null)
					return null;
				// An object node stands for its owning sequence, so sequence commands still work
				// when an object is selected.
				if (node.Tag is CFGObject)
					return ((CFGObject)node.Tag).Sequence;
				return node.Tag as CFGSequence;
			}
		}

		private CFGObject CurrentObject
		{
			get { return (this.m_tree.SelectedNode != null) ? this.m_tree.SelectedNode.Tag as CFGObject : null; }
		}

		#endregion

		#region Methods

		public void Initialize()
		{
			this.FillTree();
			this.UpdateButtons();
		}

		/// <summary>Builds the tree again from the force data.</summary>
		public void Reset()
		{
			this.m_lstResults.Items.Clear();
			this.FillTree();
			this.UpdateButtons();
		}

		public void RefreshFlowChart()
		{
			this.FillTree();
		}

		public void UpdateSpelFuncNames()
		{
			this.FillTree();
		}

		public void Shown()
		{
			// Selects the first sequence when nothing is selected, which runs ShowSelected through
			// tree_AfterSelect.
			if (this.m_tree.SelectedNode == null && this.m_tree.Nodes.Count > 0)
				this.m_tree.SelectedNode = this.m_tree.Nodes[0];
			this.UpdateForceLowPower();
			this.UpdateRobotStatus();
			this.m_tree.Focus();
		}

		/// <summary>Adds a sequence for the first robot with a force sensor and selects it.</summary>
		public void NewSequence()
		{
			if (!this.EditAllowed)
				return;
			// Picks the lowest free name. For example, with Sequence1 and Sequence3 present, n
			// stops at 2 and the name is Sequence2.
			int n = 1;
			while (this.m_force.Sequences["Sequence" + n] != null)
				n++;
			// Falls back to robot 1 when there is no controller interface or no robot reports a
			// force sensor.
			int robotNumber = 1;
			if (this.m_force.RCIF != null)
			{
				List<int> robots = this.m_force.RCIF.GetRobotsWithForceSensors();
				if (robots != null && robots.Count > 0)
					robotNumber = robots[0];
			}
			int sequenceNumber = 0;
			CFGSequence seq = this.m_force.CreateSequence(robotNumber, "Sequence" + n, "Main", ref sequenceNumber);
			this.FillTree();
			this.SelectNode(seq, null);
		}

		public void DeleteSequence(string seqName)
		{
			CFGSequence seq = this.m_force.Sequences[seqName];
			if (seq == null || !this.EditAllowed)
				return;
			this.m_force.DeleteSequence(seq);
			this.FillTree();
		}

		public void SetCurrSeqObj(string seqName, string objName, bool show)
		{
			CFGSequence seq = this.m_force.Sequences[seqName];
			if (seq == null)
				return;
			// An empty object name selects the sequence node itself.
			this.SelectNode(seq, string.IsNullOrEmpty(objName) ? null : seq.Objects[objName]);
			if (show)
				this.m_tabs.SelectedIndex = 0;
		}

		public void SetRunMode(bool running)
		{
			this.m_running = running;
			this.UpdateButtons();
		}

		/// <summary>Lists an event of a running sequence; a breakpoint also selects its object.</summary>
		public void AddResultData(SFGResultData resultData)
		{
			CFGSequence seq = null;
			// Finds the sequence by its number, not its position in the list. With no match, seq
			// stays null and the line shows the raw indexes.
			foreach (CFGSequence s in this.m_force.Sequences)
				if (s.SequenceNumber == resultData.SeqIndex)
					seq = s;
			CFGObject obj = (seq != null) ? seq.Objects[resultData.ObjIndex] : null;
			// Builds, for example, "Sequence1 Contact1: Breakpoint" from the names and the event
			// number cast to its enum name.
			string text = string.Format("{0} {1}: {2}", seq != null ? seq.Name : resultData.SeqIndex.ToString(),
				obj != null ? obj.Name : resultData.ObjIndex.ToString(), (SFGCommon.EFGEvent)resultData.EventID);
			this.m_lstResults.Items.Add(text);
			// Scrolls so that the newest line is visible.
			this.m_lstResults.TopIndex = this.m_lstResults.Items.Count - 1;
			if (resultData.EventID == (int)SFGCommon.EFGEvent.Breakpoint && seq != null)
				this.SelectNode(seq, obj);
		}

		public void TaskError(int taskID, int errCode)
		{
			string msg = (this.m_force.RCIF != null) ? this.m_force.RCIF.GetErrorMsg(errCode) : "";
			this.m_lstResults.Items.Add(string.Format("Task {0}: {1} {2}", taskID, errCode, msg));
			// Switches to the Results tab (index 1) so that the error is seen.
			this.m_tabs.SelectedIndex = 1;
		}

		public bool CanSetBreakpoint()
		{
			// Only ReadOnly is checked, so breakpoints can be set while a sequence runs or when
			// editing is denied.
			return this.CurrentObject != null && !this.m_force.ReadOnly;
		}

		public void ToggleBreakpoint()
		{
			CFGObject obj = this.CurrentObject;
			if (obj == null)
				return;
			obj.Breakpoint = !obj.Breakpoint;
			// Sets the same colour that FillTree gives to breakpoint nodes, so the tree stays
			// right until the next rebuild.
			this.m_tree.SelectedNode.ForeColor = obj.Breakpoint ? Color.Red : this.m_tree.ForeColor;
			if (this.BreakpointToggled != null)
			{
				BreakpointToggledEventArgs e = new BreakpointToggledEventArgs();
				e.Enabled = obj.Breakpoint;
				e.SeqName = obj.Sequence.Name;
				e.ObjName = obj.Name;
				this.BreakpointToggled(this, e);
			}
		}

		public void Copy()
		{
			if (this.CurrentObject != null)
			{
				// Keeps a reference to the selected object itself. The static field makes it
				// visible to every instance of this control.
				m_clipboard = this.CurrentObject;
				this.OnClipboardChanged();
			}
		}

		public void Cut()
		{
			CFGObject obj = this.CurrentObject;
			if (obj == null || !this.EditAllowed)
				return;
			this.Copy();
			obj.Sequence.RemoveObject(obj);
			this.FillTree();
			// obj has already been removed, so this selects its sequence. obj.Sequence is read
			// after the removal.
			this.SelectNode(obj.Sequence, null);
		}

		public void Paste()
		{
			CFGSequence seq = this.CurrentSequence;
			if (seq == null || m_clipboard == null || !this.EditAllowed)
				return;
			// Sets the sequence's current object to the selected node before PasteObject runs.
			// This is null when the sequence node itself is selected.
			seq.CurrentObject = this.CurrentObject;
			CFGObject obj = seq.PasteObject(m_clipboard);
			this.FillTree();
			this.SelectNode(seq, obj);
		}

		public void GetClipboardStatus(ref bool canCopyCut, ref bool canPaste)
		{
			// Copy needs only a selected object. Paste also needs editing to be allowed.
			canCopyCut = this.CurrentObject != null;
			canPaste = m_clipboard != null && this.CurrentSequence != null && this.EditAllowed;
		}

		/// <summary>Commits an edit still open in the property grid.</summary>
		public void SaveChanges()
		{
			// Validate commits the value being typed in the focused control, such as a property
			// grid cell, before the data is used.
			this.Validate();
		}

		public bool OKToSave()
		{
			// Returns false when validation of the focused control is cancelled, which blocks the
			// save or close.
			return this.Validate();
		}

		public bool OKToClose()
		{
			return this.Validate();
		}

		public void CleanUpForClosing()
		{
			// Clears the grid so that it no longer refers to the force data.
			this.m_grid.SelectedObject = null;
			this.m_lstResults.Items.Clear();
		}

		public void Deactivate()
		{
			this.Validate();
		}

		public int GetSelectedTab()
		{
			return this.m_tabs.SelectedIndex;
		}

		public void SetSelectedTab(int tab)
		{
			if (tab >= 0 && tab < this.m_tabs.TabCount)
				this.m_tabs.SelectedIndex = tab;
		}

		public void GetSplitterDistances(int[] distances)
		{
			// Writes only the first entry. A longer array keeps its other values.
			if (distances.Length > 0)
				distances[0] = this.m_split.SplitterDistance;
		}

		public void SetSplitterDistances(int[] distances)
		{
			// Accepts only a distance strictly inside the current width. Other values leave the
			// splitter where it is.
			if (distances.Length > 0 && distances[0] > 0 && distances[0] < this.m_split.Width)
				this.m_split.SplitterDistance = distances[0];
		}

		public void ShowHelp()
		{
			if (this.m_force.RCIF != null && !string.IsNullOrEmpty(this.m_force.RCIF.HelpFile))
				Help.ShowHelp(this, this.m_force.RCIF.HelpFile);
		}

		public void UpdateForceLowPower()
		{
			bool forceLow = false;
			// The call returns 0 on success. When it fails or no controller is connected, the
			// label is cleared rather than showing an old state.
			if (this.m_force.RCIF != null && this.m_force.RCIF.IsControllerConnected && this.m_force.RCIF.GetForceLowPower(ref forceLow) == 0)
				this.m_lblLowPower.Text = forceLow ? "Force low power: On" : "Force low power: Off";
			else
				this.m_lblLowPower.Text = "";
		}

		/// <summary>Shows the state of the robot of the current sequence.</summary>
		public void UpdateRobotStatus()
		{
			int robot = 0, arm = 0, tool = 0, local = 0;
			bool motorOnEnabled = false, mcalRequired = false, motorsOn = false, powerHigh = false;
			bool[] jointsFree = null;
			// Fills all the ref values but shows only robot, tool, local, motors and power. A
			// failed call or no connection leaves the label blank.
			if (this.m_force.RCIF != null && this.m_force.RCIF.IsControllerConnected &&
				this.m_force.RCIF.GetRobotStatus(ref robot, ref arm, ref tool, ref local, ref motorOnEnabled, ref mcalRequired, ref motorsOn, ref powerHigh, ref jointsFree) == 0)
				this.m_lblStatus.Text = string.Format("Robot {0}  Tool {1}  Local {2}  Motors {3}  Power {4}", robot, tool, local, motorsOn ? "On" : "Off", powerHigh ? "High" : "Low");
			else
				this.m_lblStatus.Text = "";
		}

		public void UpdateRobotControls()
		{
			this.UpdateButtons();
			this.UpdateRobotStatus();
		}

		/// <summary>Shows again the values of the selected item, which may follow the robot.</summary>
		public void UpdateRobotPoints()
		{
			// Redraws the grid values from the selected object, without rebuilding the tree.
			this.m_grid.Refresh();
		}

		#endregion

		#region Private

		private void FillTree()
		{
			this.m_filling = true;
			// Remembers the selected item, not the node, because every node is recreated below.
			object selected = (this.m_tree.SelectedNode != null) ? this.m_tree.SelectedNode.Tag : null;
			this.m_tree.BeginUpdate();
			this.m_tree.Nodes.Clear();
			TreeNode selectedNode = null;
			foreach (CFGSequence seq in this.m_force.Sequences)
			{
				TreeNode seqNode = this.m_tree.Nodes.Add(seq.Name);
				seqNode.Tag = seq;
				// Matching is by reference. If the selected item has been deleted, selectedNode
				// stays null and nothing is selected.
				if (seq == selected)
					selectedNode = seqNode;
				foreach (CFGObject obj in seq.Objects)
				{
					// Example node text: "2: Contact1 (Contact)", built from the step number, name
					// and object type.
					TreeNode objNode = seqNode.Nodes.Add(string.Format("{0}: {1} ({2})", obj.StepNumber, obj.Name, obj.ObjectType));
					objNode.Tag = obj;
					objNode.ToolTipText = obj.ObjFuncName;
					if (obj.Breakpoint)
						objNode.ForeColor = Color.Red;
					if (obj == selected)
						selectedNode = objNode;
				}
				seqNode.Expand();
			}
			this.m_tree.EndUpdate();
			// This raises AfterSelect while m_filling is still true, so it is ignored.
			// ShowSelected then runs exactly once, below.
			this.m_tree.SelectedNode = selectedNode;
			this.m_filling = false;
			this.ShowSelected();
		}

		private void SelectNode(CFGSequence seq, CFGObject obj)
		{
			foreach (TreeNode seqNode in this.m_tree.Nodes)
			{
				// Selects the sequence node first and moves on to the object node only if one
				// carries obj. When obj is null, no object node matches, so the sequence stays
				// selected.
				if (seqNode.Tag != seq)
					continue;
				// Each assignment raises AfterSelect, so ShowSelected may run once for the
				// sequence and again for the object.
				this.m_tree.SelectedNode = seqNode;
				foreach (TreeNode objNode in seqNode.Nodes)
					if (objNode.Tag == obj)
						this.m_tree.SelectedNode = objNode;
			}
		}

		private void ShowSelected()
		{
			CFGSequence seq = this.CurrentSequence;
			// Stores the selection in the model as well as in the tree.
			this.m_force.CurrentSequence = seq;
			if (seq != null)
				seq.CurrentObject = this.CurrentObject;
			this.m_grid.SelectedObject = (this.m_tree.SelectedNode != null) ? this.m_tree.SelectedNode.Tag : null;
			this.UpdateButtons();
			if (this.StatusChanged != null)
			{
				StatusChangedEventArgs e = new StatusChangedEventArgs();
				e.BreakpointAllowed = this.CanSetBreakpoint();
				this.StatusChanged(this, e);
			}
			this.OnClipboardChanged();
		}

		private void UpdateButtons()
		{
			// m_force is tested first because EditAllowed reads it.
			bool edit = this.m_force != null && this.EditAllowed;
			this.m_btnNewSeq.Enabled = edit;
			this.m_btnDelete.Enabled = edit && this.m_tree.SelectedNode != null;
			this.m_btnAddObj.Enabled = edit && this.CurrentSequence != null;
			this.m_btnWizard.Enabled = edit && this.CurrentObject != null;
			// Run does not depend on EditAllowed, so a read-only force file can still be run.
			this.m_btnRun.Enabled = !this.m_running && this.CurrentSequence != null;
			this.m_btnStop.Enabled = this.m_running;
		}

		private void OnClipboardChanged()
		{
			if (this.ClipboardChanged != null)
			{
				bool canCopyCut = false, canPaste = false;
				this.GetClipboardStatus(ref canCopyCut, ref canPaste);
				this.ClipboardChanged(this, new ClipboardChangedEventArgs(canCopyCut, canPaste));
			}
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!this.m_filling)
				this.ShowSelected();
		}

		/// <summary>Edits are put back while editing is not allowed (running, read only).</summary>
		private void grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (!this.EditAllowed)
			{
				// Writes the old value back through the same property descriptor the grid used,
				// then redraws the grid to show it.
				e.ChangedItem.PropertyDescriptor.SetValue(this.m_grid.SelectedObject, e.OldValue);
				this.m_grid.Refresh();
				return;
			}
			// Rebuilds the tree because node text shows the step number, name and type, which the
			// edit may have changed.
			this.FillTree();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			CFGObject obj = this.CurrentObject;
			CFGSequence seq = this.CurrentSequence;
			if (seq == null)
				return;
			// Asks about the object when one is selected, and otherwise about the whole sequence.
			if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(4157), obj != null ? obj.Name : seq.Name)) != DialogResult.Yes)
				return;
			if (obj != null)
			{
				seq.RemoveObject(obj);
				this.FillTree();
				this.SelectNode(seq, null);
			}
			else
				this.DeleteSequence(seq.Name);
		}

		private void btnAddObj_Click(object sender, EventArgs e)
		{
			CFGSequence seq = this.CurrentSequence;
			if (seq == null || !this.EditAllowed)
				return;
			// Sets the sequence's current object to the selected node before AddObject runs.
			seq.CurrentObject = this.CurrentObject;
			CFGObject obj = seq.AddObject((EFGObjectType)this.m_cmbObjType.SelectedItem);
			this.FillTree();
			this.SelectNode(seq, obj);
		}

		/// <summary>Builds the project when needed, then runs the sequence's function.</summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
			CFGSequence seq = this.CurrentSequence;
			if (seq == null || this.m_force.RCIF == null)
				return;
			// Commits any grid edit before the file is processed, so the run uses it.
			this.Validate();
			int err = this.m_force.RCIF.ProcessFGFile(seq.SequenceNumber);
			// Starts the sequence only if processing succeeded. The first nonzero code is shown.
			if (err == 0)
				err = this.m_force.RCIF.StartFGSequence(seq.Name);
			if (err != 0)
				Utils.MsgBox(this.m_force.RCIF.GetErrorMsg(err), MessageBoxIcon.Error);
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			if (this.m_force.RCIF != null)
				this.m_force.RCIF.AbortFGSequence();
		}

		/// <summary>
		/// Finds the firmness of the selected object with the impedance wizard: of the axis whose
		/// firmness is selected in the grid, else of all axes.
		/// </summary>
		private void btnWizard_Click(object sender, EventArgs e)
		{
			CFGObject obj = this.CurrentObject;
			if (obj == null || this.m_force.RCIF == null || !this.EditAllowed)
				return;
			// Uses the name of the property selected in the grid, or an empty name when no
			// property row is selected.
			string propName = (this.m_grid.SelectedGridItem != null && this.m_grid.SelectedGridItem.PropertyDescriptor != null) ? this.m_grid.SelectedGridItem.PropertyDescriptor.Name : "";
			int propCode = (int)CFGObject.PropCodeOf(propName);
			// propCode is passed by reference. The grid is redrawn only when the wizard returns
			// true.
			if (this.m_force.RCIF.ImpedanceWizardFG(obj, ref propCode))
				this.m_grid.Refresh();
		}

		#endregion
	}
}

/*
 * Loads the vision guide's property grids, combo boxes and step grid from the current Vision model
 * (calibrations, sequences and their objects). It pushes colour and value edits from the grids
 * back onto vision objects, checks jog distances before sending them to the controller, and moves
 * the form into and out of calibration point teaching. The property collections m_calProps,
 * m_objProps and m_seqProps are refreshed through GetGUIProps or GetGUIResults before their grids
 * are filled, and grid row i always mirrors collection entry i. The list loaders keep the current
 * combo selection only when m_preserveListSelections is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

namespace jalmeTix
{
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{
		/// <summary>
		/// Rebuilds the calibration grid from scratch, so every row index matches its m_calProps
		/// index. When preserveSelection is true, the previously selected row is restored if it
		/// still exists.
		/// </summary>
		private void LoadCalProps([MarshalAs(UnmanagedType.U1)] bool preserveSelection)
		{
			int i;
			string s = null;

			Vision.CurrentCalib.GetGUIProps(m_calProps,
				EPropertyMode.GUI);

			bool flag;

			// The selected row is read before RemoveAllProps, because clearing the grid would lose
			// it.
			int row = dgCalProps.Row;
			dgCalProps.RemoveAllProps();
			for (i = 0; i < m_calProps.Count; i += 1)
			{
				// Child rows show the short PropName under their parent, while top-level rows show
				// PropFullName.
				if (m_calProps[i].IsChild)
				{
					s = m_calProps[i].PropName;
				}
				else
				{
					s = m_calProps[i].PropFullName;
				}

				dgCalProps.AddProperty(s, m_calProps[i].ValueText,
					(PropGrid70.pgValueStyle)m_calProps[i].ValueStyle);
				dgCalProps.set_ValueEditStyle(i, 
					(PropGrid70.pgEditStyle)m_calProps[i].EditStyle);
				dgCalProps.set_ValueMaxChars(i, m_calProps[i].MaxChars);
				dgCalProps.set_ValueSpecialChars(i,
					m_calProps[i].SpecialChars);
				Color color = Color.DarkBlue;
				dgCalProps.set_ValueForeColor(i,
					(uint)ColorTranslator.ToOle(color));
				dgCalProps.set_IsParent(i, m_calProps[i].IsParent);
				dgCalProps.set_IsChild(i, m_calProps[i].IsChild);

				// The Changed flag is looked up by PropCode through GetData, not by the row index.
				dgCalProps.set_ValueChanged(i, m_calProps.GetData(
					m_calProps[i].PropCode).Changed);
				dgCalProps.set_ValueIsDefault(i, m_calProps[i].IsDefaultValue);
			}

			// The two distortion-correction properties are enabled or disabled together, and only
			// when the camera reports RC714 support. Otherwise they keep the state set by the
			// loop.
			beldaNor.SSupportVersions versions =
				Vision.CurrentCalib.CameraSupportedVersions;
			if (versions.RC714)
			{
				flag = Vision.CurrentCalib.DistCorrectEnabled;
				this.EnableProperty(this.dgCalProps, this.m_calProps,
					EVisionProps.VP_DISTCORRECTCAL, flag);
				this.EnableProperty(this.dgCalProps, this.m_calProps,
					EVisionProps.VP_DISTCORRECTTARGETSEQ, flag);
			}

			// The old row is restored only if it is still in range. For example, row 12 with only
			// 10 properties leaves the grid's own selection.
			if (preserveSelection && row < m_calProps.Count)
				dgCalProps.Row = row;
		}

		/// <summary>
		/// Refills the calibration combo from Vision.Calibs and enables or disables the calibration
		/// buttons depending on whether any calibration exists.
		/// </summary>
		private void LoadCalList()
		{
			cmbCal.Tag = false;
			int i;
			int selIdx;
			// The current index is kept only when preserving is on and the combo already has
			// items. Otherwise the first calibration is selected.
			if (m_preserveListSelections && cmbCal.Items.Count > 0)
				selIdx = cmbCal.SelectedIndex;
			else
				selIdx = 0;
			cmbCal.Items.Clear();

			if (Vision.Calibs.Count > 0)
			{
				// Calibs is 1-based, and each SListItem carries the 1-based calibration index next
				// to its name.
				for (i = 1; i <= Vision.Calibs.Count; i += 1)
				{
					this.cmbCal.Items.Add(new beldaNor.SListItem(
						Vision.get_Calibs(i).Name, i ));
				}

				// If the list shrank, the index falls back to 0. For example, a saved index of 3
				// with only 2 calibrations selects the first one.
				if (selIdx >= cmbCal.Items.Count)
					selIdx = 0;

				cmbCal.SelectedIndex = selIdx;
			}
			else
			{
				// With no calibrations there is nothing to calibrate, and both calibration grids
				// are emptied.
				this.btnCalibrate.Enabled = false;
				dgCalProps.RemoveAllProps();
				dgCalResults.RemoveAllProps();
			}

			// Deleting and teaching points both need at least one calibration.
			this.tbarMgrVision.Tools["DeleteCal"].SharedProps.Enabled =
				Vision.Calibs.Count > 0;
			this.btnTeachPoints.Enabled = Vision.Calibs.Count > 0;
		}

		/// <summary>
		/// Creates one results row per entry of m_calResults with only name, style, colour and
		/// units. The value text is left empty here.
		/// </summary>
		private void LoadCalResults()
		{
			Vision.CurrentCalib.GetGUIResults(m_calResults);
			this.dgCalResults.RemoveAllProps();

			int i;
			for (i = 0; i < m_calResults.Count; i += 1)
			{
				dgCalResults.AddProperty(m_calResults[i].PropName, "",
					(PropGrid70.pgValueStyle)m_calResults[i].ValueStyle);
				Color color = Color.DarkBlue;
				dgCalResults.set_ValueForeColor(i,
					(uint)ColorTranslator.ToOle(color));
				dgCalResults.set_ValueUnits(i, m_calResults[i].PropUnits);
			}
		}

		/// <summary>
		/// selectedIndex is used unless preserving is on and the combo has items. It is checked
		/// against the old item count first and then again against the new one, falling back to 0
		/// each time.
		/// </summary>
		private void LoadObjectList(int selectedIndex)
		{
			cmbObj.Tag = false;
			if (m_preserveListSelections && cmbObj.Items.Count > 0)
				selectedIndex = cmbObj.SelectedIndex;
			else if (selectedIndex < 0 || selectedIndex >= cmbObj.Items.Count)
				selectedIndex = 0;

			cmbObj.Items.Clear();
			// The active mouse object, the size handles and CurrentObject are cleared before the
			// list is refilled, so nothing stays selected from the previous list.
			picVision.Mouse.ActiveObject = 0;
			picVision.HideSizeHandles();
			Vision.CurrentSequence.CurrentObject = null;

			if (Vision.CurrentSequence.Objects.Count > 0)
			{
				int i;
				// Objects are 1-based, and each item's text comes from MakeObjectListItem.
				for (i = 1; i <= Vision.CurrentSequence.Objects.Count; i += 1)
				{
					this.cmbObj.Items.Add(this.MakeObjectListItem(i));
				}

				if (selectedIndex >= cmbObj.Items.Count)
					selectedIndex = 0;

				cmbObj.SelectedIndex = selectedIndex;
			}
			else
			{
				this.dgObjProps.RemoveAllProps();
				this.dgObjResults.RemoveAllProps();
			}

			// Reordering needs at least two objects.
			this.btnChangeOrder.Enabled =
				Vision.CurrentSequence.Objects.Count > 1;
		}

		private void LoadSeqResults()
		{
			Vision.CurrentSequence.GetGUIResults(m_seqResults);
			this.dgSeqResults.RemoveAllProps();

			int i;
			for (i = 0; i < m_seqResults.Count; i += 1)
			{
				dgSeqResults.AddProperty(m_seqResults[i].PropName, "", 
					(PropGrid70.pgValueStyle)m_seqResults[i].ValueStyle);
				Color color = Color.DarkBlue;
				dgSeqResults.set_ValueForeColor(i,
					(uint)ColorTranslator.ToOle(color));
				dgSeqResults.set_ValueUnits(i, m_seqResults[i].PropUnits);
			}
		}

		/// <summary>
		/// Refills the sequence combo but skips hidden sequences, so a combo position may differ
		/// from the sequence number. For example, with sequences 1 to 3 and 2 hidden, combo index 1
		/// holds SListItem(name, 3).
		/// </summary>
		private void LoadSequenceList()
		{
			int i;
			int selIdx;
			CVisionSequence seq = null;

			cmbSeq.Tag = false;

			if (m_preserveListSelections && cmbSeq.Items.Count > 0)
				selIdx = cmbSeq.SelectedIndex;
			else
				selIdx = 0;

			cmbSeq.Items.Clear();

			if (Vision.Sequences.Count > 0)
			{
				for (i = 1; i <= Vision.Sequences.Count; i += 1)
				{
					seq = Vision[i];
					if (!seq.Hidden)
						cmbSeq.Items.Add(new beldaNor.SListItem(seq.Name, i));
				}

				if (selIdx >= cmbSeq.Items.Count)
					selIdx = 0;

				cmbSeq.SelectedIndex = selIdx;

				// The vision buttons are enabled whenever any sequence exists, hidden or not.
				this.EnableVisButtons(true);
			}
			else
			{
				// With no sequences, every sequence and object grid, the object combo and the step
				// grid are emptied. LoadStepGrid clears its rows before checking CurrentSequence.
				this.EnableVisButtons(false);
				this.dgSeqProps.RemoveAllProps();
				this.dgSeqResults.RemoveAllProps();
				this.dgObjProps.RemoveAllProps();
				this.dgObjResults.RemoveAllProps();
				this.cmbObj.Items.Clear();
				this.LoadStepGrid();
				btnChangeOrder.Enabled = false;
			}
		}

		/// <summary>
		/// Fills dgSteps with one row per object of the current sequence: step number, name and
		/// type name. The grid is left empty when there is no current sequence.
		/// </summary>
		private void LoadStepGrid()
		{
			int i;
			object[] rowData = null;

			dgSteps.Rows.Clear();

			if (Vision.CurrentSequence == null)
				return;

			// The same three-element array is reused for every row, and its values are overwritten
			// before each Add.
			rowData = new object[3];
			for (i = 1; i <= Vision.CurrentSequence.Objects.Count; i += 1)
			{
				rowData[0] = i;
				rowData[1] = Vision.CurrentSequence[i].Name;
				rowData[2] = Vision.CurrentSequence[i].GetObjectTypeName();
				dgSteps.Rows.Add(rowData);
			}
		}

		/// <summary>
		/// Builds the object combo text. The pad keeps names aligned for one- and two-digit steps:
		/// step 3 gives "3:  Name (Type)" and step 12 gives "12: Name (Type)".
		/// </summary>
		private string MakeObjectListItem(int stepNumber)
		{
			string pad;
			string s;
			CVisionObject o = null;

			o = Vision.CurrentSequence[stepNumber];

			if (stepNumber < 10)
				pad = "  ";
			else
				pad = " ";

			object[] args = new object[] { stepNumber, pad, o.Name,
				o.GetObjectTypeName() };
			s = string.Format("{0}:{1}{2} ({3})", args);

			return s;
		}

		/// <summary>
		/// Result events for other sequences are ignored. Only a match with the combo's selected
		/// sequence refreshes the sequence and object results.
		/// </summary>
		private void NewResults(object sender, CVision.NewResultsEventArgs e)
		{
			CVisionSequence seq = null;

			seq = GetSelectedSequence();

			if (seq != null && seq.SequenceNumber == e.SequenceNumber)
			{
				UpdateSeqResults();
				UpdateObjectResults();
			}
		}

		private void OnAfterCloseUp(object sender, EventArgs e)
		{
			// Records that a drop-down has closed up.
			m_closeUp = true;
		}

		/// <summary>
		/// Marks each property code reported by the mouse as changed, then refreshes the object
		/// grid so the changed markers show.
		/// </summary>
		private void PropsChangedByMouse(object sender,
			CVGMouse.PropsChangedEventArgs e)
		{
			if (e.PropCodes != null)
			{
				int i;
				for (i = 0; i < e.PropCodes.Count; i += 1)
				{
					m_objProps.GetData((int)e.PropCodes[i]).Changed = true;
				}
			}

			RefreshObjProps();

			// While the model is shown the Run button is left alone. Otherwise, for a teachable
			// object, it is enabled only in online mode and when the object is runnable.
			if (!m_showingModel)
			{
				if (e.VisionObject.Teachable)
				{
					this.btnRunObject.Enabled = !Vision.OffLineMode &&
						e.VisionObject.Runable;
				}
			}
		}

		/// <summary>
		/// Updates values and changed markers in place by index. It adds no rows, so dgObjProps
		/// must already hold rows in m_objProps order.
		/// </summary>
		private void RefreshObjProps()
		{
			Vision.CurrentSequence.CurrentObject.
				GetGUIProps(m_objProps, EPropertyMode.GUI);

			// Redraw is suspended for the whole update and turned back on at the end, so the grid
			// repaints once.
			dgObjProps.AllowRedraw = false;

			int i;
			int row = dgObjProps.Row;

			for (i = 0; i < m_objProps.Count; i += 1)
			{
				// Don't display the Model Window properties when the model is shown
				if (!(m_showingModel && 
					(m_objProps[i].PropCode == (int)EVisionProps.VP_MWIN || 
					 m_objProps[i].PropCode == (int)EVisionProps.VP_MWLEFT)))
				{
					dgObjProps.set_Value(i, m_objProps[i].ValueText);
					dgObjProps.set_ValueChanged(i,
						m_objProps.GetData(m_objProps[i].PropCode).Changed);
				}
			}

			// A negative row means nothing was selected, so nothing is restored.
			if (row >= 0)
				dgObjProps.Row = row;

			dgObjProps.AllowRedraw = true;
		}

		/// <summary>
		/// Does the same as RefreshObjProps for the sequence grid, without changed markers, and
		/// does nothing when no sequence is current.
		/// </summary>
		private void RefreshSeqProps()
		{
			if (Vision.CurrentSequence == null)
			{
				return;
			}

			Vision.CurrentSequence.GetGUIProps(m_seqProps,
				EPropertyMode.GUI);

			dgSeqProps.AllowRedraw = false;

			int i;
			int row = dgSeqProps.Row;
			for (i = 0; i < m_seqProps.Count; i += 1)
			{
				dgSeqProps.set_Value(i, m_seqProps[i].ValueText);
			}

			if (row >= 0)
				dgSeqProps.Row = row;

			dgSeqProps.AllowRedraw = true;
		}

		/// <summary>
		/// A null or empty name restores the default cursor. Otherwise the cursor is loaded from
		/// the manifest resource of that name in this assembly. The same cursor is then applied to
		/// the form, the toolbar and the image.
		/// </summary>
		private void SetCursor(string cursorFile)
		{
			if (string.IsNullOrEmpty(cursorFile))
			{
				Cursor = Cursors.Default;
			}
			else
			{
				Cursor = new Cursor(Assembly.GetExecutingAssembly().
					GetManifestResourceStream(cursorFile));
			}

			this.tbarMgrVision.Cursor = Cursor;
			this.picVision.Cursor = Cursor;
		}

		/// <summary>
		/// row indexes m_objProps. MaxRGB and MinRGB cast the current object to CImageOp, and the
		/// three other codes set colours on any vision object. The grid and image are then redrawn.
		/// </summary>
		private void SetObjColor(int row, Color color)
		{
			int code;
			CVisionObject obj = null;
			beldaNor.CMyProperty prop = null;

			obj = Vision.CurrentSequence.CurrentObject;
			prop = m_objProps[row];
			code = prop.PropCode;

			switch (code)
			{
				case (int)EVisionProps.VP_MAXRGB:
					((CImageOp)obj).MaxRGB = color;
					break;
				case (int)EVisionProps.VP_MINRGB:
					((CImageOp)obj).MinRGB = color;
					break;
				case (int)EVisionProps.VP_FAILCOLOR:
					obj.FailColor = color;
					break;
				case (int)EVisionProps.VP_LABELBACKCOLOR:
					obj.LabelBackColor = color;
					break;
				case (int)EVisionProps.VP_PASSCOLOR:
					obj.PassColor = color;
					break;
			}

			// The property value is stored even when the code matched no case above.
			prop.PropValue = color;

			UpdatePropGridValue(m_objProps, dgObjProps, prop.PropFullName,
				color, true);
			picVision.PaintImage();
		}

		/// <summary>
		/// Resets one of the fail, label-back or pass colours to the property's DefaultValue, which
		/// must be a Color. MaxRGB and MinRGB have no case here.
		/// </summary>
		private void SetObjDefaultColor(int row)
		{
			Color c = default(Color);
			beldaNor.CMyProperty prop = null;
			CVisionObject obj = null;

			obj = Vision.CurrentSequence.CurrentObject;
			prop = m_objProps[row];
			c = (Color)prop.DefaultValue;

			switch (prop.PropCode)
			{
				case (int)EVisionProps.VP_FAILCOLOR:
					obj.FailColor = c;
					break;
				case (int)EVisionProps.VP_LABELBACKCOLOR:
					obj.LabelBackColor = c;
					break;
				case (int)EVisionProps.VP_PASSCOLOR:
					obj.PassColor = c;
					break;
			}

			prop.PropValue = c;

			UpdatePropGridValue(m_objProps, dgObjProps, prop.PropFullName,
				c, true);
			picVision.PaintImage();
		}

		/// <summary>
		/// The property is found by name. != between two object operands compares references, so an
		/// equal value boxed separately still counts as a change.
		/// </summary>
		private void SetObjPropValue(string propName, object value)
		{
			beldaNor.CMyProperty prop = null;
			prop = m_objProps[propName];

			if (prop.PropValue != value)
			{
				prop.PropValue = value;
				m_objProps.GetData(prop.PropCode).Changed = true;
				dgObjProps.set_ValueChanged(prop.Index, true);
				dgObjProps.set_ValueIsDefault(prop.Index,
					prop.IsDefaultValue);
				RefreshObjProps();
			}
		}

		/// <summary>
		/// Checks the six jog distance boxes and sends them to the controller. It returns true only
		/// when the controller call returns 0, and shows a message box on any check failure.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetJogDist()
		{
			int i;
			bool isValid;
			float[] dists = null;
			string msg = null;

			isValid = true;
			dists = new float[6];

			// First pass: any enabled box that is empty fails the whole check with caption 377.
			for (i = 0; i < 6; i += 1)
			{
				if (m_txtJogDist[i].Enabled && 
					string.IsNullOrEmpty(m_txtJogDist[i].Text))
				{
					isValid = false;
				}
			}

			if (!isValid)
			{
				msg = beldaNor.CCaptions.GetCaption(377);
			}
			else
			{
				for (i = 0; i < 6; i += 1)
				{
					if (m_txtJogDist[i].Enabled)
					{
						isValid = float.TryParse(m_txtJogDist[i].Text,
							out dists[i]);
						// Unparsable text and zero both fail with caption 377. A negative value
						// passes this test.
						if (!isValid || (dists[i] == 0.0))
						{
							msg = beldaNor.CCaptions.GetCaption(377);
							isValid = false;
							break;
						}
						// The upper limit depends on JogDistSelection: Module1.co for 1,
						// Module1.cn for 2 and Module1.cm for 3. Any other selection has no limit.
						if (Vision.RCIF.JogDistSelection == 1 && 
							(dists[i] > Module1.co))
						{
							msg = string.Format(
								beldaNor.CCaptions.GetCaption(470),
								beldaNor.CCaptions.GetCaption(493), 
								Module1.co);
							isValid = false;
							break;
						}
						else if (Vision.RCIF.JogDistSelection == 2 && 
							(dists[i] > Module1.cn))
						{
							msg = string.Format(
								beldaNor.CCaptions.GetCaption(470),
								beldaNor.CCaptions.GetCaption(492),
								Module1.cn);
							isValid = false;
							break;
						}
						else if (Vision.RCIF.JogDistSelection == 3 && 
							(dists[i] > Module1.cm))
						{
							msg = string.Format(
								beldaNor.CCaptions.GetCaption(470),
								beldaNor.CCaptions.GetCaption(491), 
								Module1.cm);
							isValid = false;
							break;
						}
						// Each value is stored as soon as it passes, so boxes before a failing one
						// are already copied into m_jogDists. Disabled boxes keep their earlier
						// values.
						m_jogDists[i] = dists[i];
					}
				}
			}

			bool setJogDist;
			if (!isValid)
			{
				beldaNor.Utils.MsgBox(msg);
				setJogDist = false;
			}
			else
			{
				// All six m_jogDists are sent. The pending-change flag is cleared only when the
				// call succeeds.
				int setJogDistRC = Vision.RCIF.SetJogDistValues(m_jogDists);
				if (setJogDistRC == 0)
				{
					m_jogDistChanged = false;
				}

				int success = (setJogDistRC == 0) ? 1 : 0;
				setJogDist = success != 0;
			}

			return setJogDist;
		}

		/// <summary>
		/// Repositions the shown model window for a new zoom factor. The model window's bounds are
		/// used if there is one, otherwise the search window's.
		/// </summary>
		private void SetModelZoom(double newValue)
		{
			int l = 0;
			int r = 0;
			int x = 0;
			int y = 0;

			CVisionObject obj = null;

			obj = Vision.CurrentSequence.CurrentObject;
			double zoomFactor = newValue;

			if (obj.HasModelWindow)
			{
				obj.ModelWin.GetBounds(ref x, ref y, ref r, ref l);
			}
			else
			{
				obj.SearchWin.GetBounds(ref x, ref y, ref r, ref l);
			}

			double hZoom = ((double)picVision.DisplayWidth / 
				(double)picVision.VideoWidth);
			double vZoom = ((double)picVision.DisplayHeight / 
				(double)picVision.VideoHeight);

			// IgnoreChange brackets the window edits below and is cleared again before the zoom is
			// applied.
			obj.IgnoreChange = true;

			switch (obj.ObjectType)
			{
				case EObjectTypes.V_POLAR:
					if (r * zoomFactor <= picVision.VideoWidth)
					{
						// When the scaled extent fits the video, the window is centred at half the
						// video size in zoomed units. For example, width 640 at zoom 2 gives
						// (int)(640/2/2 + 0.5) = 160.
						int width = (int)(picVision.VideoWidth / zoomFactor / 2d + 0.5);
						obj.ShowModelWin.CenterX = width;
					}
					else
					{
						obj.ShowModelWin.Left = 0;
					}
					if (l * zoomFactor <= picVision.VideoHeight)
					{
						int height = (int)(picVision.VideoHeight / zoomFactor / 2d + 0.5);
						obj.ShowModelWin.CenterY = height;
					}
					else
					{
						obj.ShowModelWin.Top = 0;
					}
					break;

				// Defect finder windows are left where they are.
				case EObjectTypes.V_DEFECTFINDER:
					break;

				default:
					if (r * zoomFactor <= picVision.VideoWidth)
					{
						int width = (int)(picVision.VideoWidth / zoomFactor / 2d + 0.5);
						obj.ShowModelWin.CenterX = width;
					}
					else if (obj.ShowModelWin.WindowType == EWindowType.RotatedRectangle)
					{
						// A rotated rectangle that does not fit is centred on half its own extent.
						// For example, r = 301 gives (int)(150.5 + 0.5) = 151.
						int width = (int)(r / 2d + 0.5);
						obj.ShowModelWin.CenterX = width;
					}
					else
					{
						obj.ShowModelWin.Left = 0;
					}

					if (l * zoomFactor <= picVision.VideoHeight)
					{
						int height = (int)(picVision.VideoHeight / zoomFactor / 2d + 0.5);
						obj.ShowModelWin.CenterY = height;
					}
					else if (obj.ShowModelWin.WindowType == EWindowType.RotatedRectangle)
					{
						int height = (int)(l / 2d + 0.5);
						obj.ShowModelWin.CenterY = height;
					}
					else
					{
						obj.ShowModelWin.Top = 0;
					}
					break;
			}

			obj.IgnoreChange = false;
			// The zoom and scroll bars are updated only after the window has been placed.
			picVision.ModelZoom = zoomFactor;
			picVision.UpdateModelScrollBars();
			picVision.UpdateHorizScroll();
			picVision.UpdateVertScroll();
		}

		private void SetStateButton(string guiCmd, 
			[MarshalAs(UnmanagedType.U1)] bool isChecked)
		{
			StateButtonTool btn = null;
			// The named tool must be a StateButtonTool, or the cast throws InvalidCastException.
			btn = (StateButtonTool)this.tbarMgrVision.Tools[guiCmd];
			btn.Checked = isChecked;
		}

		private void SetStatusBarText(int panelIndex, string txt)
		{
			// Writing is skipped once the status bar is disposed.
			if (statusBar.IsDisposed == false)
			{
				statusBar.Panels[panelIndex].Text = txt;
			}
		}

		private void SetZoom(double zoom)
		{
			Vision.Zoom = zoom;
			// Calls the panel resize handler directly with null EventArgs so the layout follows
			// the new zoom.
			this.splitContainer1_Panel1_Resize(this, null);
		}

		private void ShowBrushes([MarshalAs(UnmanagedType.U1)] bool show)
		{
			this.tbarMgrVision.Tools["BrushSize"].SharedProps.Visible = show;
			this.m_picBrush.Invalidate();
		}

		/// <summary>
		/// Enters or leaves calibration point teaching. On show, a failed connect, having no
		/// robots, a failed InitRobotTab or a nonzero robot command return exits early, before the
		/// controls at the bottom are toggled.
		/// </summary>
		private void ShowCalTeachPoints([MarshalAs(UnmanagedType.U1)] 
			bool show)
		{
			CCalib calib = null;
			int i;
			string cmd = null;
			calib = Vision.CurrentCalib;

			if (show)
			{
				if (!Vision.RCIF.ConnectToController(true))
					return;

				if (Vision.RCIF.NumberOfRobots == 0)
				{
					Utils.MsgBox(beldaNor.CCaptions.GetCaption(1936),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (!InitRobotTab())
				{
					return;
				}

				// RobotNumber is 1-based and the combo is 0-based.
				cmbRobot.SelectedIndex = calib.RobotNumber - 1;
				// The arm and tool are saved before the TOOL/ARM command switches to the
				// calibration's values. The hide path restores them.
				calib.SaveArmToolLocal();
				cmd = string.Format("TOOL {0}; ARM {1}", calib.RobotTool,
					calib.RobotArm);

				if (Vision.RCIF.ExecRobotCmd((int)calib.RobotNumber, cmd,
					false, true, 3000) != 0)
				{
					return;
				}

				Vision.CurrentCamera = calib.Camera;
				picVision.ShowLive = true;
				Vision.TeachingCalPoints = true;

				this.btnNext.Enabled = false;
				this.btnBack.Enabled = false;
				this.btnTeachPoint.Enabled = true;
				this.btnFinish.Enabled = false;
				tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Jog];
				Point loc = gboxRun.Location;
				gboxTeachPoints.Location = loc;
				gboxTeachPoints.SendToBack();

				// The step list always starts with a None entry at index 0 and ends with Finish,
				// so m_teachCalCurrentStep = 1 points at the first real step.
				m_teachCalData.Clear();

				m_teachCalData.Add(
					new STeachCalData(ETeachCalPointSteps.None, -1, 0));

				// For mobile or upward cameras, teach positions for the cal grid points
				//		as well as the reference point
				if (calib.IsMobile || (calib.CameraOrientation == 
					CCalib.ECameraOrientation.FixedUpward) ||
					((calib.CameraOrientation == 
					CCalib.ECameraOrientation.FixedDownward) &&
					(calib.ReferenceType == CCalib.EReferenceType.EndEffector)))
				{
					// Automatic camera points need only the Center point, while manual ones need
					// all nine grid points, numbered 1 to 9.
					if (calib.AutoCamPoints)
					{
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.Center, 5, 1117));
					}
					else
					{
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.TopLeft, 1, 1113));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.TopCenter, 2, 1114));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.TopRight, 3, 1115));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.MiddleRight, 4, 1116));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.Center, 5, 1117));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.MiddleLeft, 6, 1118));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.BottomLeft, 7, 1119));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.BottomCenter, 8, 1120));
						m_teachCalData.Add(new STeachCalData(
							ETeachCalPointSteps.BottomRight, 9, 1121));
					}

					if (calib.IsMobile)
					{
						// A taught reference point is added only for mobile calibrations whose
						// reference type is TaughtPoint and that either have no auto reference or
						// use MobileJ5.
						if ((!calib.AutoReference || 
							calib.CameraOrientation == CCalib.ECameraOrientation.MobileJ5) &&
							calib.ReferenceType == CCalib.EReferenceType.TaughtPoint)
						{
							m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.Ref, 0, 1108));

							// For mobile, we may also need to get a reference robot position 180 degrees from the first.
							if (calib.TwoPointRef)
								m_teachCalData.Add(new STeachCalData(
									ETeachCalPointSteps.RefAt180, 0, 1312));
						}
					}
				}
				else if (calib.CameraOrientation == CCalib.ECameraOrientation.FixedDownward)
				{
					// A fixed downward camera teaches the nine grid points directly, each followed
					// by its 180-degree twin when TwoPointRef is set. The list then holds None, 18
					// steps and Finish, 20 entries in all.
					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopLeft, 1, 1111));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopLeftAt180, 1, 1122));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopCenter, 2, 1123));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopCenterAt180, 2, 1124));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopRight, 3, 1125));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.TopRightAt180, 3, 1126));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.MiddleRight, 4, 1127));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.MiddleRightAt180, 4, 1128));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.Center, 5, 1129));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.CenterAt180, 5, 1130));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.MiddleLeft, 6, 1131));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.MiddleLeftAt180, 6, 1132));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomLeft, 7, 1133));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomLeftAt180, 7, 1134));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomCenter, 8, 1135));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomCenterAt180, 8, 1136));

					m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomRight, 9, 1137));

					if (calib.TwoPointRef)
						m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.BottomRightAt180, 9, 1138));

				}

				m_teachCalData.Add(new STeachCalData(ETeachCalPointSteps.Finish, -1, 1107));
				m_teachCalCurrentStep = 1;

				for (i = 0; i < m_teachCalData.Count; i += 1)
				{
					// Every step, None and Finish included, is marked complete if the
					// calibration's points were already taught. That lets Next move on at once.
					m_teachCalData[i].Complete = calib.PointsTaught;
				}

				this.btnNext.Enabled = calib.PointsTaught;

				// Set the text                
				this.UpdateCalTeachPromptCalPoints();
			}
			else
			{
				if (m_picDisplayImageFile != null)
				{
					m_picDisplayImageFile.Visible = false;
				}

				// The teaching flag is cleared first. In TeachPoints mode the method returns here,
				// skipping the arm and tool restore and the control toggles below.
				Vision.TeachingCalPoints = false;

				if (m_mode == EModes.TeachPoints)
					return;

				calib.RestoreArmToolLocal();
				tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Cal];
				if (cmbSeq.Items.Count > 0)
				{
					// The current sequence is re-read by the combo's text, and its camera becomes
					// the current camera.
					Vision.CurrentSequence = Vision[cmbSeq.Text];
				}

				if (Vision.CurrentSequence != null)
					Vision.CurrentCamera = Vision.CurrentSequence.Camera;
			}

			// The teach points box replaces the run box while teaching. The Seq, Obj and Cal tabs
			// and the image graphics stay disabled until teaching ends.
			this.gboxTeachPoints.Visible = show;
			this.gboxRun.Visible = !show;
			this.ShowPrompt(show);
			this.tabVision.Tabs[(int)ETabIndex.Seq].Enabled = !show;
			this.tabVision.Tabs[(int)ETabIndex.Obj].Enabled = !show;
			this.tabVision.Tabs[(int)ETabIndex.Cal].Enabled = !show;
			this.picVision.GraphicsEnabled = !show;
		}
	}
}

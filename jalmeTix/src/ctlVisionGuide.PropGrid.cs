using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{
		/// <summary>
		/// A property grid (not a results grid).
		/// </summary>
		private void InitPropGrid(AxPropGrid70.AxPropGrid propGrid)
		{
			this.InitPropGrid(propGrid, false);
		}

		/// <summary>
		/// Display the most recently added sequence.
		/// </summary>
		private void AppendSequenceList()
		{
			// The new sequence is taken to be the last one; the list is sorted, so Add returns
			// the index it got.
			int nItem = Vision.Sequences.Count;
			cmbSeq.SelectedIndex = cmbSeq.Items.Add(new SListItem(Vision[nItem].Name, nItem));
			tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Seq];
			EnableVisButtons(true);
		}

		/// <summary>
		/// Makes the selected sequence current and loads its properties, results, steps and
		/// objects. A file image source is snapped once and shown frozen.
		/// </summary>
		private void cmbSeq_SelectedIndexChanged(object sender, EventArgs e)
		{
			CVisionSequence seq = null;

			if (cmbSeq.SelectedIndex < 0 || (bool)cmbSeq.Tag)
				return;

			seq = GetSelectedSequence();
			if (Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
				Vision.CurrentSequence.CurrentObject.CloseTeachWindow();

			Vision.CurrentSequence = seq;
			Vision.CurrentCamera = seq.Camera;
			picVision.HideSizeHandles();
			picVision.Mouse.ActiveObject = 0;

			LoadSeqProps(false);
			LoadSeqResults();
			LoadObjectList(0);
			LoadStepGrid();
			btnStep.Enabled = seq.Objects.Count > 0;

			if (!m_initializing && VideoEnabled && !m_showingModel)
			{
				if (seq.ImageSource == CVisionSequence.EImageSource.File)
				{
					seq.Snapshot();
					picVision.ShowLive = false;
					picVision.NewVideoReady = true;
				}
				else
					picVision.ShowLive = !IsToolbarItemChecked("Freeze");
			}
			UpdateHistoButton();
			UpdateStatsButton();
		}

		/// <summary>
		/// Fills the sequence property grid from the current sequence, the same way LoadCalProps
		/// fills the calibration grid.
		/// </summary>
		private void LoadSeqProps(bool preserveSelection)
		{
			int i;
			int row = dgSeqProps.Row;

			Vision.CurrentSequence.GetGUIProps(m_seqProps, EPropertyMode.GUI);
			dgSeqProps.AllowRedraw = false;
			dgSeqProps.RemoveAllProps();
			for (i = 0; i < m_seqProps.Count; i += 1)
				AddGridRow(dgSeqProps, m_seqProps, i);
			if (preserveSelection && row >= 0 && row < m_seqProps.Count)
				dgSeqProps.Row = row;
			dgSeqProps.AllowRedraw = true;
		}

		/// <summary>
		/// Fills the object property and result grids from the object of this step.
		/// </summary>
		private void InitObjProps(int step)
		{
			int i;
			int row = dgObjProps.Row;
			CVisionObject obj = Vision.CurrentSequence[step];

			obj.GetGUIProps(m_objProps, EPropertyMode.GUI);
			dgObjProps.AllowRedraw = false;
			dgObjProps.RemoveAllProps();
			for (i = 0; i < m_objProps.Count; i += 1)
				AddGridRow(dgObjProps, m_objProps, i);
			if (row >= 0 && row < m_objProps.Count)
				dgObjProps.Row = row;
			dgObjProps.AllowRedraw = true;

			obj.GetGUIResults(m_objResults);
			dgObjResults.AllowRedraw = false;
			dgObjResults.RemoveAllProps();
			for (i = 0; i < m_objResults.Count; i += 1)
			{
				dgObjResults.AddProperty(m_objResults[i].PropName, "", (PropGrid70.pgValueStyle)m_objResults[i].ValueStyle);
				dgObjResults.set_ValueForeColor(i, (uint)ColorTranslator.ToOle(Color.DarkBlue));
				dgObjResults.set_ValueUnits(i, m_objResults[i].PropUnits);
			}
			dgObjResults.AllowRedraw = true;
		}

		/// <summary>
		/// Adds row i of props to a property grid: child rows show their short name.
		/// </summary>
		private void AddGridRow(AxPropGrid70.AxPropGrid grid, CVisProperties props, int i)
		{
			CMyPropertyData data;
			grid.AddProperty(props[i].IsChild ? props[i].PropName : props[i].PropFullName, props[i].ValueText, (PropGrid70.pgValueStyle)props[i].ValueStyle);
			grid.set_ValueEditStyle(i, (PropGrid70.pgEditStyle)props[i].EditStyle);
			grid.set_ValueMaxChars(i, props[i].MaxChars);
			grid.set_ValueSpecialChars(i, props[i].SpecialChars);
			grid.set_ValueUnits(i, props[i].PropUnits);
			grid.set_ValueForeColor(i, (uint)ColorTranslator.ToOle(Color.DarkBlue));
			grid.set_IsParent(i, props[i].IsParent);
			grid.set_IsChild(i, props[i].IsChild);
			data = props.GetData(props[i].PropCode);
			grid.set_ValueChanged(i, data != null && data.Changed);
			grid.set_ValueIsDefault(i, props[i].IsDefaultValue);
		}

		/// <summary>
		/// Sets the property of target named by the row's full name from the text the grid
		/// gives: the value of the choice of that name where the row offers choices, otherwise
		/// the text in the property's type. Shows the error and returns false when it is refused.
		/// </summary>
		private bool SetPropFromGrid(object target, CMyProperty prop, string text)
		{
			string msg = null;
			PropertyInfo info = target.GetType().GetProperty(prop.PropFullName);
			try
			{
				object value;
				if (info == null || !info.CanWrite)
					throw new ArgumentException(prop.PropFullName);
				if (info.PropertyType == typeof(string))
					value = text;
				else if (prop.HasChoices)
				{
					value = prop.GetChoiceValue(text);
					if (value == null)
						throw new ArgumentException(text);
				}
				else if (info.PropertyType.IsEnum)
					value = Enum.Parse(info.PropertyType, text, true);
				else
					value = Convert.ChangeType(text, info.PropertyType, CultureInfo.CurrentCulture);
				info.SetValue(target, value, null);
			}
			catch (TargetInvocationException ex)
			{
				msg = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
			}
			catch (Exception)
			{
				msg = Vision.RCIF.GetErrorMsg(7509);
			}
			if (msg != null)
			{
				Utils.MsgBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			Vision.Changed = true;
			return true;
		}

		private void MarkChanged(CVisProperties props, int row)
		{
			CMyPropertyData data = props.GetData(props[row].PropCode);
			if (data != null)
				data.Changed = true;
		}

		private void dgSeqProps_VerifyChoice(object sender, AxPropGrid70._DPropGridEvents_VerifyChoiceEvent e)
		{
			if (Vision.CurrentSequence == null || e.propNum < 0 || e.propNum >= m_seqProps.Count ||
				CheckRunMode() || Vision.CheckReadOnly() || Vision.CheckSequenceRunning())
			{
				e.choiceOK = false;
				return;
			}
			if (!SetPropFromGrid(Vision.CurrentSequence, m_seqProps[e.propNum], e.newChoice))
			{
				e.choiceOK = false;
				return;
			}
			MarkChanged(m_seqProps, e.propNum);
			LoadSeqProps(true);
			Vision.CurrentCamera = Vision.CurrentSequence.Camera;
			picVision.NewVideoReady = true;
		}

		private void dgObjProps_VerifyChoice(object sender, AxPropGrid70._DPropGridEvents_VerifyChoiceEvent e)
		{
			CVisionObject obj = Vision.CurrentSequence == null ? null : Vision.CurrentSequence.CurrentObject;
			if (obj == null || e.propNum < 0 || e.propNum >= m_objProps.Count ||
				CheckRunMode() || Vision.CheckReadOnly() || Vision.CheckSequenceRunning())
			{
				e.choiceOK = false;
				return;
			}
			if (!SetPropFromGrid(obj, m_objProps[e.propNum], e.newChoice))
			{
				e.choiceOK = false;
				return;
			}
			MarkChanged(m_objProps, e.propNum);
			// A value may add or remove rows (an operation, the number to find), so the grids
			// are built again.
			InitObjProps(obj.StepNumber);
			UpdateObjResultsTitle(obj.StepNumber);
			UpdateObjectResults();
			cmbObj.Items[obj.StepNumber - 1] = MakeObjectListItem(obj.StepNumber);
			LoadStepGrid();
			picVision.PaintImage();
		}

		private void dgCalProps_VerifyChoice(object sender, AxPropGrid70._DPropGridEvents_VerifyChoiceEvent e)
		{
			CCalib calib = Vision.CurrentCalib;
			if (calib == null || e.propNum < 0 || e.propNum >= m_calProps.Count ||
				CheckRunMode() || Vision.CheckReadOnly())
			{
				e.choiceOK = false;
				return;
			}
			if (!SetPropFromGrid(calib, m_calProps[e.propNum], e.newChoice))
			{
				e.choiceOK = false;
				return;
			}
			MarkChanged(m_calProps, e.propNum);
			LoadCalProps(true);
			UpdateCalResults();
		}

		/// <summary>
		/// Stores a value the code changed (not the user) in the row of this full name and
		/// shows it; changed marks the row as edited.
		/// </summary>
		private void UpdatePropGridValue(CVisProperties props, AxPropGrid70.AxPropGrid grid, string propFullName, object value, bool changed)
		{
			CMyProperty prop = props[propFullName];
			if (prop == null)
				return;
			prop.PropValue = value;
			if (value is Color)
				prop.ValueText = Utils.GetGUIColorName((Color)value);
			else if (prop.HasChoices)
				prop.ValueText = prop.GetChoiceName(value);
			else if (value is double)
				prop.ValueText = ((double)value).ToString("0.000");
			else
				prop.ValueText = value.ToString();
			grid.set_Value(prop.Index, prop.ValueText);
			if (changed)
			{
				CMyPropertyData data = props.GetData(prop.PropCode);
				if (data != null)
					data.Changed = true;
				grid.set_ValueChanged(prop.Index, true);
			}
			grid.set_ValueIsDefault(prop.Index, prop.IsDefaultValue);
		}

		/// <summary>
		/// Moves the search or model window of the current object by delta pixels: propCode is
		/// its Left or Top.
		/// </summary>
		private void MoveWin(EVisionProps propCode, int delta)
		{
			MoveXY(propCode, delta);
		}

		/// <summary>
		/// Adds delta to the position property propCode of the current object (the arrow keys).
		/// A position the object refuses is left as it was.
		/// </summary>
		private void MoveXY(EVisionProps propCode, int delta)
		{
			CVisionObject obj = Vision.CurrentSequence.CurrentObject;
			CMyProperty prop = m_objProps.GetPropertyByPropCode((int)propCode);
			if (obj == null || prop == null)
				return;
			PropertyInfo info = obj.GetType().GetProperty(prop.PropFullName);
			if (info == null || !info.CanWrite)
				return;
			try
			{
				double value = Convert.ToDouble(info.GetValue(obj, null)) + delta;
				info.SetValue(obj, Convert.ChangeType(value, info.PropertyType), null);
			}
			catch (TargetInvocationException)
			{
				return;
			}
			Vision.Changed = true;
			MarkChanged(m_objProps, prop.Index);
			RefreshObjProps();
			picVision.PaintImage();
		}

		/// <summary>
		/// The video size changed (another camera or resolution): the display is laid out again.
		/// </summary>
		private void VideoSizeChanged(object sender, CVision.VideoSizeChangedEventArgs e)
		{
			splitContainer1_Panel1_Resize(this, EventArgs.Empty);
		}

		/// <summary>
		/// Connects to the controller and fills the jog tab from its jog settings. Returns false
		/// when there is no connection.
		/// </summary>
		private bool InitJogTab()
		{
			int i;

			if (!Vision.RCIF.ConnectToController(true))
				return false;

			m_initializing = true;
			Vision.RCIF.FillJogModeCombo(cmbJogMode);
			for (i = 0; i < cmbJogMode.Items.Count; i++)
			{
				if (((SListItem)cmbJogMode.Items[i]).Value == Vision.RCIF.JogMode)
				{
					cmbJogMode.SelectedIndex = i;
					break;
				}
			}
			if (cmbSpeed.Items.Count == 0)
			{
				cmbSpeed.Items.Add("Low");
				cmbSpeed.Items.Add("High");
			}
			cmbSpeed.SelectedIndex = (Vision.RCIF.JogSpeed > 0) ? 1 : 0;
			// 0 continuous, 1 long, 2 medium, 3 short, as UpdateJogDistances stores them.
			switch (Vision.RCIF.JogDistSelection)
			{
				case 0: optJogDistContinuous.Checked = true; break;
				case 1: optJogDistLong.Checked = true; break;
				case 2: optJogDistMedium.Checked = true; break;
				default: optJogDistShort.Checked = true; break;
			}
			UpdateJogDistances();
			m_jogDistChanged = false;
			UpdateJogPrefs();
			m_initializing = false;
			return true;
		}

		/// <summary>
		/// Fills the arm, tool and local lists of the current robot and makes one free-joint
		/// check box (J1, J2, ...) per joint.
		/// </summary>
		private void InitRobotControls()
		{
			int nCurRobot = 0, nCurArm = 0, nCurTool = 0, nCurLocal = 0;
			bool canMotorOn = false, hasCalibMark = false, isMotorOn = false, isHighSpeed = false;
			bool[] isFree = null;
			int i;

			Vision.RCIF.FillArmCombo(cmbArm);
			Vision.RCIF.FillToolCombo(cmbTool);
			Vision.RCIF.FillLocalCombo(cmbLocal);

			if (m_chkFreeJoints != null)
			{
				for (i = 0; i < m_chkFreeJoints.Length; i++)
				{
					gboxFreeJoints.Controls.Remove(m_chkFreeJoints[i]);
					m_chkFreeJoints[i].Dispose();
				}
			}
			Vision.RCIF.GetRobotStatus(ref nCurRobot, ref nCurArm, ref nCurTool, ref nCurLocal, ref canMotorOn, ref hasCalibMark, ref isMotorOn, ref isHighSpeed, ref isFree);
			m_chkFreeJoints = new ecCheckBox[(isFree == null) ? 0 : isFree.Length];
			for (i = 0; i < m_chkFreeJoints.Length; i++)
			{
				m_chkFreeJoints[i] = new ecCheckBox();
				m_chkFreeJoints[i].Text = string.Format("J{0}", i + 1);
				m_chkFreeJoints[i].Location = new Point(8 + (i / 4) * 56, 20 + (i % 4) * 24);
				m_chkFreeJoints[i].Size = new Size(52, 20);
				m_chkFreeJoints[i].CheckedChanged += new EventHandler(chkJointFree_CheckedChanged);
				gboxFreeJoints.Controls.Add(m_chkFreeJoints[i]);
			}
		}
	}
}

/*
 * Holds part-feeder settings and the form that edits them. SPartFeedCal carries one calibration
 * action's numbers, CPartFeedPart carries one part's full settings plus a bit-packed calibration
 * status, and CPartFeedParts keeps the parts in a 1-based list whose PartNumber fields follow list
 * position. The form's handlers look up the selected part through
 * AppMain.PartFeeding.Parts[m_currPartIndex] and report edits through DataChanged. Loading reloads
 * the parts, fills the fixed lists and the tree while m_loading is set, then clears the flag and
 * selects the first part. Closing is cancelled while IsApplyRestoreNeeded returns true.
 */
namespace beldaTo
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using beldaNor;

	/// <summary>
	/// Settings for one calibration action: amplitude, duration, frequency and speed, tagged with a
	/// name. A new instance starts with Duration 1 and the other numbers at 0.
	/// </summary>
	internal class SPartFeedCal
	{
		public int Amplitude;

		public int Duration;

		public int Frequency;

		public int Speed;

		public string Name;

		/// <summary>
		/// Name is set only here, so each holder keeps the label it was built with.
		/// </summary>
		public SPartFeedCal(string name)
			: base()
		{
			Name = name;
			Amplitude = 0;
			Duration = 1;
			Frequency = 0;
			Speed = 0;
		}

		/// <summary>
		/// Copies the four numbers but not Name, so CalFlip keeps the label "Flip" even after
		/// copying from another instance.
		/// </summary>
		public void Copy(SPartFeedCal srcCal)
		{
			Amplitude = srcCal.Amplitude;
			Duration = srcCal.Duration;
			Frequency = srcCal.Frequency;
			Speed = srcCal.Speed;
		}
	}

	/// <summary>
	/// Plain record of calibration result values as integers, with no logic. Every field starts at
	/// zero.
	/// </summary>
	internal class SPartFeedCalResults
	{
		public int BackAmp;

		public int BackFreq;

		public int BackSpeed;

		public int CenteringL;

		public int CenteringS;

		public int DetectedPartNum;

		public int ErrorCode;

		public int EventID;

		public int Flag;

		public int FlipAmp;

		public int FlipDuration;

		public int FlipFreq;

		public int ForwardAmp;

		public int ForwardFreq;

		public int ForwardSpeed;

		public int LongAxisAmp;

		public int LongAxisFreq;

		public int PartID;

		public int PreSeparationL;

		public int PreSeparationS;

		public int SeparationDuration;

		public int ShortAxisAmp;

		public int ShortAxisFreq;
	}

	internal class CPartFeedPart
	{
		public SPartFeedCal CalCenteringLong;

		public SPartFeedCal CalCenteringShort;

		public SPartFeedCal CalPreSeparationLong;

		public SPartFeedCal CalPreSeparationShort;

		public SPartFeedCal CalSeparation;

		public SPartFeedCal CalShiftBackward;

		public SPartFeedCal CalShiftForward;

		public SPartFeedCal CalFlip;

		public int Act1Balance;

		public int Act2Balance;

		public int Act3Balance;

		public int Act4Balance;

		public int BacklightBrightness;

		public int CalibrationErrorCode;

		public int CalibrationStatus;

		public bool CanReadDefaultFreqs;

		public bool CenteringAction;

		public int CenteringDistance;

		public int CorrectMaxNum;

		public int CorrectMaxNumFactor;

		public int DefaultCenterLongFreq;

		public int DefaultCenterShortFreq;

		public int DefaultShiftBackwardFreq;

		public int DefaultShiftForwardFreq;

		public int DefaultShiftLeftFreq;

		public int DefaultShiftRightFreq;

		public int DefaultFlipFreq;

		public string Description;

		public bool Enabled;

		public int FeederNumber;

		public int FeederOrientation;

		public bool FlipRequired;

		public int HopperSupplyPartNum;

		public string Name;

		public int PartArea;

		public int PartNumber;

		public EPartFeedPickArea PickArea;

		public double PickV;

		public double PickW;

		public double PickZ;

		public int RobotLocal;

		public int RobotNumber;

		public int SlavePart1;

		public int SlavePart2;

		public int SlavePart3;

		public int SlavePart4;

		public EPartFeedSupplyMethod SupplyMethod;

		public bool UseBackLight;

		public bool UseFrontLight;

		public bool UseVisionCallback;

		public string VisSeqName;

		public string VisObjName;

		public string VisBackObjName;

		public string VisOverlapObjName;

		public string VisCalSeqName;

		public string VisCalObjName;

		public int WaitTimeForPartStop;

		/// <summary>
		/// A new part gets working defaults. PartNumber and FeederOrientation stay 0 until set
		/// elsewhere, for example by CPartFeedParts.Add. Each of the eight calibration holders is
		/// its own instance, so Copy and CopyCal can write into them without two parts sharing one
		/// object.
		/// </summary>
		public CPartFeedPart()
			: base()
		{
			Act1Balance = 85;
			Act2Balance = 85;
			Act3Balance = 85;
			Act4Balance = 85;
			BacklightBrightness = 100;
			CalibrationErrorCode = 0;
			CalibrationStatus = 0;
			CanReadDefaultFreqs = false;
			CenteringAction = false;
			CenteringDistance = 1;
			CorrectMaxNum = 0;
			CorrectMaxNumFactor = 35;
			DefaultCenterLongFreq = 49;
			DefaultCenterShortFreq = 56;
			DefaultShiftBackwardFreq = 66;
			DefaultShiftForwardFreq = 66;
			DefaultShiftLeftFreq = 66;
			DefaultShiftRightFreq = 66;
			DefaultFlipFreq = 52;
			// Every text field starts as the empty string rather than null.
			string empty = string.Empty;
			Name = empty;
			Description = empty;
			Enabled = false;
			FeederNumber = 1;
			FlipRequired = false;
			HopperSupplyPartNum = 10;
			PartArea = 0;
			PickArea = EPartFeedPickArea.Anywhere;
			PickV = 0;
			PickW = 0;
			PickZ = 0;
			RobotLocal = 0;
			RobotNumber = 0;
			SlavePart1 = 0;
			SlavePart2 = 0;
			SlavePart3 = 0;
			SlavePart4 = 0;
			SupplyMethod = EPartFeedSupplyMethod.SupplyWhenEmpty;
			UseBackLight = true;
			UseFrontLight = false;
			UseVisionCallback = false;
			WaitTimeForPartStop = 300;
			VisSeqName = empty;
			VisObjName = empty;
			VisBackObjName = empty;
			VisOverlapObjName = empty;
			VisCalSeqName = empty;
			VisCalObjName = empty;
			CalCenteringLong = new SPartFeedCal("CenteringLong");
			CalCenteringShort = new SPartFeedCal("CenteringShort");
			CalPreSeparationLong = new SPartFeedCal("PreSeparationLong");
			CalPreSeparationShort = new SPartFeedCal("PreSeparationShort");
			CalSeparation = new SPartFeedCal("Separation");
			CalShiftBackward = new SPartFeedCal("ShiftBackward");
			CalShiftForward = new SPartFeedCal("ShiftForward");
			CalFlip = new SPartFeedCal("Flip");
		}

		/// <summary>
		/// Copies field by field into this existing object, including PartNumber, so the target
		/// takes the source's number. Calibration status, error code and the eight action settings
		/// are copied through CopyCal.
		/// </summary>
		public void Copy(CPartFeedPart srcPart)
		{
			Act1Balance = srcPart.Act1Balance;
			Act2Balance = srcPart.Act2Balance;
			Act3Balance = srcPart.Act3Balance;
			Act4Balance = srcPart.Act4Balance;
			BacklightBrightness = srcPart.BacklightBrightness;
			CenteringAction = srcPart.CenteringAction;
			CenteringDistance = srcPart.CenteringDistance;
			CorrectMaxNum = srcPart.CorrectMaxNum;
			CorrectMaxNumFactor = srcPart.CorrectMaxNumFactor;
			DefaultCenterLongFreq = srcPart.DefaultCenterLongFreq;
			DefaultCenterShortFreq = srcPart.DefaultCenterShortFreq;
			DefaultShiftBackwardFreq = srcPart.DefaultShiftBackwardFreq;
			DefaultShiftForwardFreq = srcPart.DefaultShiftForwardFreq;
			DefaultShiftLeftFreq = srcPart.DefaultShiftLeftFreq;
			DefaultShiftRightFreq = srcPart.DefaultShiftRightFreq;
			DefaultFlipFreq = srcPart.DefaultFlipFreq;
			Description = srcPart.Description;
			Enabled = srcPart.Enabled;
			FeederNumber = srcPart.FeederNumber;
			FeederOrientation = srcPart.FeederOrientation;
			FlipRequired = srcPart.FlipRequired;
			HopperSupplyPartNum = srcPart.HopperSupplyPartNum;
			Name = srcPart.Name;
			PartArea = srcPart.PartArea;
			PartNumber = srcPart.PartNumber;
			PickArea = srcPart.PickArea;
			PickV = srcPart.PickV;
			PickW = srcPart.PickW;
			PickZ = srcPart.PickZ;
			RobotLocal = srcPart.RobotLocal;
			RobotNumber = srcPart.RobotNumber;
			SlavePart1 = srcPart.SlavePart1;
			SlavePart2 = srcPart.SlavePart2;
			SlavePart3 = srcPart.SlavePart3;
			SlavePart4 = srcPart.SlavePart4;
			SupplyMethod = srcPart.SupplyMethod;
			UseBackLight = srcPart.UseBackLight;
			UseFrontLight = srcPart.UseFrontLight;
			UseVisionCallback = srcPart.UseVisionCallback;
			VisSeqName = srcPart.VisSeqName;
			VisObjName = srcPart.VisObjName;
			VisBackObjName = srcPart.VisBackObjName;
			VisOverlapObjName = srcPart.VisOverlapObjName;
			VisCalSeqName = srcPart.VisCalSeqName;
			VisCalObjName = srcPart.VisCalObjName;
			WaitTimeForPartStop = srcPart.WaitTimeForPartStop;
			// The calibration holders are filled by value, not reassigned, so the target never
			// shares SPartFeedCal objects with the source.
			CopyCal(srcPart);
		}

		/// <summary>
		/// Copies only calibration state: status bits, error code, CorrectMaxNum and the numbers of
		/// the eight actions. The names of the target's holders are left unchanged.
		/// </summary>
		public void CopyCal(CPartFeedPart srcPart)
		{
			CalibrationErrorCode = srcPart.CalibrationErrorCode;
			CalibrationStatus = srcPart.CalibrationStatus;
			CorrectMaxNum = srcPart.CorrectMaxNum;
			CalCenteringLong.Copy(srcPart.CalCenteringLong);
			CalCenteringShort.Copy(srcPart.CalCenteringShort);
			CalPreSeparationLong.Copy(srcPart.CalPreSeparationLong);
			CalPreSeparationShort.Copy(srcPart.CalPreSeparationShort);
			CalSeparation.Copy(srcPart.CalSeparation);
			CalShiftForward.Copy(srcPart.CalShiftForward);
			CalShiftBackward.Copy(srcPart.CalShiftBackward);
			CalFlip.Copy(srcPart.CalFlip);
		}

		/// <summary>
		/// Reads one bit of CalibrationStatus. Bit 0 is All, 1 Frequency, 2 Amplitude, 3
		/// OptimumNumOfParts, 4 Shifting, 5 Flip, 6 Separation, 7 Centering, 8 PartArea. Any other
		/// calType returns false. Example: a status of 129 gives true for All and Centering and
		/// false for Frequency.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetCalComplete(EPartFeedCalType calType)
		{
			bool complete = false;
			switch (calType)
			{
			case EPartFeedCalType.All:
				complete = (CalibrationStatus & 1) != 0;
				break;
			case EPartFeedCalType.Centering:
				complete = ((CalibrationStatus >> 7) & 1) != 0;
				break;
			case EPartFeedCalType.Separation:
				complete = ((CalibrationStatus >> 6) & 1) != 0;
				break;
			case EPartFeedCalType.Shifting:
				complete = ((CalibrationStatus >> 4) & 1) != 0;
				break;
			case EPartFeedCalType.Flip:
				complete = ((CalibrationStatus >> 5) & 1) != 0;
				break;
			case EPartFeedCalType.OptimumNumOfParts:
				complete = ((CalibrationStatus >> 3) & 1) != 0;
				break;
			case EPartFeedCalType.Frequency:
				complete = ((CalibrationStatus >> 1) & 1) != 0;
				break;
			case EPartFeedCalType.Amplitude:
				complete = ((CalibrationStatus >> 2) & 1) != 0;
				break;
			case EPartFeedCalType.PartArea:
				complete = ((CalibrationStatus >> 8) & 1) != 0;
				break;
			}
			return complete;
		}

		/// <summary>
		/// Sets or clears the bit for calType, using the layout GetCalComplete reads, then
		/// recomputes bit 0 (All) from the other bits. Passing All changes no bit directly; it only
		/// triggers the recomputation.
		/// </summary>
		public void SetCalComplete(EPartFeedCalType calType, [MarshalAs(UnmanagedType.U1)] bool complete)
		{
			switch (calType)
			{
			case EPartFeedCalType.Centering:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 128;
				}
				else
				{
					// -129 is the bitwise complement of 128, so this clears bit 7 and leaves every
					// other bit as it was. The other negative masks below follow the same pattern.
					CalibrationStatus = CalibrationStatus & -129;
				}
				break;
			}
			case EPartFeedCalType.Separation:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 64;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -65;
				}
				break;
			}
			case EPartFeedCalType.Shifting:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 16;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -17;
				}
				break;
			}
			case EPartFeedCalType.Flip:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 32;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -33;
				}
				break;
			}
			case EPartFeedCalType.OptimumNumOfParts:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 8;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -9;
				}
				break;
			}
			case EPartFeedCalType.Frequency:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 2;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -3;
				}
				break;
			}
			case EPartFeedCalType.Amplitude:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 4;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -5;
				}
				break;
			}
			case EPartFeedCalType.PartArea:
			{
				if (complete)
				{
					CalibrationStatus = CalibrationStatus | 256;
				}
				else
				{
					CalibrationStatus = CalibrationStatus & -257;
				}
				break;
			}
			}

			// Bit 0 is set only when these bits are all set: Frequency, Amplitude, PartArea,
			// OptimumNumOfParts and Separation. Shifting must also be set unless PickArea is
			// Anywhere, Flip unless FlipRequired is false, and Centering unless CenteringAction is
			// false. Example: a status of 334 (bits 1, 2, 3, 6 and 8), with PickArea Anywhere and
			// FlipRequired and CenteringAction both false, becomes 335.
			int num = CalibrationStatus;
			bool flag = false;
			if (((num >> 1) & 1) != 0)
			{
				if (((num >> 2) & 1) != 0)
				{
					if (((num >> 8) & 1) != 0)
					{
						if (((num >> 3) & 1) != 0)
						{
							if (((num >> 4) & 1) != 0 || PickArea == EPartFeedPickArea.Anywhere)
							{
								if (((num >> 5) & 1) != 0 || !FlipRequired)
								{
									if (((num >> 6) & 1) != 0)
									{
										// GetCalComplete reads CalibrationStatus, which still
										// equals num at this point, so this tests bit 7 of num.
										if (GetCalComplete(EPartFeedCalType.Centering) || !CenteringAction)
										{
											flag = true;
										}
									}
								}
							}
						}
					}
				}
			}
			// Bit 0 is rewritten on every call, so it always reflects the rule above, whatever it
			// held before.
			if (flag)
			{
				CalibrationStatus = num | 1;
			}
			else
			{
				CalibrationStatus = num & -2;
			}
		}
	}

	/// <summary>
	/// Ordered list of parts, addressed from 1. Add and Delete keep each part's PartNumber equal to
	/// its 1-based position.
	/// </summary>
	internal class CPartFeedParts
	{
		private System.Collections.Generic.List<CPartFeedPart> m_parts;

		public CPartFeedParts()
			: base()
		{
			m_parts = new System.Collections.Generic.List<CPartFeedPart>();
		}

		/// <summary>
		/// Valid indexes run from 1 to Count. Any other index, such as 0 or Count+1, returns null
		/// instead of throwing.
		/// </summary>
		public CPartFeedPart this[int index]
		{
			get
			{
				CPartFeedPart result;
				if (index > 0 && index <= m_parts.Count)
				{
					result = m_parts[index - 1];
				}
				else
				{
					result = null;
				}
				return result;
			}
		}

		public int Count => m_parts.Count;

		/// <summary>
		/// Stamps the part with the new count, which is its 1-based position. Adding to a list of 2
		/// parts gives PartNumber 3.
		/// </summary>
		public void Add(CPartFeedPart newPart)
		{
			m_parts.Add(newPart);
			CPartFeedPart cPartFeedPart;
			cPartFeedPart = newPart;
			int partNumber;
			partNumber = m_parts.Count;
			cPartFeedPart.PartNumber = partNumber;
		}

		/// <summary>
		/// Takes a 1-based index. After the removal, the remaining parts are renumbered from 1 so
		/// the numbers stay contiguous. Deleting part 2 of 4 turns old parts 3 and 4 into 2 and 3.
		/// </summary>
		public void Delete(int index)
		{
			// Converts to the list's 0-based index. An index outside 1..Count makes the List
			// indexer throw ArgumentOutOfRangeException.
			index = index - 1;
			if (m_parts[index] is IDisposable)
			{
				((IDisposable)m_parts[index]).Dispose();
			}
			m_parts.RemoveAt(index);

			int num;
			num = 0;
			if (num < m_parts.Count)
			{
				do
				{
					int num2;
					num2 = num + 1;
					CPartFeedPart cPartFeedPart;
					cPartFeedPart = m_parts[num];
					int partNumber;
					partNumber = num2;
					cPartFeedPart.PartNumber = partNumber;
					num = num2;
				}
				while (num < m_parts.Count);
			}
		}

		/// <summary>
		/// Disposes each part that implements IDisposable, then empties the list. The PartNumber
		/// values on the removed objects are left as they were.
		/// </summary>
		public void RemoveAll()
		{
			int num;
			num = 0;
			if (num < m_parts.Count)
			{
				do
				{
					if (m_parts[num] is IDisposable)
					{
						((IDisposable)m_parts[num]).Dispose();
					}
					num++;
				}
				while (num < m_parts.Count);
			}
			m_parts.Clear();
		}
	}

	internal partial class frmPartFeedingConfig : Form
	{
		/// <summary>
		/// Fixed tab page indexes, from general at 0 to supply at 6.
		/// </summary>
		static frmPartFeedingConfig()
		{
			TAB_PF_SUPPLY = 6;
			TAB_PF_LIGHTING = 5;
			TAB_PF_STATS = 4;
			TAB_PF_CAL = 3;
			TAB_PF_PICK = 2;
			TAB_PF_VISION = 1;
			TAB_PF_GENERAL = 0;
		}

		/// <summary>
		/// When checked, the hopper count shows the part's CorrectMaxNum and the box is read-only.
		/// Otherwise it shows the stored HopperSupplyPartNum and can be edited. The text is always
		/// refilled from the part, so toggling replaces anything typed but not yet stored.
		/// DataChanged runs in both cases.
		/// </summary>
		private void optSupplyAfterEmpty_CheckedChanged(object sender, EventArgs e)
		{
			int hopperSupplyPartNum;
			CPartFeedPart cPartFeedPart = AppMain.PartFeeding.Parts[m_currPartIndex];
			if (optSupplyAfterEmpty.Checked)
			{
				int correctMaxNum;
				correctMaxNum = cPartFeedPart.CorrectMaxNum;
				txtHopperNumParts.Text = correctMaxNum.ToString();
				txtHopperNumParts.Enabled = false;
			}
			else
			{
				hopperSupplyPartNum = cPartFeedPart.HopperSupplyPartNum;
				txtHopperNumParts.Text = hopperSupplyPartNum.ToString();
				txtHopperNumParts.Enabled = true;
			}

			DataChanged(this, null);
		}

		/// <summary>
		/// Reloads the parts from the project file, so edits dropped at an earlier closing do not
		/// come back, fills the fixed lists and the tree, and selects the first part.
		/// </summary>
		private void frmPartFeedingConfig_Load(object sender, EventArgs e)
		{
			// Set during setup so that handlers which test m_loading, such as the robot handler,
			// ignore the list fills.
			m_loading = true;
			CancelButton = btnClose;
			CCaptions.LoadCaptions(Controls);
			m_vision = AppMain.VisionGuide.Vision;
			AppMain.PartFeeding.Load();
			m_partWasDeleted = false;
			// Robot items run from 1 to Count, and each item's value equals its number.
			for (int i = 1; i <= AppMain.Robots.Count; i++)
			{
				cmbRobot.Items.Add(new SListItem(i.ToString(), i));
			}
			// Only enabled feeders are listed, as their 1-based numbers, so a combo position need
			// not match a feeder number.
			for (int i = 1; i <= AppMain.Controller.PartFeeders.Count; i++)
			{
				if (AppMain.Controller.PartFeeders[i - 1].Enabled)
				{
					cmbFeeders.Items.Add(i.ToString());
				}
			}
			// The item shown as "180" carries the value 1, so the stored orientation is an index,
			// not degrees.
			cmbFeederOrientation.Items.Add(new SListItem("0", 0));
			cmbFeederOrientation.Items.Add(new SListItem("180", 1));
			cmbPickArea.Items.Add(new SListItem("Anywhere", (int)EPartFeedPickArea.Anywhere));
			cmbPickArea.Items.Add(new SListItem("A", (int)EPartFeedPickArea.AreaA));
			cmbPickArea.Items.Add(new SListItem("B", (int)EPartFeedPickArea.AreaB));
			cmbPickArea.Items.Add(new SListItem("C", (int)EPartFeedPickArea.AreaC));
			cmbPickArea.Items.Add(new SListItem("D", (int)EPartFeedPickArea.AreaD));
			// Values 1 to 5 are the calibration groups LoadCalProps shows.
			cmbCalType.Items.Add(new SListItem(CCaptions.GetCaption(5614), 1));
			cmbCalType.Items.Add(new SListItem(CCaptions.GetCaption(5619), 2));
			cmbCalType.Items.Add(new SListItem(CCaptions.GetCaption(5620), 3));
			cmbCalType.Items.Add(new SListItem(CCaptions.GetCaption(5616), 4));
			cmbCalType.Items.Add(new SListItem(CCaptions.GetCaption(5626), 5));
			InitCalGrid();
			LoadVisionLists();
			gboxGeneral.Visible = false;
			btnCalibrate.Enabled = false;
			InitTree();
			// Placed in the same parent as gboxGeneral and shown only when there are no parts.
			m_noPartLabel = new System.Windows.Forms.Label();
			m_noPartLabel.Parent = gboxGeneral.Parent;
			m_noPartLabel.Location = new System.Drawing.Point(60, 100);
			m_noPartLabel.AutoSize = false;
			m_noPartLabel.Size = new System.Drawing.Size(250, 200);
			m_noPartLabel.Text = CCaptions.GetCaption(1032);
			m_noPartLabel.Visible = (AppMain.PartFeeding.Parts.Count == 0);
			// Cleared before the first node is selected, so handlers that test m_loading do not
			// ignore that selection.
			m_loading = false;
			if (AppMain.PartFeeding.Parts.Count > 0)
			{
				btnCalibrate.Enabled = true;
				// Runs only when at least one part exists.
				treeParts.SelectedNode = treeParts.Nodes[0].Nodes[0];
			}
			// Apply and Restore start disabled because nothing has been edited yet after loading.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			Utils.MyPerformScaling(this);
		}

		private void frmPartFeedingConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IsApplyRestoreNeeded())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Lets Ctrl+C, Backspace, Ctrl+V and Ctrl+X through unchanged. Any other key that is not a
		/// digit is replaced by '\0', which drops it.
		/// </summary>
		private void txtBacklightBrightness_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			case '\u0003':
			case '\b':
			case '\u0016':
			case '\u0018':
				return;
			}
			if (!char.IsDigit(e.KeyChar))
			{
				e.KeyChar = '\0';
			}
		}

		/// <summary>
		/// Runs only when the user changes the robot, not during loading or a programmatic reset.
		/// If the part has a vision or calibration sequence name and does not use the vision
		/// callback, the user is asked before switching. On No, the previous robot is reselected.
		/// Otherwise the vision lists are reloaded for a different robot, and the change is
		/// reported.
		/// </summary>
		private void cmbRobot_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_loading && !cmbRobot.IgnoreSelectionChange)
			{
				CPartFeedPart cPartFeedPart = AppMain.PartFeeding.Parts[m_currPartIndex];
				SListItem sListItem = (SListItem)cmbRobot.SelectedItem;
				int value = sListItem.Value;
				if (cPartFeedPart.RobotNumber != value)
				{
					if (!cPartFeedPart.UseVisionCallback)
					{
						if (!string.IsNullOrEmpty(cPartFeedPart.VisSeqName) || !string.IsNullOrEmpty(cPartFeedPart.VisCalSeqName))
						{
							if (Utils.AskYesNo(CCaptions.GetCaption(5781)) == DialogResult.No)
							{
								// Set so that setting SelectedIndex below does not run this
								// handler's logic again.
								cmbRobot.IgnoreSelectionChange = true;
								for (int num = 0; num < cmbRobot.Items.Count; num++)
								{
									if (((SListItem)cmbRobot.Items[num]).Value == cPartFeedPart.RobotNumber)
									{
										cmbRobot.SelectedIndex = num;
										break;
									}
								}
								cmbRobot.IgnoreSelectionChange = false;
								return;
							}
						}
					}
					// Reloaded only when the chosen robot differs from the part's stored
					// RobotNumber.
					LoadVisionLists();
				}
				// Reached whenever the handler was not cancelled, including when the same robot is
				// picked again.
				DataChanged(this, e);
			}
		}

		private void cmbFeeders_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataChanged(this, e);
		}

		/// <summary>
		/// When disposing is true, hp runs first. base.Dispose(true) is in a finally block, so the
		/// base cleanup still runs if hp throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
		{
			if (e)
			{
				try
				{
					hp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}

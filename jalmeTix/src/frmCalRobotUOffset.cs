/*
 * Runs a four-step wizard that measures a calibration's RobotUOffset: pick a sequence and an
 * object that returns a RobotU result, run vision to get that object's RobotU, teach the robot's
 * pick position, then store the difference. The Load handler fills the combos and shows step 1;
 * the Shown handler then pumps messages and refreshes vision until m_close is set, which Cancel,
 * Finish and FormClosing do. The Next, Back and Teach handlers move m_step and call
 * UpdateStepData, which switches the message, instruction picture and visible panels for that
 * step. m_stepsTaught gates the Next button per step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using beldaNor;

namespace jalmeTix
{
	public partial class frmCalRobotUOffset : System.Windows.Forms.Form
	{
		// **************************
		// * Maintainer Methods     *
		// **************************
		private void frmCalRobotUOffset_Load(object sender, System.EventArgs e)
		{
			int i;
			CVisionSequence seq = null;

			CancelButton = btnCancel;
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(3972);	// --- Calibrate RobotUOffset ---

			//
			// Initialize variables
			//
			m_stepsTaught = new bool[5];
			// Slots 1 to 4 match step numbers; slot 0 is not used.
			System.Array.Clear(m_stepsTaught, 0, m_stepsTaught.Length);
			m_robotAtCam = new beldaNor.CRobotPoint();
			m_robotAtPick = new beldaNor.CRobotPoint();

			//
			// Initialize controls
			//
			btnBack.Enabled = false;
			btnFinish.Enabled = false;
			// Selecting the first sequence below fires cmbSeq_SelectedIndexChanged, which can turn
			// Next back on.
			btnNext.Enabled = false;
			cmbSeq.Sorted = true;
			cmbObj.Sorted = true;

			//
			// Load the sequence combo
			//
			for(i = 1; i <= m_vision.Sequences.Count; i++)
			{
				seq = m_vision[i];
				if(seq.CalIndex == m_calib.CalibNumber)
				{
					cmbSeq.Items.Add(seq.Name);
				}
			}

			if(cmbSeq.Items.Count > 0)
			{
				cmbSeq.SelectedIndex = 0;
			}

			lblSelectSeq.Text = String.Format(CCaptions.GetCaption(3973), m_calib.Name); // "Select the sequence using the calibration: " & calname

			// Stays Cancel unless Finish is clicked, so closing the form any other way reports
			// Cancel.
			m_result = System.Windows.Forms.DialogResult.Cancel;
			m_step = 1;
			UpdateStepData();
			Utils.MyPerformScaling(this);

			m_vision.Zoom = -1;
			m_vision.VideoDisplays.Add(picVision);
			picVision.Left = Utils.ScaleX(picVision.Left);
			picVision.Top = Utils.ScaleY(picVision.Top);

			this.CenterToParent();

		}

		private void frmCalRobotUOffset_Shown(object sender, System.EventArgs e)
		{

			this.EnableVideo(true);
			Utils.SetCursor(Cursors.Default);

			// This handler does not return until the form is closing. Each pass refreshes vision,
			// processes pending UI events, then sleeps 10 ms so the loop does not spin.
			while(m_close == false)
			{

				// Update vision
				if(m_vision != null)
				{

					m_vision.Update();

				}

				// Perform indefinetly
				Utils.MyDoEvents();

				// Eliminate unnecessary empty queue checking.
				System.Threading.Thread.Sleep(10);
	
			}

			
			// After the loop ends, the video display is detached from the vision object before the
			// result is set and the form closes.
			this.EnableVideo(false);
			m_vision.VideoDisplays.Remove(picVision.ID);

			this.DialogResult = m_result;
			this.Close();

		}

		private void frmCalRobotUOffset_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stops the message loop in the Shown handler.
			m_close = true;
		}

		// ---------------------------------------------------
		// EnableVideo
		// Call this function to enable/disable video
		//
		// Preconditions:
		//	None
		//
		// Postconditions:
		//	None
		// ---------------------------------------------------
		private void EnableVideo(bool enable)
		{

			if(enable == true) // We are enabling Video
			{

				// Enabling video also clears m_close, so the Shown loop keeps running after Teach
				// re-enables video.
				m_vision.ShowLive = true;
				m_close = false;
				picVision.VideoEnabled = true;
				picVision.RuntimeGraphicsOnly = true; 
				m_vision.VCls();

			}
			else // We are disabling Video
			{

				picVision.VideoEnabled = false;

			}

		}

		// ---------------------------------------------------
		// UpdateStepData
		// Update the object with settings for the current step
		//
		// Preconditions:
		//	None
		//
		// Postconditions:
		// ---------------------------------------------------
		private void UpdateStepData()
		{

			string instFile;
			string path;
			bool fileFound;
			string name;
			string ext;
			string msg;

			// Initialize variables
			name = null;
			fileFound = false;
			ext = null;
			path = null;
			instFile = null;

			switch(m_step)
			{

				case 1:
					lblMsg.Text = CCaptions.GetCaption(3906);
					name = "RobotUOffsetStep1";
					lblVision.Visible = false;
					picVision.Visible = false;
					gboxSeqObj.Visible = true;
 					btnTeach.Enabled = false;
					// Next needs both a sequence and an object, so an empty object list keeps the
					// wizard on step 1.
					btnNext.Enabled = cmbSeq.SelectedIndex >= 0 && cmbObj.SelectedIndex >= 0;
					break;

				case 2:
					// With a fixed downward camera, step 2 only runs vision; other orientations
					// first have the robot taught at the camera.
					switch(m_calib.CameraOrientation)
					{

						case CCalib.ECameraOrientation.FixedDownward:
							lblMsg.Text = CCaptions.GetCaption(3907);
							name = "RobotUOffsetStep2a";
							btnTeach.Text = CCaptions.GetCaption(855);
							break;
						
						case CCalib.ECameraOrientation.FixedUpward:
							lblMsg.Text = CCaptions.GetCaption(3908);
							name = "RobotUOffsetStep2b";
							btnTeach.Text = CCaptions.GetCaption(3460);
							break;

                        default:
                            lblMsg.Text = CCaptions.GetCaption(3909);
                            name = "RobotUOffsetStep2c";
                            btnTeach.Text = CCaptions.GetCaption(3460);
                            break;

					}

					lblVision.Visible = true;
					picVision.Visible = true;
					gboxSeqObj.Visible = false;
 					btnTeach.Enabled = true;
					break;

                case 3:
                    lblMsg.Text = CCaptions.GetCaption(3910);		// Jog the pick position to the mark then click Teach
                    name = "RobotUOffsetStep3";
                    btnTeach.Text = CCaptions.GetCaption(3460);
                    break;

				case 4:
                    lblMsg.Text = CCaptions.GetCaption(3911);
					name = "RobotUOffsetStep4";
					break;

				default:
					break;

			}

			// Steps outside 1 to 4 leave name null and keep the current picture.
			if(name != null)
			{

				// Update the picture
				ext = ".wmf";
				// Tries .wmf, then .jpg, then .bmp; for step 3 that is
				// AppImagePath\RobotUOffsetStep3.wmf first. The warning names the .wmf path even
				// though all three were tried.
				path = m_vision.RCIF.AppImagePath + "\\" + name;
				instFile = path + ext;

				fileFound = System.IO.File.Exists(instFile);
				if(fileFound == false)
				{
					instFile = path + ".jpg";
					fileFound = System.IO.File.Exists(instFile);
				}
				if(fileFound == false)
				{
					instFile = path + ".bmp";
					fileFound = System.IO.File.Exists(instFile);
				}
				if(fileFound == false) // No image found
				{

					// No image was found.
					msg = String.Format(CCaptions.GetCaption(1867), path + ext);
					Utils.MsgBox(msg, System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Warning);

				}
				else
				{

					picInstructs.Load(instFile);

				}

			}

		}


		private void btnBack_Click(object sender, EventArgs e)
		{

			// Subtract one from the step number.
			if(m_step > 1)
			{

				m_step = m_step - 1;

			}

			if(m_step == 1)
			{

				btnBack.Enabled = false;

			}

			UpdateStepData();

			btnFinish.Enabled = false;
			// Going back to a step taught earlier lets the user move forward again without
			// teaching it again.
			btnNext.Enabled = m_stepsTaught[m_step];

		}

		private void btnCancel_Click(object sender, EventArgs e)
		{

			// Cancel
			m_result = System.Windows.Forms.DialogResult.Cancel;
			m_close = true;

		}

		private void btnFinish_Click(object sender, EventArgs e)
		{

			//
			// Calculate the RobotUOffset
			//
			m_calib.RobotUOffset = m_robotAtPick.U - m_visRobotU;

			m_result = System.Windows.Forms.DialogResult.OK;
			m_close = true;

		}

		private void btnIOMon_Click(object sender, EventArgs e)
		{

			m_vision.RCIF.ShowIOMonitor();

		}

		private void btnNext_Click(object sender, EventArgs e)
		{

			// Steps never go past MAX_STEPS. Reaching step 4 enables only Finish and Back.
			if(m_step < MAX_STEPS)
			{

				m_step = m_step + 1;
				btnBack.Enabled = true;

				if(m_step == MAX_STEPS)
				{

					btnFinish.Enabled = true;
					btnNext.Enabled = false;
					btnTeach.Enabled = false;

				}
				else
				{

					btnNext.Enabled = m_stepsTaught[m_step];

				}
				UpdateStepData();

			}

		}

		private void btnTeach_Click(object sender, EventArgs e)
		{

			CVisionSequence seq = null;
			CVisionObject obj = null;
			bool accepted = false;


			switch(m_step)
			{

				case 2: //      Use the current position for the cal origin.
					// Disabled while the robot is taught and vision runs, then enabled again at
					// the end of this case.
					btnTeach.Enabled = false;

                    if(m_calib.CameraOrientation != CCalib.ECameraOrientation.FixedDownward)
                    {

                        accepted = m_vision.RCIF.TeachPoint(m_calib.RobotNumber, CCaptions.GetCaption(3903),
                               CCaptions.GetCaption(3904), m_robotAtCam);
                    }
                    else
                    {

                        // A fixed downward camera needs no robot point here, so the step goes
                        // straight to the vision run.
                        accepted = true;

                    }

                    if(accepted)
                    {

                        Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
                        this.EnableVideo(true);
                        // The sequence and object are found by the names shown in the combos.
                        seq = m_vision[cmbSeq.Text];
                        obj = seq[cmbObj.Text];
                        m_vision.CurrentSequence = seq;
                        m_vision.CurrentCamera = seq.Camera;
                        seq.Erase();

                        m_vision.PaintImage();

                        if((obj.HasModel) && (!obj.ModelOK))
                        {
                            Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                            Utils.MsgBox(CCaptions.GetCaption(1323), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            // Leaves the switch at once, so the lines after it in this case are
                            // skipped. No offset has been changed yet at this point.
                            break;
                        }


                        //
						// Calculate the RobotUOffset for the run but preserve the calculated RobotUOffset
						//
                        double ofset = m_calib.RobotUOffset;
                        // Zeroing the offset for the run keeps the current RobotUOffset out of the
                        // RobotU result. The saved value is put back after the run.
                        m_calib.RobotUOffset = 0;

                        seq.Run();

                        Utils.SetCursor(System.Windows.Forms.Cursors.Default);
						m_vision.NewVideoReady = true;


						// Only the first result of the object is used.
						if(obj.get_Found(1) == true)
						{

							m_visRobotU = obj.get_RobotU(1);
							m_stepsTaught[2] = true;
							// Moves the wizard on to step 3 directly.
							this.btnNext_Click(this, null);

						}
						else
						{

							Utils.MsgBox(CCaptions.GetCaption(1317), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

						}

						// Restores the offset even when the object was not found.
						m_calib.RobotUOffset = ofset;

					}

					// accepted is checked first, so obj, still null when teaching was refused, is
					// never read.
					if(accepted && obj.get_Found(1) == true && m_stepsTaught[m_step]) 
					{
						btnNext.Enabled = true; 
					}
					else 
					{
						btnNext.Enabled = false;
					}
					btnTeach.Enabled = true;
					EnableVideo(true);

					break;

				case  3: //      Use the current position for the cal origin.

					this.EnableVideo(true);
					seq = m_vision[cmbSeq.Text];
					seq.Erase();
					m_vision.PaintImage();

					// The taught pick position is written into m_robotAtPick. Its U is what Finish
					// uses.
					if(m_vision.RCIF.TeachPoint(m_calib.RobotNumber, CCaptions.GetCaption(3903), 
							CCaptions.GetCaption(3905), m_robotAtPick))
					{

						m_stepsTaught[3] = true;
						btnNext.Enabled = true;
						// Moves to step 4, which enables Finish.
						this.btnNext_Click(this, null);

					}

					break;

				default:

					break;

			}

		}

		private void frmCalRobotUOffset_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the form from entering its help cursor mode and shows the
			// RobotUOffset help page instead.
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.RobotUOffset);
		}

		private void frmCalRobotUOffset_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			m_vision.ShowHelp(EVisionHelpIDs.RobotUOffset);
		}

		private void cmbSeq_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			int i;
			CVisionSequence seq = null;
			CVisionObject obj = null;
			beldaNor.CMyProperties props = null;

			// Update the object combo box
			seq = m_vision[cmbSeq.Text];
			cmbObj.Items.Clear();
			props = new beldaNor.CMyProperties();

			// Objects are indexed from 1. Only objects whose GUI results include VP_ROBOTU are
			// listed, because step 2 reads RobotU from the chosen object.
			for(i = 1; i <= seq.Objects.Count; i++)
			{
				obj = seq[i];
				obj.GetGUIResults(props);
				if(props.Contains((int)EVisionProps.VP_ROBOTU))
				{
					cmbObj.Items.Add(obj.Name);
				}
			}

			if(cmbObj.Items.Count > 0)
			{
				// Setting the index fires cmbObj_SelectedIndexChanged, which marks step 1 as
				// taught.
				cmbObj.SelectedIndex = 0;
			}
			else
			{
				btnNext.Enabled = false;
			}

		}

		private void cmbObj_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any object choice completes step 1.
			m_stepsTaught[1] = true;
			btnNext.Enabled = true;
		}


		// **************************
		// * Maintainer Variables   *
		// **************************
		private CCalib m_calib = null;			// Calibration object
		/// <summary>
		/// Set by Cancel, Finish or FormClosing to end the loop in the Shown handler.
		/// </summary>
		private bool m_close;					// User closed the form
		private System.Windows.Forms.DialogResult m_result;			// Last user input
        /// <summary>
        /// Filled by TeachPoint in step 2 when the camera is not fixed downward.
        /// </summary>
        private beldaNor.CRobotPoint m_robotAtCam = null;
        private beldaNor.CRobotPoint m_robotAtPick = null;
        /// <summary>
        /// Number of the last step, where Finish becomes available.
        /// </summary>
        private const int MAX_STEPS = 4;
		private int m_step;						// Current step number
		private bool[] m_stepsTaught;			// True if the step has been taught
		private CVision m_vision;				// Vision object
        /// <summary>
        /// RobotU found by vision in step 2 with RobotUOffset set to zero.
        /// </summary>
        private double m_visRobotU;
	}
}

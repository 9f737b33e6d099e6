/*
 * Runs one vision-guided calibration or robot definition routine inside a modal dialog and closes
 * with OK or Cancel based on its result. The caller fills the public fields and then shows the
 * form. Load sizes and positions the window and marks the cycle as running. Shown routes video to
 * this form's display, runs the routine picked by CalCycleMode synchronously, and then restores
 * the display. The Abort button and any close attempt made while the cycle runs only set the abort
 * flag on the active routine's object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalmeTix
   {
   public partial class frmCalCycle : Form
      {
      #region Private Data

      /// <summary>
      /// Created in Shown only for the matching mode, so Abort can reach the running routine's
      /// abort flag.
      /// </summary>
      CEcArmSet m_armSet = null;
      CCalib m_calib = null;
      CEcDefLocal m_defLocal = null;
      /// <summary>
      /// True from Load until the routine returns; FormClosing blocks closing while it is set.
      /// </summary>
      bool m_inCycle = false;
      CEcTLSet m_tlset = null;
      CVision m_vision = null;

      #endregion Private Data

      #region Public Data

      //Data
      public ECalCycleModes CalCycleMode;
      /// <summary>
      /// Fields from here down are inputs the caller sets before showing the form; ArmLink2Dist and
      /// ArmJ2Offset are passed by ref to VArmSet and can receive values from a DefArm cycle.
      /// </summary>
      public ECalPlateTypes CalPlateType;
      public beldaNor.CRobotPoint LocalDefPoint;
      public beldaNor.CRobotPoint ToolDefPoint;
      public beldaNor.CRobotPoint RefPoint;

      public EDefArmModes DefArmMode;
      public EDefToolModes DefToolMode;
      public EDefLocalModes DefLocalMode;
      /// <summary>
      /// Zero means success and maps to DialogResult.OK; any other value maps to Cancel.
      /// </summary>
      public int ErrorCode = 0;
      public int LocalNumber;
      public int RobotNumber;
      public int OwnerHwnd = 0;
      public string SeqName = null;
      public string ObjName = null;
      public string Title = null;

      public int ArmNumber;
      public double ArmLink2Dist;
      public double ArmJ2Offset;
      public EDefArmSetModes ArmsetMode;

      public int ToolNumber;

      public double ArmRotation = 0;
      public double InitRotation = 0;
      public double FinalRotation = 0;
      public double TargetTolerance;
      public int RobotSpeed = 0;
      public int RobotAccel = 0;
      public EDefShowWarning ShowWarning;

      #endregion Public Data

      #region Constructors

      /// <summary>
      /// Stores the shared vision and calibration objects and sets defaults, so camera calibration
      /// runs unless the caller changes CalCycleMode.
      /// </summary>
      public frmCalCycle(CVision vision, CCalib calib)
         {

         m_vision = vision;
         m_calib = calib;

         CalCycleMode = ECalCycleModes.CameraCalibration;
         OwnerHwnd = 0;

         RobotNumber = -1;
         RobotSpeed = 0;
         RobotAccel = 0;
         Title = null;

         InitializeComponent();
         }

      #endregion Constructors

      /// <summary>
      /// Runs SeqName, reads the tool X and Y for ObjName from the vision result, and writes them
      /// into ToolDefPoint; returns 0 on success or the first nonzero code.
      /// </summary>
      int DefToolWithUpCal()
         {
         CVisionSequence seq = null;
         int rslt = 0;
         string[] words = null;
         CVisionObject obj = null;

         words = null;
         rslt = 0;
         seq = m_vision[SeqName];
         obj = seq[ObjName];
         m_vision.CurrentCamera = seq.Camera;
         m_vision.CurrentSequence = seq;
         rslt = seq.Run();
         if (rslt == 0)
            {
            string ret = null;
            // The reply is a comma-separated string; for example "1,12.5,-3.0" gives X=12.5 and
            // Y=-3.0, while a first field of "0" is treated as a failure.
            rslt = m_vision.VGet(seq.Name, obj.Name, EVisionProps.VP_ROBOTTOOLXYU, 1, ref ret);
            if (rslt == 0)
               {
               char[] separators = new char[1];
               separators[0] = ',';
               words = ret.Split(separators);

               if (words[0] == "0")
                  {
                  // Fixed nonzero code, so the dialog ends with Cancel and ToolDefPoint is left
                  // unchanged.
                  return 7576;
                  }
               else
                  {
                  // ToolDefPoint must already be set by the caller; it is cleared so only X and Y
                  // come from this result.
                  ToolDefPoint.ClearData();
                  ToolDefPoint.X = Double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
                  ToolDefPoint.Y = Double.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture);
                  }
               }
            }
         //show image with point graphic for 3 seconds
         btnAbort.Enabled = false;
         // Reached on every path that does not return early, including a failed Run or VGet, so
         // the image stays visible; Abort stays disabled.
         beldaNor.Utils.Delay(3000);
         return rslt;
         }
      private void frmCalCycle_Load(object sender, EventArgs e)
         {
         beldaNor.CCaptions.LoadCaptions(Controls);
         // A caller-supplied Title takes priority over the stored caption.
         if (Title != null)
            {
            Text = Title;
            }
         else
            {
            Text = beldaNor.CCaptions.GetCaption(1210);
            }

         CancelButton = this.btnAbort;

         beldaNor.Utils.MyPerformScaling(this);

         m_inCycle = true;
         // Fits the width to the right edge of the video display plus a small margin.
         Width = picVision.Left + picVision.Width + 8;
         // A nonzero OwnerHwnd makes that window the owner of this form.
         if (OwnerHwnd != 0)
            {
            beldaNor.Utils.SetWindowLong(Handle.ToInt32(),
                beldaNor.Utils.GWL_HWNDPARENT, OwnerHwnd);
            }
         CenterToScreen();
         }
      //setup display
      private void frmCalCycle_Shown(object sender, EventArgs e)
         {
         m_vision.VideoDisplays.Add(this.picVision);
         m_vision.VideoDisplays.SavePrimary();
         m_vision.VideoDisplays.Primary = picVision;
         m_vision.Zoom = -1;
         picVision.VideoEnabled = true;
         picVision.GraphicsEnabled = true;
         picVision.RuntimeGraphicsOnly = true;
         picVision.ShowLive = false;
         beldaNor.Utils.SetCursor(Cursors.Default);
         beldaNor.Utils.MyDoEvents();

         //Run calibration
         DialogResult rslt;

         // The routine runs on the UI thread here, so the abort flags only take effect if the
         // running routine checks them.
         switch (CalCycleMode)
            {
            // A zero mode runs nothing, so ErrorCode keeps its prior value, 0 unless the caller
            // changed it.
            case 0:
               break;

            case ECalCycleModes.CameraCalibration:
               ErrorCode = m_calib.RunCalibration(false);
               break;

            case ECalCycleModes.DefArm:
               m_armSet = new CEcArmSet(m_vision);
               ErrorCode = m_armSet.VArmSet(RobotNumber, ArmNumber, SeqName,
                   ArmRotation, TargetTolerance, ArmsetMode, RobotSpeed,
                   RobotAccel, ShowWarning, ref ArmLink2Dist, ref ArmJ2Offset);
               break;

            case ECalCycleModes.DefTool:
               m_tlset = new CEcTLSet(m_vision);
               switch (DefToolMode)
                  {
                  case EDefToolModes.UpWithCal:
                     ErrorCode = DefToolWithUpCal();
                     break;
                  case EDefToolModes.FixedWithoutCal:
                  // These three modes use the shared tool routine, with ToolDefPoint passed as an
                  // argument.
                  case EDefToolModes.MobileJ4J6: case EDefToolModes.MobileJ5:
                     ErrorCode = m_tlset.VTLSet(RobotNumber, DefToolMode,
                                 null, SeqName, InitRotation, FinalRotation,
                                 TargetTolerance, RobotSpeed, RobotAccel, ToolDefPoint);
                     break;
                  default:
                     break;
                  }
               break;

            case ECalCycleModes.DefLocal:
               m_defLocal = new CEcDefLocal(m_vision);
               ErrorCode = m_defLocal.DefLocal(RobotNumber, LocalNumber,
                  DefLocalMode, SeqName, CalPlateType, ToolNumber, TargetTolerance,
                  RobotSpeed, RobotAccel, RefPoint, LocalDefPoint);
               break;

            case ECalCycleModes.GoCenter:
               ErrorCode = m_vision.VGoCenter(RobotNumber, false, SeqName, LocalNumber, TargetTolerance, 0, RobotSpeed, RobotAccel);
               break;

            default:
               break;
            }

         // Undoes the display swap from the start of Shown before the form closes.
         m_vision.VideoDisplays.RestorePrimary();
         m_vision.VideoDisplays.Remove(picVision.ID);
         // Cleared before Close so that FormClosing lets this close go through.
         m_inCycle = false;
         if (ErrorCode == 0)
            {
            rslt = DialogResult.OK;
            }
         else
            {
            rslt = DialogResult.Cancel;
            }
         DialogResult = rslt;
         Close();
         }
      //Event Handlers
      //---------------
      private void btnAbort_Click(object sender, System.EventArgs e)
         {
         // Only sets the active routine's abort flag; the routine itself decides when to stop.
         switch (CalCycleMode)
            {
            case ECalCycleModes.CameraCalibration:
               this.m_calib.CalAborted = true;
               break;

            case ECalCycleModes.DefTool:
               this.m_tlset.Aborted = true;
               break;

            case ECalCycleModes.DefLocal:
               this.m_defLocal.Aborted = true;
               break;

            // DefArm and GoCenter have no abort flag here, so Abort has no effect in those modes.
            default:
               break;
            }
         }

      private void frmCalCycle_FormClosing(object sender, FormClosingEventArgs e)
         {
         // While the cycle runs, a close attempt asks the routine to abort and the form stays
         // open.
         if (m_inCycle)
            {
            btnAbort_Click(this, null);
            e.Cancel = true;
            }
         }
      }
   }

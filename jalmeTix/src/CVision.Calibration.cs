/*
 * Provides the vision object's command-style entry points for calibrations, sequences and objects,
 * for defining robot arms, tools and locals, and for the periodic refresh of the video displays.
 * Most entry points resolve a project from a number, validate their arguments, do the work through
 * a dialog or a helper object, raise a change notification on success and return an integer code
 * where 0 means success. The definition methods can then send the resulting values to the robot as
 * a command string. UpdateVideoDisplays runs under the video display lock, reads new results from
 * a local sequence and from network cameras, routes them to the displays, and starts at most one
 * live grab per camera group per call.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using PropGrid = AxPropGrid70;
using Translation = ProcessClient;
using beldaNor;

namespace jalmeTix
{
    public partial class CVision
    {

     //
     //cal list mgmt
     //
        /// <summary>
        /// ///////////////////////////////VCreateCalibration/////////////////////////
        /// </summary>
        public int VCreateCalibration(int projectNumber, int cameraNumber, string calName, string copyCalName)
        {
            // Creation runs only after CheckNewCalibValid returns 0, and the value returned is
            // that check's code, so the result reflects the validity check while the created
            // object only decides whether a change is announced.
            int rtn = 0;
    
            CCalib newCal = null;
            CVisionProject proj = null;
            // A project number below 1, such as the -1 passed by the shorter overload, selects
            // CurrentProject; any other number indexes Projects directly.
            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            rtn = 0;

            //
            //  Error checking
            //
            rtn = CheckNewCalibValid( projectNumber, cameraNumber, calName, false);

            //
            //  Createcalib only if no error
            //
            if (rtn == 0)
            {
                // The camera, target project, new name and copyCalName are handed to CreateCalib
                // unchanged, together with a true flag.
                newCal = CreateCalib( cameraNumber, proj, calName, copyCalName, true);
            }

            //
            //  Notify apps of change
            //
            if (rtn == 0 && newCal != null)
            {
                // Listeners are told about the new calibration only when validation passed and
                // CreateCalib actually returned an object.
                FireCalibChanged(calName, true);
            }

            return rtn;
        }
        public int VCreateCalibration(int cameraNumber, string calName, string copyCalName)
        {
            // Passing -1 makes the full overload fall back to CurrentProject.
            return VCreateCalibration(-1, cameraNumber, calName, copyCalName);
        }
    
        public int VCal(int projectNumber, string calName, Int32 newOwnerHwnd, ref int status)
        {
            // Runs a calibration cycle in a modal dialog, optionally shows the old and new values
            // for confirmation, and either commits or rolls back the calibration. status is set to
            // 1 only when the result is accepted; the return value is an error code from the
            // lookup, from VGet or from the cycle dialog.
            CCalib myCal = null;
            CCamera myCam = null;
            CVisionProject proj = null;
            bool showResults = false;
            frmCalComplete frmCalResults = null;
            frmCalCycle frmCalCyc = null;
            DialogResult formReturn;
            bool calOK = false;
            int rtn = 0;
            int errCode = 0;

            status = 0;
            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            myCal = proj.get_Calibs(calName);
            // An unknown calibration name returns cs_VCal_NoCal before any state is saved or any
            // dialog is shown, leaving status at 0.
            if (myCal == null)
            {
                errCode = (Int32)ECCAPTION.cs_VCal_NoCal;
                return errCode;
            }
            
            myCam = proj.get_Cameras(myCal.Camera);
            // For a real network camera without events, the confirmation flag is fetched through
            // VGet with VP_SHOWCONFIRMATION; for every other camera it comes straight from the
            // calibration's ShowConfirmation property, and rtn stays 0.
            if (myCam != null && myCam.IsRealNetworkCamera && !myCam.NetworkCamera.HasEvents)
            {
                rtn = VGet(myCal.Camera, projectNumber, 0, myCal.Name,
                    EVisionProps.VP_SHOWCONFIRMATION,
                    ref showResults);		
            }
            else
                showResults = myCal.ShowConfirmation;

            // A VGet failure is returned as is, before the calibration state is saved.
            if (rtn != 0)
            {
                errCode = rtn;
                return errCode;
            }

            // The machine registry value ShowVCalResults, read with a default of true, can switch
            // the results dialog off; it is shown only when both this value and the calibration's
            // own flag are true.
            showResults = showResults && beldaNor.Utils.GetMachineRegistryValue("Vision", "ShowVCalResults", true);

            //Let the controller process the features' Scene Found/Pass messages first.
            Utils.Delay(200);

            // The state is saved before the cycle changes the calibration, so RestoreState can
            // undo a cancelled cycle or a rejected result.
            myCal.SaveState();

            frmCalCyc = new frmCalCycle(this, myCal);

            frmCalCyc.OwnerHwnd = newOwnerHwnd;
            // The results form is built and loads the old values before the cycle runs, so it
            // still holds the pre-calibration values when LoadNewValues adds the new ones after a
            // successful cycle.
            frmCalResults = new frmCalComplete(myCal);
            frmCalResults.OwnerHwnd = newOwnerHwnd;
            frmCalResults.LoadOldValues();

            formReturn = frmCalCyc.ShowDialog();
            //
            if (formReturn == DialogResult.OK)
            {
                // With confirmation off, a cycle that ends with OK is accepted at once; with it
                // on, the user must also press OK on the results form.
                if (showResults)
                {
                    frmCalResults.LoadNewValues();
                    formReturn = frmCalResults.ShowDialog();
                    calOK = (formReturn == DialogResult.OK);
                }
                else
                    calOK = true;

                // Only an accepted calibration is marked complete, sent and written to the
                // controller. The file name comes from the project that projectNumber picked.
                if (calOK)
                {
                    status = 1;
                
                    myCal.CalComplete = true;
                    myCal.SendCalData();
                    RCIF.SendFileToController(proj.ProjectName + ".cax");

                }
            }
            // Every path that did not accept the result restores the saved state: the cycle dialog
            // not returning OK, or the results form being cancelled.
            if (!calOK)
                myCal.RestoreState();

            // The return value comes from the cycle form even when the user rejected the results,
            // so a rejected calibration can still return 0; only status tells whether it was
            // accepted.
            errCode = frmCalCyc.ErrorCode;

            return errCode;
        }


        public int VCalPoints(int projectNumber, string calName, Int32 newOwnerHwnd, ref int status)
        {
            CCalib myCal = null;
            CVisionProject proj = null;
            DialogResult formReturn = DialogResult.Cancel;
            // Teaches calibration points after checking that the calibration exists and that any
            // robot arm or tool it uses is defined. After those checks it always returns 0 and
            // reports the dialog outcome through status (1 for OK).
            status = 0;
            frmTeachCalPoints _frmTeachCalPoints = null;
            CCalib oldCal = null;
            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            myCal = proj.get_Calibs(calName);
            if (myCal == null)
            {
                return (int)ECCAPTION.cs_VCal_NoCal;
            }
            else if (myCal.UsesRobotArm && !RCIF.IsArmDefined(myCal.RobotNumber, myCal.RobotArm))
            {
                // The arm check runs only when the calibration uses a robot arm, and the tool
                // check only when it uses a robot tool; each failure returns its own code before
                // anything is shown.
                return (int)ECCAPTION.cs_RobotArm_Undef;
            }
            else if( myCal.UsesRobotTool && !RCIF.IsToolDefined( myCal.RobotNumber, myCal.RobotTool))
            {
                return (int)ECCAPTION.cs_RobotTool_Undef;
            }
            // The calibration is exposed as CurrentCalib while teaching runs, because the teach
            // form is constructed with only this object; the previous value is put back before
            // returning.
            oldCal = CurrentCalib;
            CurrentCalib = myCal;

            //Let the controller process the features' Scene Found/Pass messages first.
            Utils.Delay(200);

            // Standalone and Conveyor orientations are taught by the calibration itself; all other
            // orientations use the teach form owned by newOwnerHwnd.
            if (myCal.CameraOrientation == CCalib.ECameraOrientation.Standalone
                || myCal.CameraOrientation == CCalib.ECameraOrientation.Conveyor)
            {
                formReturn = myCal.TeachStandalonePoints();
            }
            else
            {
                _frmTeachCalPoints = new frmTeachCalPoints(this);
                _frmTeachCalPoints.OwnerHwnd = newOwnerHwnd;
                formReturn = _frmTeachCalPoints.ShowDialog();
            }

            // Any dialog result other than OK leaves status at 0, while the method still returns
            // 0.
            if (formReturn == DialogResult.OK)
                status = 1;

            CurrentCalib = oldCal;
            return 0;
        }

        public int VCreateObject(int projectNumber, string seqName, string objectName, EObjectTypes objectType)
        {
            // Creation and validation are both left to the project's CreateObject, whose code is
            // returned unchanged.
            int rtn = 0;

            CVisionProject proj = null;

            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            //
            //  Createobject only if no error
            //
            rtn = proj.CreateObject(seqName, objectName, objectType);

            //
            //  Notify apps of change
            //
            if (rtn == 0)
            {
                // An object change is announced as a change to its sequence, so the event carries
                // seqName rather than objectName.
                FireSequenceChanged(seqName, true);
            }

            return rtn;
        }
        public int VCreateObject(string sequence, string objectName, EObjectTypes objectType)
        {
            // Passing -1 selects CurrentProject.
            return VCreateObject(-1, sequence, objectName, objectType);
        }

        ///////////////////////////////////
        //      VCreateSequence
        //  Creates new sequence
        //
        //	Notes: a wrapper around CreateSequence for VCmd FUNCTION exposure.  
        /////////////////////////////////////
        public int VCreateSequence(int projectNumber, int cameraNumber, string sequenceName, string copySeqName)
        {
            // Same shape as VCreateCalibration, except that CreateSequence reports its own
            // failures through the ref argument, so an error during creation also blocks the
            // notification and becomes the returned code.
            int rtn = 0;

            CVisionSequence newSeq = null;
            CVisionProject proj = null;
            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            rtn = 0;

            //
            //  Error checking
            //
            rtn = CheckNewSequenceValid(projectNumber, cameraNumber, sequenceName, false);

            //
            //  Createsequence only if no error
            //
            if (rtn == 0)
            {
                newSeq = CreateSequence( cameraNumber, proj, sequenceName, copySeqName, ref rtn);
            }
        
            //
            //  Notify apps of change
            //
            if (rtn == 0 && newSeq != null)
            {
                FireSequenceChanged( sequenceName, true);
            }

            return rtn;
        }
        public int VCreateSequence(int cameraNumber, string sequenceName, string copySeqName)
        {
            // Passing -1 selects CurrentProject.
            return VCreateSequence(-1, cameraNumber, sequenceName, copySeqName);
        }

        /// <summary>
        /// //////////////////////////////////VCls /////////////////////////////////////
        /// </summary>
        public int VCls(CVisionSequence seq)
        {
            // Erases the drawn results of one sequence on every visible display that currently
            // shows it; a null sequence matches every display that has any current sequence. The
            // return value is always 0.
            ctlVideoDisplay vidDisplay = null;

            IEnumerator vidDisplay_it = VideoDisplays.GetEnumerator();
            while (vidDisplay_it.MoveNext())
            {
                vidDisplay = (ctlVideoDisplay)vidDisplay_it.Current;

                    if (vidDisplay.Visible && vidDisplay.CurrentSequence != null)
                    {
                        // Sequences are matched by reference, so only displays holding this same
                        // sequence object are cleared.
                        if (seq == null || seq == vidDisplay.CurrentSequence)
                        {
                            vidDisplay.CurrentSequence.Erase();

                            // Each display is repainted right after its erase so the cleared image
                            // shows at once.
                            vidDisplay.PaintImage();
                        }
                    }
            }
            return 0;
        }
        public int VCls()
        {
            // A typed null is passed so the call binds to the sequence overload and clears every
            // display.
            return VCls( null as CVisionSequence);
        }

        public int VDeleteCalib(int projectNumber, string name)
        {
            // The true flag is passed through to DeleteCalib, which does the work and supplies the
            // returned code.
            return DeleteCalib(projectNumber, name, true);
        }
        public int VDeleteCalib(string name)
        {
            // Passing -1 selects CurrentProject.
            return VDeleteCalib(-1, name);
        }

        public int VDeleteObject(int projectNumber, string sequence, string @object)
        {
            CVisionProject proj = null;
            int result = 0;
            if (projectNumber < 1)
                proj = CurrentProject;
            else
                proj = Projects[projectNumber];

            // The project's load lock is held across the delete and the change notification, so
            // listeners are called while it is still taken; it is released before returning.
            proj.LockLoad();
            result = proj.DeleteObject(sequence, @object);
            if (result == 0)
            {
                // Only a successful delete raises the sequence change event.
                FireSequenceChanged(sequence, true);
            }

            proj.UnlockLoad();
            return result;
        }
        public int VDeleteObject(string sequence, string @object)
        {
            // Passing -1 selects CurrentProject.
            return VDeleteObject(-1, sequence, @object);
        }

        public int VDeleteSequence(int projectNumber, string seqName)
        {
            // DeleteSequence does the work with a true flag, and its code is returned unchanged.
            return DeleteSequence(projectNumber, seqName, true);
        }
        public int VDeleteSequence(string seqName)
        {
            // Passing -1 selects CurrentProject.
            return VDeleteSequence(-1, seqName);
        }

        /// <summary>
        /// //////////////////////////////////////VDefArm/////////////////////////////////
        /// </summary>
        public int VDefArm(int robotNumber, EDefArmModes defArmMode, [MarshalAsAttribute(UnmanagedType.U1)]bool showDisplay, [MarshalAsAttribute(UnmanagedType.U1)]bool execARMSET, int armNumber, string seqName, double rotationAngle, double targetTol, EDefArmSetModes armSetMode, int ownerHwnd, int robotSpeed, int robotAccel, EDefShowWarning showWarning, ref double link2Dist, ref double j2Offset)
        {
            // Defines a robot arm either through the calibration cycle dialog in DefArm mode or,
            // without a display, through CEcArmSet.VArmSet. Both paths produce link2Dist and
            // j2Offset; if execARMSET is set and the definition succeeded, they are sent to the
            // robot in an ARMSET command.
            frmCalCycle frmCalCyc = null;
            int rtn, errCode;
            string rcCmd = null;
            CEcArmSet arm = null;


            rtn = 0;
            // Valid arm numbers run from 1 up to MAX_ARMS minus 1; anything else returns
            // cs_InvalidArmNum without touching the robot.
            if (armNumber < 1 || armNumber >= (int) CEcConstants.MAX_ARMS)
            {
                errCode = (int)ECCAPTION.cs_InvalidArmNum;
            }
            else
                if (this[seqName] == null)
            {
                // The sequence is looked up by name through this object's indexer; an unknown name
                // returns cs_INVALIDSEQUENCE.
                errCode = (int)ECCAPTION.cs_INVALIDSEQUENCE;
            }
            else
            {
                if (showDisplay)
                {
                    frmCalCyc = new frmCalCycle(this, null);

                    // The dialog title is a caption template formatted with the arm number.
                    frmCalCyc.Title = string.Format(CCaptions.GetCaption((int)ECCaptions.ecCal_DefArmTitle),armNumber);
                    frmCalCyc.CalCycleMode = ECalCycleModes.DefArm;
                    frmCalCyc.DefArmMode = defArmMode;
                    frmCalCyc.ArmNumber = armNumber;
                    frmCalCyc.SeqName = seqName;
                    frmCalCyc.ObjName = null;
                    frmCalCyc.RobotNumber = robotNumber;
                    frmCalCyc.TargetTolerance = targetTol;
                    frmCalCyc.ArmRotation = rotationAngle;
                    frmCalCyc.ArmsetMode = armSetMode;
                    frmCalCyc.RobotSpeed = robotSpeed;
                    frmCalCyc.RobotAccel = robotAccel;
                    frmCalCyc.ShowWarning = showWarning;
                    frmCalCyc.OwnerHwnd = ownerHwnd;

                    frmCalCyc.ShowDialog();
                    rtn = frmCalCyc.ErrorCode;
                    // The ref outputs are copied from the form only on success; on failure they
                    // keep what the caller passed in.
                    if (rtn == 0)
                    {
                        link2Dist = frmCalCyc.ArmLink2Dist;
                        j2Offset = frmCalCyc.ArmJ2Offset;
                    }
                }
                else
                {
                    arm = new CEcArmSet(this);
                    // Without a display, the helper writes link2Dist and j2Offset straight through
                    // the ref arguments.
                    rtn = arm.VArmSet(
                        robotNumber, armNumber, seqName, rotationAngle,
                        targetTol, armSetMode, robotSpeed, robotAccel,
                        showWarning, ref link2Dist, ref j2Offset);
                }
                if (rtn == 0 && execARMSET)
                {
                    // For example, arm 2 with link2Dist 225.5 and j2Offset -1.2 gives "ARMSET
                    // 2,225.5,-1.2,0,ArmSet(0, 4),0".
                    rcCmd = string.Format("ARMSET {0},{1},{2},0,ArmSet(0, 4),0", armNumber, link2Dist, j2Offset);

                    // The command's code replaces rtn, so a failing command is returned even
                    // though the definition itself succeeded.
                    rtn = RCIF.ExecRobotCmd(robotNumber, rcCmd, false, false, 2000);
                }
                errCode = rtn;
            }
            return errCode;
        }

        public int VDefGetMotionRange(int robotNumber, ref double maxMoveDist, ref double maxPoseDiffAngle, ref int ljmMode)
        {
            int rslt;

            // Robot numbers outside 1 to 16 return cs_VDefMotionRngInvalidRobot and leave the ref
            // outputs untouched.
            rslt = 0;
            if (robotNumber < 1 || robotNumber > 16)
            {
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidRobot;
            }
            else
            {
                // All three values come from the robot's entry in the static
                // CEcCommon.VDefMotionRanges table, which VDefSetMotionRange writes.
                maxMoveDist = CEcCommon.VDefMotionRanges[robotNumber].MaxMoveDist;
                maxPoseDiffAngle = CEcCommon.VDefMotionRanges[robotNumber].MaxPoseDiffAngle;
                ljmMode = CEcCommon.VDefMotionRanges[robotNumber].LJMMode;
            }
            return rslt;
        }

        public int VDefLocal(int robotNumber, [MarshalAsAttribute(UnmanagedType.U1)]bool showDisplay, [MarshalAsAttribute(UnmanagedType.U1)]bool execLocal, int localNumber, EDefLocalModes defLocalMode, string seqName, ECalPlateTypes calPlateType, int camOrTargetTool, double targetTol, CRobotPoint refPoint, int ownerHwnd, int robotSpeed, int robotAccel, CRobotPoint localDefPoint)
        {
            // Defines a robot local coordinate system through the calibration cycle dialog in
            // DefLocal mode or, without a display, through CEcDefLocal.DefLocal. On success, and
            // when execLocal is set, a LOCAL command built from localDefPoint is sent to the
            // robot.
            frmCalCycle frmCalCyc = null;
            int rtn, errCode;
            string rcCmd = null;
            CEcDefLocal defLcl = null;

            rtn = 0;
            // Local numbers use the same bound as arm numbers: 1 up to MAX_ARMS minus 1.
            if (localNumber < 1 || localNumber >= (Int32)CEcConstants.MAX_ARMS)
            {
                errCode = (int)ECCAPTION.cs_InvalidLocalNum;
            }
            else
            {
                if (this[seqName] == null)
                {
                    errCode = (int)ECCAPTION.cs_INVALIDSEQUENCE;
                }
                else
                {
                    // The CalPlateJ5Cam and FixedCamera modes are turned away with
                    // cs_ROBOT_InvalidType before any dialog or robot motion.
                    if (defLocalMode == EDefLocalModes.CalPlateJ5Cam
                        || defLocalMode == EDefLocalModes.FixedCamera)
                    {
                        errCode = (int)ECCAPTION.cs_ROBOT_InvalidType;
                    }
                    else
                    {
                        if (showDisplay)
                        {
                            frmCalCyc = new frmCalCycle(this, null);

                            frmCalCyc.Title = string.Format(CCaptions.GetCaption((int)ECCaptions.ecCal_DefLocalTitle), localNumber);
                            frmCalCyc.CalCycleMode = ECalCycleModes.DefLocal;
                            frmCalCyc.LocalNumber = localNumber;
                            frmCalCyc.SeqName = seqName;
                            // Here the dialog's object name is an empty string.
                            frmCalCyc.ObjName = "";
                            frmCalCyc.DefLocalMode = defLocalMode;
                            frmCalCyc.CalPlateType = calPlateType;
                            frmCalCyc.TargetTolerance = targetTol;
                            frmCalCyc.LocalDefPoint = localDefPoint;
                            frmCalCyc.RefPoint = refPoint;
                            frmCalCyc.ToolNumber = camOrTargetTool;
                            frmCalCyc.RobotNumber = robotNumber;
                            frmCalCyc.RobotSpeed = robotSpeed;
                            frmCalCyc.RobotAccel = robotAccel;
                            frmCalCyc.OwnerHwnd = ownerHwnd;

                            frmCalCyc.ShowDialog();
                            rtn = frmCalCyc.ErrorCode;
                        }
                        else
                        {
                            defLcl = new CEcDefLocal(this);
                            // The tool check runs only on the path without a display, and an
                            // undefined tool returns cs_RobotTool_Undef at once.
                            if (!RCIF.IsToolDefined(robotNumber, camOrTargetTool))
                            {
                                errCode = (int)ECCAPTION.cs_RobotTool_Undef;
                                return errCode;
                            }

                            rtn = defLcl.DefLocal(robotNumber, localNumber, defLocalMode, seqName,
                               calPlateType, camOrTargetTool, targetTol, robotSpeed, robotAccel,
                               refPoint, localDefPoint);
                        }
                        if (rtn == 0 && execLocal)
                        {
                            // The command is built from localDefPoint after the definition step,
                            // so whatever the point holds then is sent; its text comes from
                            // GetXYString with false and the robot's type, for example "LOCAL 3, "
                            // followed by that text.
                            rcCmd = string.Format("LOCAL {0}, {1}", localNumber, localDefPoint.GetXYString(false, RCIF.get_RobotType(robotNumber)));
                            // The command's code becomes the returned code, so it can turn a
                            // successful definition into a failure.
                            rtn = RCIF.ExecRobotCmd(robotNumber, rcCmd, false, false, 2000);
                        }
                        errCode = rtn;
                    }
                }
            }
            return errCode;
        }

        public int VDefSetMotionRange(int robotNumber, double maxMoveDist, double maxPoseDiffAngle, int ljmMode)
        {
            int rslt;

            rslt = 0;
            if (robotNumber < 1 || robotNumber > 16)
            {
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidRobot;
            }
            else
                    if (maxMoveDist < CEcCommon.MAXMOVEDIST_MIN
                        || maxMoveDist > CEcCommon.MAXMOVEDIST_MAX)
            {
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidMaxMoveDist;
            }
            else
                        if (maxPoseDiffAngle < CEcCommon.MAXPOSEDIFF_MIN
                            || maxPoseDiffAngle > CEcCommon.MAXPOSEDIFF_MAX)
            {
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidMaxPoseDiff;
            }
            else
                            if (ljmMode < 0
                                || ljmMode > 8)
            {
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidLJMMode;
            }
            else
            {
                CEcCommon.VDefMotionRanges[robotNumber].MaxMoveDist = maxMoveDist;
                CEcCommon.VDefMotionRanges[robotNumber].MaxPoseDiffAngle = maxPoseDiffAngle;
                CEcCommon.VDefMotionRanges[robotNumber].LJMMode = ljmMode;
            }
            return rslt;
        }

        public int VDefTool(int robotNumber, EDefToolModes defToolMode, [MarshalAsAttribute(UnmanagedType.U1)]bool showDisplay, [MarshalAsAttribute(UnmanagedType.U1)]bool execTLSET, int toolNumber, string seqName, string objName, double initRotationAngle, double finalRotationAngle, double targetTol, int ownerHwnd, int robotSpeed, int robotAccel, CRobotPoint toolDefPoint)
        {
            // Defines a robot tool through the calibration cycle dialog in DefTool mode or,
            // without a display, through CEcTLSet.VTLSet. On success, and when execTLSET is set, a
            // TLSET command is sent with the tool number and toolDefPoint.
            frmCalCycle frmCalCyc;
            int rtn, errCode;
            CVisionSequence theSeq = null;
            string rcCmd;
            CEcTLSet tlSet;
            CVisionObject theObj = null;

            frmCalCyc = null;
            tlSet = null;
            rcCmd = null;
            rtn = 0;

            // Tool numbers use the same bound as arms: 1 up to MAX_ARMS minus 1.
            if (toolNumber < 1 || toolNumber >= (int)CEcConstants.MAX_ARMS)
            {
                errCode = (int)ECCAPTION.cs_InvalidToolNum;
            }
            else
            {
                theSeq = this[seqName];
                if (theSeq == null)
                {
                    errCode = (int)ECCAPTION.cs_INVALIDSEQUENCE;
                }
                else
                {
                    // A named object is required only in UpWithCal mode; a missing one returns
                    // cs_ObjectDoesntExist before any dialog opens.
                    if (defToolMode == EDefToolModes.UpWithCal)
                    {
                        theObj = theSeq[objName];
                        if (theObj == null)
                        {
                            errCode = (int)ECCAPTION.cs_ObjectDoesntExist;
                            return errCode;
                        }
                    }

                    if (showDisplay)
                    {
                        frmCalCyc = new frmCalCycle(this, null);

                        // The dialog title is a caption template formatted with the tool number.
                        frmCalCyc.Title = string.Format(CCaptions.GetCaption((int)ECCaptions.ecCal_DefToolTitle), toolNumber);
                        frmCalCyc.CalCycleMode = ECalCycleModes.DefTool;
                        frmCalCyc.DefToolMode = defToolMode;
                        frmCalCyc.ToolNumber = toolNumber;
                        frmCalCyc.SeqName = seqName;
                        frmCalCyc.ObjName = objName;
                        frmCalCyc.ToolDefPoint = toolDefPoint;
                        frmCalCyc.InitRotation = initRotationAngle;
                        frmCalCyc.FinalRotation = finalRotationAngle;
                        frmCalCyc.TargetTolerance = targetTol;
                        frmCalCyc.RobotNumber = robotNumber;
                        frmCalCyc.RobotSpeed = robotSpeed;
                        frmCalCyc.RobotAccel = robotAccel;
                        frmCalCyc.OwnerHwnd = ownerHwnd;

                        frmCalCyc.ShowDialog();
                        rtn = frmCalCyc.ErrorCode;
                    }
                    else
                    {
                        tlSet = new CEcTLSet(this);
                        rtn = tlSet.VTLSet(robotNumber, defToolMode, null, seqName,
                           initRotationAngle, finalRotationAngle, targetTol,
                           robotSpeed, robotAccel, toolDefPoint);
                    }
                    if (rtn == 0 && execTLSET)
                    {
                        // toolDefPoint is formatted with the parameterless GetXYString, so tool 1
                        // gives "TLSET 1, " followed by the point's text.
                        rcCmd = string.Format("TLSET {0}, {1}", toolNumber, toolDefPoint.GetXYString());
                        // The command's code replaces rtn and becomes the returned code.
                        rtn = RCIF.ExecRobotCmd(robotNumber, rcCmd, false, false, 2000);
                    }
                    errCode = rtn;
                }
            }
            return errCode;
        }

        /// <summary>
        /// //////////////////////////////UpdateVideoDisplays/////////////////////////////
        /// </summary>
        public void UpdateVideoDisplays(int projectNumber, int localSeqwithNewData, [MarshalAsAttribute(UnmanagedType.U1)]bool localSeqHasNewResults)
        {
            // Runs in phases: find the camera range, take results for a local sequence, poll
            // network camera status, start live grabs, then repaint flagged displays. Nothing is
            // returned; errors are logged.
            int minCamera = 0, maxCamera = 0, seqResultNumber = 0;
            bool hasNewVideo = false;
            CVisionProject proj = null;
            CVisionSequence seq = null;
            SCameraGroup camGroup = null;
            string[] results = null;
            string seqName = null;
            int rtn = 0;
            int dataIndex;
            int displayCamera = 0;
            int startProject;

            try
            {
                // The lock is taken inside the try so the finally block releases it even when an
                // exception is caught and logged.
                m_videoDisplays.LockAccess();

                // Unlike the V methods, only a number below 0 selects CurrentProject here; 0
                // indexes Projects. projectNumber is then replaced by the resolved project's own
                // number.
                if (projectNumber > -1)
                    proj = Projects[projectNumber];
                else
                    proj = CurrentProject;
                projectNumber = proj.ProjectNumber;

                //
                //  Find the range of cameras to update
                //
                if (beldaNor.Utils.CVSlave)
                {
                    // In slave mode the range spans the cameras of enabled displays: starting at
                    // 9999 and 0 lets the first camera set both ends, so displays on cameras 2 and
                    // 4 give 2 to 4. A display on camera 0 switches to the project's full range
                    // and stops the scan. With no enabled display the range stays empty.
                    minCamera = 9999;
                    maxCamera = 0;
                    foreach (ctlVideoDisplay vidDisplay in m_videoDisplays)
                    {
                        if (vidDisplay.VideoEnabled)
                        {
                            if (vidDisplay.Camera == 0)
                            {
                                proj.GetProjectCameraRange(ref minCamera, ref maxCamera);
                                break;
                            }
                            if (vidDisplay.Camera < minCamera)
                                minCamera = vidDisplay.Camera;
                            if (vidDisplay.Camera > maxCamera)
                                maxCamera = vidDisplay.Camera;
                        }
                    }
                }
                else
                    proj.GetProjectCameraRange(ref minCamera, ref maxCamera);

                // Clearing StatusUpdated on every group means each group is polled at most once in
                // this call.
                IEnumerator group_it = m_cameraGroups.GetEnumerator();
                while (group_it.MoveNext())
                {
                    camGroup = (SCameraGroup)group_it.Current;
                    camGroup.StatusUpdated = false;
                }

                //
                //  Results of a local sequence
                //
                if (ServerIF != null && localSeqwithNewData > 0)
                {
                    // The local sequence is taken only when a server interface exists and the
                    // index is positive, and it is used only if its camera lies in the range.
                    seq = proj[localSeqwithNewData];
                    if (seq != null && seq.Camera >= minCamera && seq.Camera <= maxCamera)
                    {
                        dataIndex = 0;
                        rtn = 0;
                        // Results come back as a flat string array: the sequence reads its part
                        // first, then objects 1 to Count continue from the shared dataIndex,
                        // stopping once the index passes the end.
                        if (localSeqHasNewResults)
                        {
                            VCls(seq);
                            rtn = ServerIF.GetSequenceResults(projectNumber, seq.Name, ref results);
                            if (rtn == 0)
                            {
                                seq.ReadResultData(ref dataIndex, results);
                                for (int i = 1; i <= seq.Objects.Count; i++)
                                {
                                    if (dataIndex < results.Length)
                                        rtn = seq[i].ReadResultData(ref dataIndex, results);
                                }
                            }
                            // NewResults is raised whenever new results were flagged, even if
                            // fetching them failed.
                            if (NewResults != null)
                                NewResults(this, new NewResultsEventArgs(localSeqwithNewData));
                        }
                        // When no new results were flagged, rtn stays 0, so the displays are still
                        // pointed at this sequence and marked as having new video.
                        if (rtn == 0)
                        {
                            foreach (ctlVideoDisplay vidDisplay in m_videoDisplays)
                            {
                                displayCamera = seq.Camera;
                                if (vidDisplay.CanDisplay(projectNumber, displayCamera, seq.SequenceNumber))
                                {
                                    // A display set to camera 0 follows whichever camera the
                                    // sequence uses.
                                    if (vidDisplay.Camera == 0)
                                        vidDisplay.CurrentCamera = displayCamera;
                                    vidDisplay.CurrentSequence = seq;
                                    vidDisplay.ShowLive = !seq.RuntimeFreeze;
                                    vidDisplay.NewVideoReady = true;
                                }
                            }
                        }
                    }
                }

                //
                //  Status of the network cameras
                //
                if (!beldaNor.Utils.CVMode)
                {
                    // The network status pass is skipped in CV mode; inside it, missing cameras,
                    // cameras that are not real network cameras, and all cameras in offline mode
                    // are skipped.
                    for (int cam = minCamera; cam <= maxCamera; cam++)
                    {
                        if (!CameraExists(cam) || !Cameras[cam].IsRealNetworkCamera || OffLineMode)
                            continue;

                        CNetworkCamera netCam = Cameras[cam].NetworkCamera;
                        camGroup = m_cameraGroups.GroupContainingCamera(cam);
                        // A group already polled through another of its cameras is skipped, as is
                        // a camera that is disconnected or has no project set.
                        if (camGroup.StatusUpdated || !netCam.Connected || !netCam.ProjectSet)
                            continue;

                        bool groupHasDisplay = camGroup.HasDisplay;
                        // The code treats the sign of seqResultNumber as the instruction: positive
                        // means read new results, negative means erase that sequence, zero means
                        // no sequence.
                        rtn = netCam.GetUpdateStatus(groupHasDisplay, ref hasNewVideo, ref seqResultNumber, ref results);
                        if (rtn != 0)
                            continue;

                        camGroup.StatusUpdated = true;
                        // The sequence is looked up by absolute number, and one whose camera lies
                        // outside the range is skipped entirely.
                        int seqNumber = Math.Abs(seqResultNumber);
                        seq = this[seqNumber];
                        if (seqNumber > 0 && seq != null && (seq.Camera < minCamera || seq.Camera > maxCamera))
                            continue;

                        // Results are applied only when the group has a display, and a known
                        // sequence always forces hasNewVideo so its displays repaint.
                        if (seqNumber > 0 && seq != null && groupHasDisplay)
                        {
                            if (seqResultNumber > 0)
                            {
                                dataIndex = 0;
                                VCls(seq);
                                seq.ReadResultData(ref dataIndex, results);
                                for (int i = 1; i <= seq.Objects.Count; i++)
                                {
                                    if (dataIndex < results.Length)
                                        rtn = seq[i].ReadResultData(ref dataIndex, results);
                                }
                                if (NewResults != null)
                                    NewResults(this, new NewResultsEventArgs(seqResultNumber));
                            }
                            else if (seqResultNumber < 0)
                                seq.Erase();

                            displayCamera = seq.Camera;
                            hasNewVideo = true;
                        }
                        else if (hasNewVideo)
                        {
                            // With new video but no sequence, the display camera starts as the
                            // polled camera and is replaced by the last group camera with a grab
                            // in cycle; for example, group cameras 3 and 4 both grabbing gives
                            // camera 4. Cameras not shown live end their cycle with GrabComplete
                            // set.
                            displayCamera = cam;
                            camGroup = m_cameraGroups.GroupContainingCamera(displayCamera);
                            for (int i = 0; i < camGroup.Cameras.Count; i++)
                            {
                                CCamera groupCam = Cameras[camGroup.Cameras[i]];
                                if (groupCam.GrabInCycle)
                                {
                                    displayCamera = groupCam.CameraNumber;
                                    if (!VideoDisplays.IsLiveCamera(projectNumber, displayCamera))
                                    {
                                        groupCam.GrabInCycle = false;
                                        groupCam.GrabComplete = true;
                                    }
                                }
                            }
                        }
                        else
                            continue;

                        foreach (ctlVideoDisplay vidDisplay in m_videoDisplays)
                        {
                            // seq can be null here, in which case sequence number 0 is passed and
                            // the display's sequence is left as it was.
                            if (vidDisplay.CanDisplay(projectNumber, displayCamera, seq != null ? seq.SequenceNumber : 0))
                            {
                                if (vidDisplay.Camera == 0)
                                    vidDisplay.CurrentCamera = displayCamera;
                                if (seq != null)
                                {
                                    vidDisplay.CurrentSequence = seq;
                                    vidDisplay.ShowLive = !seq.RuntimeFreeze;
                                }
                                vidDisplay.NewVideoReady = hasNewVideo;
                            }
                        }
                    }
                }

                //
                //  Start live grabs
                //
                if (!localSeqHasNewResults)
                {
                    // ShowLive is recomputed from scratch: cleared on every camera, then set for
                    // each camera that some display shows live in a valid project.
                    for (int cam = 1; cam <= Cameras.Count; cam++)
                        Cameras[cam].ShowLive = false;

                    // Projects are scanned from index 1 when this is not a slave and a project is
                    // open, otherwise from index 0.
                    startProject = (!beldaNor.Utils.CVSlave && ProjectOpen) ? 1 : 0;
                    for (projectNumber = startProject; projectNumber < Projects.Count; projectNumber++)
                    {
                        proj = Projects[projectNumber];
                        if (!proj.Valid)
                            continue;
                        for (int cam = 1; cam <= Cameras.Count; cam++)
                        {
                            if (m_videoDisplays.IsLiveCamera(projectNumber, proj.GetProjectCameraNumber(cam)))
                            {
                                Cameras[cam].ShowLive = true;
                                LogDebugMsg(string.Format("Camera {0} is live", cam));
                            }
                        }
                    }

                    // Each group starts at most one grab per call, and none while any of its
                    // cameras still has a grab in cycle or none is live.
                    group_it = m_cameraGroups.GetEnumerator();
                    while (group_it.MoveNext())
                    {
                        camGroup = (SCameraGroup)group_it.Current;
                        bool anyLive = false;
                        bool anyGrabInCycle = false;
                        bool allGrabsComplete = true;
                        for (int i = 0; i < camGroup.Cameras.Count; i++)
                        {
                            CCamera groupCam = Cameras[camGroup.Cameras[i]];
                            if (groupCam.ShowLive)
                            {
                                anyLive = true;
                                if (!groupCam.GrabComplete)
                                    allGrabsComplete = false;
                            }
                            if (groupCam.GrabInCycle)
                                anyGrabInCycle = true;
                        }

                        if (!anyLive || anyGrabInCycle)
                            continue;

                        // When every live camera in the group has completed a grab, all flags are
                        // cleared to start a new round; with live cameras 1 and 2 both complete,
                        // both reset and camera 1 grabs next.
                        if (allGrabsComplete)
                        {
                            for (int i = 0; i < camGroup.Cameras.Count; i++)
                                Cameras[camGroup.Cameras[i]].GrabComplete = false;
                        }

                        for (int i = 0; i < camGroup.Cameras.Count; i++)
                        {
                            int camNumber = camGroup.Cameras[i];
                            CCamera groupCam = Cameras[camNumber];
                            bool found = false;
                            // Cameras that are not live or already grabbed in this round are
                            // passed over, so the round moves through the group.
                            if (!groupCam.ShowLive || groupCam.GrabComplete)
                                continue;

                            startProject = (!beldaNor.Utils.CVSlave && ProjectOpen) ? 1 : 0;
                            for (projectNumber = startProject; projectNumber < Projects.Count; projectNumber++)
                            {
                                proj = Projects[projectNumber];
                                if (!proj.Valid)
                                    continue;

                                int projCamera = proj.GetProjectCameraNumber(camNumber);
                                // The primary display is checked first when this is not a slave;
                                // its sequence name, or "0" when it has none, is used for the
                                // grab.
                                if (!beldaNor.Utils.CVSlave && m_videoDisplays.Primary != null
                                    && m_videoDisplays.Primary.ProjectNumber == projectNumber
                                    && m_videoDisplays.Primary.CurrentCamera == projCamera)
                                {
                                    found = true;
                                    if (m_videoDisplays.Primary.CurrentSequence != null)
                                        seqName = m_videoDisplays.Primary.CurrentSequence.Name;
                                    else
                                        seqName = "0";
                                }
                                // Otherwise the first enabled live display on the same project and
                                // camera that has a sequence supplies the name; a match without a
                                // sequence still counts as found but keeps "0".
                                if (!found)
                                {
                                    seqName = "0";
                                    for (int d = 0; d < m_videoDisplays.Count; d++)
                                    {
                                        ctlVideoDisplay liveDisplay = m_videoDisplays[d];
                                        if (liveDisplay.VideoEnabled && liveDisplay.ShowLive
                                            && liveDisplay.ProjectNumber == projectNumber
                                            && liveDisplay.CurrentCamera == projCamera)
                                        {
                                            found = true;
                                            if (liveDisplay.CurrentSequence != null)
                                            {
                                                seqName = liveDisplay.CurrentSequence.Name;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Breaking here keeps projectNumber, proj and seqName set from the
                                // matching project for the grab below.
                                if (found)
                                    break;
                            }

                            // The grab is skipped in offline mode, and the group loop stops after
                            // the first found camera whether or not StartGrab succeeds.
                            if (found && !OffLineMode)
                            {
                                // A local camera's grab is done when the process server answers,
                                // so its live displays get the new frame at once.
                                if (groupCam.StartGrab(projectNumber, seqName) == 0 && !groupCam.IsRealNetworkCamera)
                                    m_videoDisplays.SetNewLiveVideoReady(projectNumber, proj.GetProjectCameraNumber(camNumber));
                                break;
                            }
                        }
                    }
                }

                // VideoDataReceived is cleared on every display at the end of each pass.
                foreach (ctlVideoDisplay vidDisplay in m_videoDisplays)
                {
                    vidDisplay.VideoDataReceived = false;
                }

                foreach (ctlVideoDisplay vidDisplay in m_videoDisplays)
                {
                    // Only displays flagged with new video or a pending refresh redraw, so idle
                    // displays cost nothing here.
                    if (vidDisplay.NewVideoReady || vidDisplay.RefreshVideo)
                        vidDisplay.UpdateVideo();
                }
            }
            catch (Exception e)
            {
                // The exception is logged with false and not rethrown, so callers see no failure
                // and the finally block still releases the lock.
                LogCriticalError(e.Message, false);
            }
            finally
            {
                m_videoDisplays.UnlockAccess();
            }
        }
    }
}

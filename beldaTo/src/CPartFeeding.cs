/*
 * Keeps a project's part feeding setup: a collection of parts that is read from and written to a
 * key/value ".pf" file in the project folder, plus the controller calls that act on feeders. Load
 * clears Parts and refills it from "PartN/…" keys, Save writes the same keys back through a
 * temporary file and then pushes the file to a connected controller, and PFNewCalResults writes
 * calibration results raised by the controller into the matching part. Configure runs a chain of
 * rights, connection, option and hardware checks before showing the configuration dialog.
 * CreateCallbackProgram copies template program and include files into the project and registers
 * them. Feeder commands go straight to the controller and show its error message on a nonzero
 * code.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxProgEdit70;

namespace beldaTo;

internal partial class CPartFeeding
{
    /// <summary>
    /// Application object passed to the constructor; every controller, project, security, robot and
    /// vision access in this class goes through it.
    /// </summary>
    public ecCore AppMain;

    /// <summary>
    /// Part collection shared by Load, Save and PFNewCalResults; Save reads it as
    /// Parts[1]..Parts[Count], so position N is stored under the "PartN/" keys and comes back at
    /// the same position after a reload.
    /// </summary>
    public CPartFeedParts Parts;

    /// <summary>
    /// Set only in the constructor; when false, Load and OpenProject read nothing and Save returns
    /// true without writing, while Configure does not test it.
    /// </summary>
    public bool Enabled;

    /// <summary>
    /// The nine PF_ flag fields are assigned in the static constructor at the end of the class.
    /// </summary>
    public static int PF_ALLCALCOMPLETE;

    public static int PF_FEEDERPARAMSLOADED;

    public static int PF_AMPCALCOMPLETE;

    public static int PF_OPTPARTSCALCOMPLETE;

    public static int PF_SHIFTCALCOMPLETE;

    public static int PF_FLIPCALCOMPLETE;

    public static int PF_SEPCALCOMPLETE;

    public static int PF_CENTCALCOMPLETE;

    public static int PF_PARTAREACALCOMPLETE;

    /// <summary>
    /// Backing field for Changed, marshaled as a single byte; in this class only the constructor
    /// and the setter write it.
    /// </summary>
    [MarshalAs(UnmanagedType.U1)]
    private bool m_changed;

    public bool Changed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_changed;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            m_changed = value;
        }
    }

    /// <summary>
    /// Wires the object to the controller and starts with an empty part list; nothing is read from
    /// disk until Load or OpenProject is called.
    /// </summary>
    public CPartFeeding(ecCore appMain)
    {
        AppMain = appMain;
        // Enabled is the negation of the machine registry value "Disabled" under "PartFeeding".
        Enabled = !beldaNor.Utils.GetMachineRegistryValue("PartFeeding", "Disabled", true);
        // From here on, every calibration-result event from the controller is handled by
        // PFNewCalResults; this class never unsubscribes.
        AppMain.Controller.PFNewCalResults += PFNewCalResults;
        Parts = new CPartFeedParts();
        m_changed = false;
    }

    /// <summary>
    /// Each check below returns early, most with a captioned message, so the dialog opens only when
    /// all of them pass; after the dialog closes, every feeder is disconnected.
    /// </summary>
    public void Configure()
    {
        // Without the EditPartFeeding right the method returns with no message and leaves the
        // cursor unchanged.
        if (!AppMain.Security.UserHasRight(EUserRights.EditPartFeeding, false))
        {
            return;
        }
        // Wait cursor is shown for the checks; most early returns restore the default cursor
        // before leaving.
        beldaNor.Utils.SetCursor(Cursors.WaitCursor);
        // A nonzero result from ConnectFromGUI stops here without a message from this method.
        var result = AppMain.Controller.ConnectFromGUI(false);
        if (result != 0)
        {
            beldaNor.Utils.SetCursor(Cursors.Default);
            return;
        }
        // The controller must report RC740 support, otherwise an information message is shown.
        if (!AppMain.Controller.SupportedVersions.RC740)
        {
            beldaNor.Utils.SetCursor(Cursors.Default);
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5795), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // On a virtual connection the dialog is allowed only when the machine registry value
        // "VirtualAllowed" under "PartFeeding" is true.
        if (AppMain.Controller.IsVirtualConnection)
        {
            bool machineRegistryValue = beldaNor.Utils.GetMachineRegistryValue("PartFeeding", "VirtualAllowed", false);
            if (!machineRegistryValue)
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5710), MessageBoxIcon.Exclamation);
                beldaNor.Utils.SetCursor(Cursors.Default);
                return;
            }
        }
        if (!AppMain.Options.IsOptionActive(EOptions.PartFeeding))
        {
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5711), MessageBoxIcon.Exclamation);
            beldaNor.Utils.SetCursor(Cursors.Default);
            return;
        }
        // Feeder numbers run from 1, so feeder N is read at list index N - 1; the loop stops at
        // the first enabled feeder, and with no feeders at all feederEnabled stays false and the
        // message below is shown.
        var feederEnabled = false;
        for (var feederNumber = 1; feederNumber <= AppMain.Controller.PartFeeders.Count; feederNumber++)
        {
            if (AppMain.Controller.PartFeeders[feederNumber - 1].Enabled)
            {
                feederEnabled = true;
                break;
            }
        }
        if (!feederEnabled)
        {
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5712), MessageBoxIcon.Exclamation);
            beldaNor.Utils.SetCursor(Cursors.Default);
            return;
        }
        // At least one robot and at least one vision camera are required before the dialog opens.
        if (AppMain.Robots.Count == 0)
        {
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5713), MessageBoxIcon.Exclamation);
            return;
        }
        if (AppMain.VisionGuide.Vision.Cameras.Count == 0)
        {
            beldaNor.Utils.SetCursor(Cursors.Default);
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3190), MessageBoxIcon.Exclamation);
            return;
        }
        // In monitor mode no build is attempted; otherwise an unbuilt project is built first and a
        // failed build ends the method without opening the dialog.
        if (!AppMain.Controller.MonitorMode)
        {
            var project = AppMain.Project;
            if (!project.BuildComplete)
            {
                // The build's code-generation argument is the project's FirstBuildComplete value.
                var pGenerateCode = project.FirstBuildComplete;
                if (!project.Build(pGenerateCode))
                {
                    return;
                }
            }
        }
        // ShowDialog blocks until the user closes the form, so the disconnect loop below runs only
        // afterwards.
        var frmPartFeedingConfig = new frmPartFeedingConfig(AppMain);
        frmPartFeedingConfig.ShowDialog();
        // Disconnects feeders 1 through Count; on a virtual connection each call returns 0 without
        // reaching the controller.
        for (var feederNumber = 1; feederNumber <= AppMain.Controller.PartFeeders.Count; feederNumber++)
        {
            DisconnectFeeder(feederNumber);
        }
    }

    /// <summary>
    /// Returns 0 without contacting the controller on a virtual connection; otherwise returns the
    /// controller's code, where 0 is treated as success elsewhere in this class.
    /// </summary>
    public int ConnectFeeder(int feederNumber)
    {
        if (AppMain.Controller.IsVirtualConnection)
        {
            return 0;
        }
        return AppMain.Controller.ConnectPartFeeder(feederNumber);
    }

    /// <summary>
    /// Existing PartFeeding.prg and PartFeeding.inc files in the project folder are never
    /// overwritten; a missing one is copied from the template with a trailing underscore, looked up
    /// first under AppImagePath and then under System\English beneath AppDriveAndPath. If a needed
    /// template is missing, the method returns before changing the project.
    /// </summary>
    public void CreateCallbackProgram()
    {
        CProgramFile programFile = null;
        var existingProgFile = false;
        var addProgFile = false;
        var addIncFile = false;
        // ProjectDir is joined by plain concatenation, so it has to end with a path separator for
        // these paths to land inside the folder.
        var progPath = AppMain.Project.ProjectDir + "PartFeeding.prg";
        if (!File.Exists(progPath))
        {
            // Template lookup order: AppImagePath first, the System\English folder only when the
            // first file is absent.
            var sourcePath = ecCore.AppImagePath + "PartFeeding.prg_";
            if (!File.Exists(sourcePath))
            {
                sourcePath = ecCore.AppDriveAndPath + "System\\English\\PartFeeding.prg_";
            }
            if (!File.Exists(sourcePath))
            {
                return;
            }
            // Copy without overwrite is reached only when the target does not exist.
            File.Copy(sourcePath, progPath);
        }
        var incPath = AppMain.Project.ProjectDir + "PartFeeding.inc";
        if (!File.Exists(incPath))
        {
            var sourcePath = ecCore.AppImagePath + "PartFeeding.inc_";
            if (!File.Exists(sourcePath))
            {
                sourcePath = ecCore.AppDriveAndPath + "System\\English\\PartFeeding.inc_";
            }
            if (!File.Exists(sourcePath))
            {
                return;
            }
            File.Copy(sourcePath, incPath);
        }
        // Project entries are matched by name case-insensitively, so "partfeeding" also counts as
        // already present.
        var filename = "PartFeeding";
        foreach (var programFile2 in AppMain.Project.ProgramFiles)
        {
            if (string.Compare(programFile2.Name, filename, ignoreCase: true) != 0)
            {
                continue;
            }
            programFile = programFile2;
            existingProgFile = true;
            break;
        }
        if (!existingProgFile)
        {
            // A newly added program file is remembered so it can be opened in the editor at the
            // end.
            programFile = AppMain.Project.AddProgramFile(filename, false);
            addProgFile = true;
        }
        filename = "PartFeeding";
        var includeFound = false;
        foreach (var includeFile in AppMain.Project.IncludeFiles)
        {
            if (string.Compare(includeFile.Name, filename, ignoreCase: true) == 0)
            {
                includeFound = true;
                break;
            }
        }
        // The include file is added only when it is absent and the program file was also absent
        // before this call; a project that already had the program file gets no include added
        // here.
        if (!includeFound && !existingProgFile)
        {
            AppMain.Project.AddIncludeFile(filename, false);
            AppMain.Project.UpdateParserIncludeFiles();
            addIncFile = true;
        }
        // Project file save and explorer/document-list refresh happen only when this call added
        // something.
        if (addIncFile || addProgFile)
        {
            AppMain.Project.SaveProjectFile();
            AppMain.MainForm.UpdateProjectExplorer();
            AppMain.Project.UpdateProjectDocList();
        }
        // Opens the new program file and focuses the text box of its first editor window.
        if (addProgFile)
        {
            programFile.Open();
            programFile.m_frmEditors[0].txtEdit.Focus();
        }
    }

    /// <summary>
    /// Builds the call text from the part number, e.g. part 2 gives
    /// "PF__Sub_CreateSystemVision(2)", which RunCal sends as "Call PF__Sub_CreateSystemVision(2)"
    /// on the part's robot and whose error code is returned.
    /// </summary>
    public int CreateSystemVision(CPartFeedPart part)
    {
        var str = "PF__Sub_CreateSystemVision(" + part.PartNumber + ")";
        return RunCal(part, str);
    }

    /// <summary>
    /// Mirrors ConnectFeeder: 0 on a virtual connection, otherwise the controller's code.
    /// </summary>
    public int DisconnectFeeder(int feederNumber)
    {
        if (AppMain.Controller.IsVirtualConnection)
        {
            return 0;
        }
        return AppMain.Controller.DisconnectPartFeeder(feederNumber);
    }

    /// <summary>
    /// Every key is looked up with a literal fallback value, so a key missing from the file leaves
    /// that default in the part; keys sit under "PartN/" with the subsections Feeder/,
    /// Feeder/Calibration/, Feeder/Default/, Vision/ and Vision/Calibration/.
    /// </summary>
    public void Load(string path)
    {
        if (!Enabled)
        {
            return;
        }
        try
        {
            // Parts is emptied before the existence check, so a missing file leaves the project
            // with no parts rather than the previous list.
            Parts.RemoveAll();
            if (!File.Exists(path))
            {
                return;
            }
            // If EnvOpenFile returns false nothing is read and no message is shown, leaving Parts
            // empty.
            var projects = new beldaNor.CWBCommon();
            string sectionName;
            if (projects.EnvOpenFile(path))
            {
                // A missing PartCount reads as 0, giving an empty list.
                var partCount = projects.EnvGetValue("PartCount", 0);
                // PartNumber takes the loop index, so parts are numbered 1..PartCount in the order
                // they are added; the increment is checked, so overflow throws.
                for (var i = 1; i <= partCount; i = checked(i + 1))
                {
                    var ppart = new CPartFeedPart();
                    sectionName = $"Part{i}/";
                    ppart.PartNumber = i;
                    ppart.BacklightBrightness = projects.EnvGetValue(sectionName + "BacklightBrightness", 100);
                    ppart.CenteringAction = projects.EnvGetValue(sectionName + "CenteringAction", false);
                    ppart.CenteringDistance = projects.EnvGetValue(sectionName + "CenteringDistance", 0);
                    // String values use the ref overload: target starts as the part's current
                    // value, the call fills it from the file or the given fallback, and it is then
                    // copied back into the property.
                    var target = ppart.Description;
                    projects.EnvGetValue(sectionName + "Description", "", ref target);
                    ppart.Description = target;
                    ppart.Enabled = projects.EnvGetValue(sectionName + "Enabled", false);
                    ppart.FlipRequired = projects.EnvGetValue(sectionName + "FlipRequired", false);
                    target = ppart.Name;
                    projects.EnvGetValue(sectionName + "Name", "noname", ref target);
                    ppart.Name = target;
                    // The pick area is stored as an integer under "PickLocation" and cast to the
                    // enum; Save writes the same key with the enum cast back to int.
                    ppart.PickArea = (EPartFeedPickArea)projects.EnvGetValue(sectionName + "PickLocation", 0);
                    ppart.PickV = projects.EnvGetValue(sectionName + "PickV", 0d);
                    ppart.PickW = projects.EnvGetValue(sectionName + "PickW", 0d);
                    ppart.PickZ = projects.EnvGetValue(sectionName + "PickZ", 0d);
                    ppart.RobotLocal = projects.EnvGetValue(sectionName + "RobotLocal", 0);
                    ppart.RobotNumber = projects.EnvGetValue(sectionName + "RobotNumber", 0);
                    ppart.SlavePart1 = projects.EnvGetValue(sectionName + "SlavePart01", 0);
                    ppart.SlavePart2 = projects.EnvGetValue(sectionName + "SlavePart02", 0);
                    ppart.SlavePart3 = projects.EnvGetValue(sectionName + "SlavePart03", 0);
                    ppart.SlavePart4 = projects.EnvGetValue(sectionName + "SlavePart04", 0);
                    ppart.SupplyMethod = (EPartFeedSupplyMethod)projects.EnvGetValue(sectionName + "SupplyMethod", 0);
                    ppart.UseBackLight = projects.EnvGetValue(sectionName + "UseBackLight", true);
                    ppart.UseFrontLight = projects.EnvGetValue(sectionName + "UseFrontLight", false);
                    ppart.UseVisionCallback = projects.EnvGetValue(sectionName + "UseVisionCallback", false);
                    // Key "WaitForPartStop" feeds WaitTimeForPartStop, with 300 when absent.
                    ppart.WaitTimeForPartStop = projects.EnvGetValue(sectionName + "WaitForPartStop", 300);
                    ppart.HopperSupplyPartNum = projects.EnvGetValue(sectionName + "HopperSupplyPartNum", 10);
                    // Save also writes a "FeederType" key in this subsection, but Load does not
                    // read it.
                    sectionName = $"Part{i}/Feeder/";
                    ppart.CalibrationStatus = projects.EnvGetValue(sectionName + "CalibrationStatus", 0);
                    ppart.FeederNumber = projects.EnvGetValue(sectionName + "FeederNo", 0);
                    ppart.FeederOrientation = projects.EnvGetValue(sectionName + "InstallationDirection", 0);
                    sectionName = $"Part{i}/Feeder/Calibration/";
                    // Actuator balance values fall back to 85 each.
                    ppart.Act1Balance = projects.EnvGetValue(sectionName + "Act1Balance", 85);
                    ppart.Act2Balance = projects.EnvGetValue(sectionName + "Act2Balance", 85);
                    ppart.Act3Balance = projects.EnvGetValue(sectionName + "Act3Balance", 85);
                    ppart.Act4Balance = projects.EnvGetValue(sectionName + "Act4Balance", 85);
                    // Each calibrated action falls back to amplitude 0, frequency 0 and duration
                    // 1; the two shifting actions also carry a Speed value that falls back to 0.
                    ppart.CalCenteringLong.Amplitude = projects.EnvGetValue(sectionName + "CenteringL_Amplitude", 0);
                    ppart.CalCenteringLong.Duration = projects.EnvGetValue(sectionName + "CenteringL_Duration", 1);
                    ppart.CalCenteringLong.Frequency = projects.EnvGetValue(sectionName + "CenteringL_Frequency", 0);
                    ppart.CalCenteringShort.Amplitude = projects.EnvGetValue(sectionName + "CenteringS_Amplitude", 0);
                    ppart.CalCenteringShort.Duration = projects.EnvGetValue(sectionName + "CenteringS_Duration", 1);
                    ppart.CalCenteringShort.Frequency = projects.EnvGetValue(sectionName + "CenteringS_Frequency", 0);
                    ppart.CorrectMaxNum = projects.EnvGetValue(sectionName + "CorrectMaxNum", 0);
                    // CorrectMaxNum falls back to 0 and its factor to 35.
                    ppart.CorrectMaxNumFactor = projects.EnvGetValue(sectionName + "CorrectMaxNumFactor", 35);
                    ppart.CalFlip.Amplitude = projects.EnvGetValue(sectionName + "Flip_Amplitude", 0);
                    ppart.CalFlip.Duration = projects.EnvGetValue(sectionName + "Flip_Duration", 1);
                    ppart.CalFlip.Frequency = projects.EnvGetValue(sectionName + "Flip_Frequency", 0);
                    ppart.CalPreSeparationLong.Amplitude = projects.EnvGetValue(sectionName + "PreSeparationL_Amplitude", 0);
                    ppart.CalPreSeparationLong.Duration = projects.EnvGetValue(sectionName + "PreSeparationL_Duration", 1);
                    ppart.CalPreSeparationLong.Frequency = projects.EnvGetValue(sectionName + "PreSeparationL_Frequency", 0);
                    ppart.CalPreSeparationShort.Amplitude = projects.EnvGetValue(sectionName + "PreSeparationS_Amplitude", 0);
                    ppart.CalPreSeparationShort.Duration = projects.EnvGetValue(sectionName + "PreSeparationS_Duration", 1);
                    ppart.CalPreSeparationShort.Frequency = projects.EnvGetValue(sectionName + "PreSeparationS_Frequency", 0);
                    ppart.CalSeparation.Amplitude = projects.EnvGetValue(sectionName + "Separation_Amplitude", 0);
                    ppart.CalSeparation.Duration = projects.EnvGetValue(sectionName + "Separation_Duration", 1);
                    ppart.CalSeparation.Frequency = projects.EnvGetValue(sectionName + "Separation_Frequency", 0);
                    ppart.CalShiftBackward.Amplitude = projects.EnvGetValue(sectionName + "ShiftingBackward_Amplitude", 0);
                    ppart.CalShiftBackward.Duration = projects.EnvGetValue(sectionName + "ShiftingBackward_Duration", 1);
                    ppart.CalShiftBackward.Frequency = projects.EnvGetValue(sectionName + "ShiftingBackward_Frequency", 0);
                    ppart.CalShiftBackward.Speed = projects.EnvGetValue(sectionName + "ShiftingBackward_Speed", 0);
                    ppart.CalShiftForward.Amplitude = projects.EnvGetValue(sectionName + "ShiftingForward_Amplitude", 0);
                    ppart.CalShiftForward.Duration = projects.EnvGetValue(sectionName + "ShiftingForward_Duration", 1);
                    ppart.CalShiftForward.Frequency = projects.EnvGetValue(sectionName + "ShiftingForward_Frequency", 0);
                    ppart.CalShiftForward.Speed = projects.EnvGetValue(sectionName + "ShiftingForward_Speed", 0);
                    // Default/ reuses some key names from Calibration/ but lives under a different
                    // prefix, so the values do not collide; ShiftingLeft and ShiftingRight appear
                    // only here.
                    sectionName = $"Part{i}/Feeder/Default/";
                    ppart.DefaultCenterLongFreq = projects.EnvGetValue(sectionName + "CenteringL_Frequency", 49);
                    ppart.DefaultCenterShortFreq = projects.EnvGetValue(sectionName + "CenteringS_Frequency", 56);
                    ppart.DefaultShiftBackwardFreq = projects.EnvGetValue(sectionName + "ShiftingBackward_Frequency", 66);
                    ppart.DefaultShiftForwardFreq = projects.EnvGetValue(sectionName + "ShiftingForward_Frequency", 66);
                    ppart.DefaultShiftLeftFreq = projects.EnvGetValue(sectionName + "ShiftingLeft_Frequency", 66);
                    ppart.DefaultShiftRightFreq = projects.EnvGetValue(sectionName + "ShiftingRight_Frequency", 66);
                    ppart.DefaultFlipFreq = projects.EnvGetValue(sectionName + "Flip_Frequency", 52);
                    // Vision names fall back to empty strings and PartArea to 0.
                    sectionName = $"Part{i}/Vision/";
                    target = ppart.VisSeqName;
                    projects.EnvGetValue(sectionName + "SequenceName", "", ref target);
                    ppart.VisSeqName = target;
                    target = ppart.VisObjName;
                    projects.EnvGetValue(sectionName + "ObjectName", "", ref target);
                    ppart.VisObjName = target;
                    target = ppart.VisBackObjName;
                    projects.EnvGetValue(sectionName + "ObjectName_Back", "", ref target);
                    ppart.VisBackObjName = target;
                    target = ppart.VisOverlapObjName;
                    // Save writes this exact key, "ObjectName_Ovelap", so both methods must keep
                    // the same spelling or stored values stop being found.
                    projects.EnvGetValue(sectionName + "ObjectName_Ovelap", "", ref target);
                    ppart.VisOverlapObjName = target;
                    ppart.PartArea = projects.EnvGetValue(sectionName + "PartArea", 0);
                    sectionName = $"Part{i}/Vision/Calibration/";
                    target = ppart.VisCalSeqName;
                    projects.EnvGetValue(sectionName + "SequenceName", "", ref target);
                    ppart.VisCalSeqName = target;
                    target = ppart.VisCalObjName;
                    projects.EnvGetValue(sectionName + "ObjectName", "", ref target);
                    ppart.VisCalObjName = target;
                    // Parts are appended in loop order, keeping position equal to PartNumber.
                    Parts.Add(ppart);
                }
                // The file is closed only on this path; an exception inside the loop skips the
                // close and goes to the handler.
                projects.EnvCloseFile();
            }
        }
        catch (Exception projectName)
        {
            // Any exception is shown and logged, and Parts keeps whatever parts were added before
            // the failure.
            beldaNor.Utils.MsgBox(projectName.Message);
            ecCore.LogGUIError(projectName);
        }
    }

    /// <summary>
    /// Path is ProjectDir + project name + ".pf", e.g. a project named "Demo" reads
    /// "&lt;ProjectDir&gt;Demo.pf".
    /// </summary>
    public void Load()
    {
        var project = AppMain.Project;
        var path = project.ProjectDir + project.Name + ".pf";
        Load(path);
    }

    /// <summary>
    /// Loads only when Enabled; Load(path) repeats the same check.
    /// </summary>
    public void OpenProject()
    {
        if (Enabled)
        {
            Load();
        }
    }

    /// <summary>
    /// Returns true when disabled and false only when an exception is caught; errors from the
    /// controller transfer are shown but still return true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Save()
    {
        var result = false;
        var errorCode = 0;
        var saved = true;
        if (!Enabled)
        {
            return true;
        }
        try
        {
            // Same file name that Load() builds, and also the name used for the copy on the
            // controller.
            var fileName = AppMain.Project.Name + ".pf";
            var filePath = AppMain.Project.ProjectDir + fileName;
            // An existing file is copied to ".pf.bak", overwriting any older backup, and then
            // deleted, so until the copy further down succeeds the data exists only in the backup.
            if (File.Exists(filePath))
            {
                File.Copy(filePath, filePath + ".bak", overwrite: true);
                File.Delete(filePath);
            }
            // All values are first written to ".pf.tmp", which then replaces the real file.
            var tempPath = filePath + ".tmp";
            var cWBCommon = new beldaNor.CWBCommon();
            if (cWBCommon.EnvOpenFile(tempPath))
            {
                // Header keys: RCVersion, FileVersion "1.0.0" and PartCount; Load reads only
                // PartCount from these.
                cWBCommon.EnvSetValue("RCVersion", ecCore.Version);
                cWBCommon.EnvSetValue("FileVersion", "1.0.0");
                cWBCommon.EnvSetValue("PartCount", Parts.Count);
                var partNumber = 1;
                // Writes parts at positions 1..Count under matching prefixes, e.g. three parts
                // give Part1/, Part2/ and Part3/.
                while (partNumber <= Parts.Count)
                {
                    var part = Parts[partNumber];
                    var keyPrefix = $"Part{partNumber}/";
                    cWBCommon.EnvSetValue(keyPrefix + "BacklightBrightness", part.BacklightBrightness);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringAction", part.CenteringAction);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringDistance", part.CenteringDistance);
                    cWBCommon.EnvSetValue(keyPrefix + "Description", part.Description);
                    cWBCommon.EnvSetValue(keyPrefix + "Enabled", part.Enabled);
                    cWBCommon.EnvSetValue(keyPrefix + "FlipRequired", part.FlipRequired);
                    cWBCommon.EnvSetValue(keyPrefix + "Name", part.Name);
                    cWBCommon.EnvSetValue(keyPrefix + "PickLocation", (int)part.PickArea);
                    cWBCommon.EnvSetValue(keyPrefix + "PickV", part.PickV);
                    cWBCommon.EnvSetValue(keyPrefix + "PickW", part.PickW);
                    cWBCommon.EnvSetValue(keyPrefix + "PickZ", part.PickZ);
                    cWBCommon.EnvSetValue(keyPrefix + "RobotLocal", part.RobotLocal);
                    cWBCommon.EnvSetValue(keyPrefix + "RobotNumber", part.RobotNumber);
                    cWBCommon.EnvSetValue(keyPrefix + "SlavePart01", part.SlavePart1);
                    cWBCommon.EnvSetValue(keyPrefix + "SlavePart02", part.SlavePart2);
                    cWBCommon.EnvSetValue(keyPrefix + "SlavePart03", part.SlavePart3);
                    cWBCommon.EnvSetValue(keyPrefix + "SlavePart04", part.SlavePart4);
                    cWBCommon.EnvSetValue(keyPrefix + "SupplyMethod", (int)part.SupplyMethod);
                    cWBCommon.EnvSetValue(keyPrefix + "UseBackLight", part.UseBackLight);
                    cWBCommon.EnvSetValue(keyPrefix + "UseFrontLight", part.UseFrontLight);
                    cWBCommon.EnvSetValue(keyPrefix + "UseVisionCallback", part.UseVisionCallback);
                    cWBCommon.EnvSetValue(keyPrefix + "WaitForPartStop", part.WaitTimeForPartStop);
                    cWBCommon.EnvSetValue(keyPrefix + "HopperSupplyPartNum", part.HopperSupplyPartNum);
                    keyPrefix = $"Part{partNumber}/Feeder/";
                    cWBCommon.EnvSetValue(keyPrefix + "CalibrationStatus", part.CalibrationStatus);
                    cWBCommon.EnvSetValue(keyPrefix + "FeederNo", part.FeederNumber);
                    // FeederType comes from the controller's model for the part's feeder number,
                    // not from the part itself.
                    cWBCommon.EnvSetValue(keyPrefix + "FeederType", (int)AppMain.Controller.GetPartFeederModel(part.FeederNumber));
                    cWBCommon.EnvSetValue(keyPrefix + "InstallationDirection", part.FeederOrientation);
                    keyPrefix = $"Part{partNumber}/Feeder/Calibration/";
                    cWBCommon.EnvSetValue(keyPrefix + "Act1Balance", part.Act1Balance);
                    cWBCommon.EnvSetValue(keyPrefix + "Act2Balance", part.Act2Balance);
                    cWBCommon.EnvSetValue(keyPrefix + "Act3Balance", part.Act3Balance);
                    cWBCommon.EnvSetValue(keyPrefix + "Act4Balance", part.Act4Balance);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringL_Amplitude", part.CalCenteringLong.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringL_Duration", part.CalCenteringLong.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringL_Frequency", part.CalCenteringLong.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringS_Amplitude", part.CalCenteringShort.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringS_Duration", part.CalCenteringShort.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringS_Frequency", part.CalCenteringShort.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "CorrectMaxNum", part.CorrectMaxNum);
                    cWBCommon.EnvSetValue(keyPrefix + "CorrectMaxNumFactor", part.CorrectMaxNumFactor);
                    cWBCommon.EnvSetValue(keyPrefix + "Flip_Amplitude", part.CalFlip.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "Flip_Duration", part.CalFlip.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "Flip_Frequency", part.CalFlip.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationL_Amplitude", part.CalPreSeparationLong.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationL_Duration", part.CalPreSeparationLong.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationL_Frequency", part.CalPreSeparationLong.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationS_Amplitude", part.CalPreSeparationShort.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationS_Duration", part.CalPreSeparationShort.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "PreSeparationS_Frequency", part.CalPreSeparationShort.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "Separation_Amplitude", part.CalSeparation.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "Separation_Duration", part.CalSeparation.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "Separation_Frequency", part.CalSeparation.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingBackward_Amplitude", part.CalShiftBackward.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingBackward_Duration", part.CalShiftBackward.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingBackward_Frequency", part.CalShiftBackward.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingBackward_Speed", part.CalShiftBackward.Speed);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingForward_Amplitude", part.CalShiftForward.Amplitude);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingForward_Duration", part.CalShiftForward.Duration);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingForward_Frequency", part.CalShiftForward.Frequency);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingForward_Speed", part.CalShiftForward.Speed);
                    keyPrefix = $"Part{partNumber}/Feeder/Default/";
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringL_Frequency", part.DefaultCenterLongFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "CenteringS_Frequency", part.DefaultCenterShortFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingBackward_Frequency", part.DefaultShiftBackwardFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingForward_Frequency", part.DefaultShiftForwardFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingLeft_Frequency", part.DefaultShiftLeftFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "ShiftingRight_Frequency", part.DefaultShiftRightFreq);
                    cWBCommon.EnvSetValue(keyPrefix + "Flip_Frequency", part.DefaultFlipFreq);
                    keyPrefix = $"Part{partNumber}/Vision/";
                    cWBCommon.EnvSetValue(keyPrefix + "SequenceName", part.VisSeqName);
                    cWBCommon.EnvSetValue(keyPrefix + "ObjectName", part.VisObjName);
                    cWBCommon.EnvSetValue(keyPrefix + "ObjectName_Back", part.VisBackObjName);
                    cWBCommon.EnvSetValue(keyPrefix + "ObjectName_Ovelap", part.VisOverlapObjName);
                    cWBCommon.EnvSetValue(keyPrefix + "PartArea", part.PartArea);
                    keyPrefix = $"Part{partNumber}/Vision/Calibration/";
                    cWBCommon.EnvSetValue(keyPrefix + "SequenceName", part.VisCalSeqName);
                    cWBCommon.EnvSetValue(keyPrefix + "ObjectName", part.VisCalObjName);
                    partNumber++;
                }
            }
            // Flush and close before the copy so the temporary file is complete when it replaces
            // the .pf file.
            cWBCommon.EnvFlushFile();
            cWBCommon.EnvCloseFile();
            File.Copy(tempPath, filePath, overwrite: true);
            File.Delete(tempPath);
            // The controller copy is refreshed only when connected and its project matches the PC
            // project: close the project, import the file, reopen; each step runs only if the
            // previous one returned 0, and the first nonzero code is the one reported.
            if (AppMain.Controller.IsConnected && AppMain.Controller.IsProjectSameAsPCProject())
            {
                errorCode = AppMain.Controller.CloseProject();
                if (errorCode == 0)
                {
                    // The destination is the fixed controller folder "\Mounted Volume\Project\"
                    // plus the same file name, e.g. "\Mounted Volume\Project\Demo.pf".
                    errorCode = AppMain.Controller.ImportFile(filePath, "\\Mounted Volume\\Project\\" + fileName, false, ref result);
                    if (errorCode == 0)
                    {
                        errorCode = AppMain.Controller.OpenProject();
                    }
                }
                // SendPFFileToController is cleared only after all three steps succeed; on failure
                // it keeps its earlier value and the controller's message is shown.
                if (errorCode == 0)
                {
                    AppMain.Project.SendPFFileToController = false;
                }
                else
                {
                    beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(errorCode), MessageBoxIcon.Hand);
                }
            }
            else
            {
                // When the controller copy cannot be refreshed now, the file is flagged to be
                // sent, the build is marked incomplete and building is enabled.
                AppMain.Project.SendPFFileToController = true;
                AppMain.Project.BuildComplete = false;
                AppMain.EnableProjectBuild(true);
            }
        }
        catch (Exception ex)
        {
            beldaNor.Utils.MsgBox(ex.Message);
            ecCore.LogGUIError(ex);
            saved = false;
        }
        // Only the catch block sets this to false.
        return saved;
    }

    /// <summary>
    /// Runs one of the controller's part feeding routines, such as "PF__sub_CAL_Amplitude(1,0)",
    /// for the part's robot and returns the controller's error code; callers show the message.
    /// Calibration results come back through PFNewCalResults.
    /// </summary>
    public int RunCal(CPartFeedPart part, string cmd)
    {
        // The controller's reply text is collected into reply and then discarded; cmd must be a
        // complete routine call with its arguments, because only "Call " is prepended.
        string reply = null;
        return AppMain.Controller.ExecSPELCmd(part.RobotNumber, "Call " + cmd, ref reply, true, false, false, 0);
    }

    /// <summary>
    /// Any nonzero controller code is shown through GetErrorMsg; nothing is returned, so callers
    /// cannot tell whether the change was applied.
    /// </summary>
    public void SetBacklightBrightness(int feederNumber, int brightness)
    {
        var errorCode = AppMain.Controller.SetPartFeederBacklightBrightness(feederNumber, brightness);
        if (errorCode != 0)
        {
            beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(errorCode));
        }
    }

    /// <summary>
    /// Same pattern as SetBacklightBrightness: on/off is passed straight through and a nonzero code
    /// is shown as a message.
    /// </summary>
    public void TurnBacklightOn(int feederNumber, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        var errorCode = AppMain.Controller.SetPartFeederBacklightStatus(feederNumber, on);
        if (errorCode != 0)
        {
            beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(errorCode));
        }
    }

    /// <summary>
    /// on and duration go unchanged to the controller; a nonzero code is shown as a message.
    /// </summary>
    public void TurnHopperOn(int feederNumber, [MarshalAs(UnmanagedType.U1)] bool on, int duration)
    {
        var errorCode = AppMain.Controller.SetPartFeederHopperStatus(feederNumber, on, duration);
        if (errorCode != 0)
        {
            beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(errorCode));
        }
    }

    /// <summary>
    /// Looks for funcName in the program file; if it is absent, appends a function skeleton ending
    /// in "Fend", and in both cases puts the caret at column 1 of a line inside the function.
    /// </summary>
    private void AddCallbackFunction(CProgramFile programFile, string funcName, string pParams, [MarshalAs(UnmanagedType.U1)] bool asComment)
    {
        var editor = programFile.m_frmEditors[0].txtEdit;
        // With asComment true every generated line starts with "' ", so the skeleton is added as
        // commented-out text.
        string linePrefix = asComment ? "' " : "";
        var line = 1;
        var col = 1;
        var lineCount = editor.GetLineCount();
        // Find fills line and col with the match position when the name is found.
        if (!programFile.Find(funcName, ref line, ref col, true, false, false, false))
        {
            // A separating blank line is added only when the editor already has content (more than
            // one line or non-empty text).
            if (lineCount > 1 || editor.Text != "")
            {
                programFile.m_frmEditors[0].txtEdit.AppendText("\r\n");
            }
            if (string.IsNullOrEmpty(pParams))
            {
                editor.AppendText(linePrefix + "Function " + funcName + "\r\n");
            }
            else
            {
                programFile.m_frmEditors[0].txtEdit.AppendText(linePrefix + $"Function {funcName}({pParams}) As Integer" + "\r\n");
            }
            // Records the current line right after the header has been appended; this is the line
            // later passed to SetCurrLineCol.
            editor.GetCurrLineCol(ref line, ref col);
            // Body is one empty line, then "Fend", then a blank line; e.g. funcName "F1" with
            // pParams "a As Integer" yields "Function F1(a As Integer) As Integer", an empty line
            // and "Fend".
            editor.AppendText(linePrefix + "\r\n");
            editor.AppendText(linePrefix + "Fend\r\n");
            editor.AppendText("\r\n");
        }
        else if (line < lineCount)
        {
            line = checked(line + 1);
        }
        // Column 1 of the chosen line.
        editor.SetCurrLineCol(line, 1);
    }

    /// <summary>
    /// The result's PartID selects the part through the Parts indexer, the error code is always
    /// stored, and the event ID picks which calibration fields are updated; IDs outside 4001–4007
    /// store only the error code. Values written here reach the .pf file only on the next Save.
    /// </summary>
    private void PFNewCalResults(object sender, CController.PFNewCalResultsEventArgs e)
    {
        // PartID must be a valid position in Parts.
        var part = Parts[e.CalResults.PartID];
        part.CalibrationErrorCode = e.CalResults.ErrorCode;
        // Event IDs are shifted so 4001 becomes case 0, e.g. 4003 gives case 2 (amplitudes) and
        // 4007 gives case 6 (shifting).
        switch (e.EventID - 4001)
        {
            case 0:
                part.CorrectMaxNum = e.CalResults.DetectedPartNum;
                break;
            case 1:
                part.CalFlip.Frequency = e.CalResults.FlipFreq;
                // The same flip frequency is stored for both the flip and the separation actions.
                part.CalSeparation.Frequency = e.CalResults.FlipFreq;
                break;
            case 2:
                part.CalFlip.Amplitude = e.CalResults.FlipAmp;
                part.CalSeparation.Amplitude = e.CalResults.FlipAmp;
                // Short-axis amplitude goes to both pre-separation short and centering short,
                // long-axis amplitude to both pre-separation long and centering long.
                part.CalPreSeparationShort.Amplitude = e.CalResults.ShortAxisAmp;
                part.CalPreSeparationLong.Amplitude = e.CalResults.LongAxisAmp;
                part.CalCenteringShort.Amplitude = e.CalResults.ShortAxisAmp;
                part.CalCenteringLong.Amplitude = e.CalResults.LongAxisAmp;
                break;
            case 3:
                part.CalPreSeparationLong.Duration = e.CalResults.PreSeparationL;
                part.CalPreSeparationShort.Duration = e.CalResults.PreSeparationS;
                part.CalSeparation.Duration = e.CalResults.SeparationDuration;
                break;
            case 4:
                part.CalCenteringLong.Duration = e.CalResults.CenteringL;
                part.CalCenteringShort.Duration = e.CalResults.CenteringS;
                break;
            case 5:
                part.CalFlip.Duration = e.CalResults.FlipDuration;
                break;
            case 6:
                part.CalShiftForward.Amplitude = e.CalResults.ForwardAmp;
                part.CalShiftForward.Frequency = e.CalResults.ForwardFreq;
                part.CalShiftForward.Speed = e.CalResults.ForwardSpeed;
                part.CalShiftBackward.Amplitude = e.CalResults.BackAmp;
                part.CalShiftBackward.Frequency = e.CalResults.BackFreq;
                part.CalShiftBackward.Speed = e.CalResults.BackSpeed;
                break;
        }
    }

    /// <summary>
    /// Each flag is a distinct power of two from 1 to 256, so flags can be combined with OR and
    /// tested with AND; e.g. PF_AMPCALCOMPLETE | PF_SHIFTCALCOMPLETE is 4 + 16 = 20, and all nine
    /// together make 511.
    /// </summary>
    static CPartFeeding()
    {
        PF_PARTAREACALCOMPLETE = 256;
        PF_CENTCALCOMPLETE = 128;
        PF_SEPCALCOMPLETE = 64;
        PF_FLIPCALCOMPLETE = 32;
        PF_SHIFTCALCOMPLETE = 16;
        PF_OPTPARTSCALCOMPLETE = 8;
        PF_AMPCALCOMPLETE = 4;
        PF_FEEDERPARAMSLOADED = 2;
        PF_ALLCALCOMPLETE = 1;
    }
}

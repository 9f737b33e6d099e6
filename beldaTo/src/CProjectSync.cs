/*
 * Compares the project open on the PC with the files recorded for the controller and reduces every
 * difference to one ESyncStatus. GetProjectSync walks each file kind in turn: program, object,
 * include, point, force and the single project-level files. It merges each finding through
 * UpdateSyncStatus and sets the per-file SendToController flags on the PC project objects.
 * UpdatePointFile, UpdateForceFile and UpdateAllPointFiles later act on those flags, pushing
 * flagged files to the controller and clearing each flag only after a successful send.
 * UpdateFilesFromController goes the other way: it pulls files the controller has queued as
 * changed into the project directory and adds new point or force files to the project. AppMain
 * must be assigned before any method that reads it is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using System.Runtime.CompilerServices;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
    internal partial class CProjectSync
    {

        /// <summary>
        /// Ranked sync results. UpdateSyncStatus only replaces Unknown, and only raises
        /// NewerInController or NewerInPC to NewerInBoth, so any other value stays once it is set.
        /// </summary>
        public enum ESyncStatus
        {
            ChangedInControllerSinceLastBuild = 5,
            NewerInBoth = 4,
            NewerInPC = 3,
            NewerInController = 2,
            FilesAreSame = 1,
            Unknown = 0
        }

        // A file in the controller that is to be synchronized with controller
        public class SControllerFile
        {
            /// <summary>
            /// Bare name used for case-insensitive matching against PC project entries;
            /// GetProjectSync and ReadOneFileInfo never add a directory to it.
            /// </summary>
            public string FileName;
            /// <summary>
            /// Holds a boxed CController.SSpelFileInfo. Each cast reads an unboxed copy, so a
            /// changed value has to be stored back as a new box, as GetSpelFileInfo does through
            /// its ref argument.
            /// </summary>
            public ValueType SpelFileInfo;
            /// <summary>
            /// Only entries with this set count toward the point and force file totals that
            /// GetProjectSync compares with the PC project.
            /// </summary>
            public bool InProject;
            public bool ChangedSinceLastBuild;

            public SControllerFile()
            {
                SpelFileInfo = null;
                InProject = false;
                FileName = "";
                ChangedSinceLastBuild = false;
                // The save time starts unset. HasTimeSavedInController becomes true on the first
                // assignment and no member here clears it again.
                m_hasTimeSavedInController = false;
            }

            private bool m_hasTimeSavedInController;
            public bool HasTimeSavedInController
            {
                get { return m_hasTimeSavedInController; }
            }

            private DateTime m_timeSavedInController;
            public DateTime TimeSavedInController
            {
                get { return m_timeSavedInController; }
                // Assigning any value, including default(DateTime), marks the time as present.
                set
                {
                    m_timeSavedInController = value;
                    m_hasTimeSavedInController = true;
                }
            }
        }

        /// <summary>
        /// Held boxed in m_controllerProject. ComputerName is compared with Environment.MachineName
        /// to tell whether the controller project was built on another machine.
        /// </summary>
        public struct SControllerProject
        {
            public string ComputerName;
        }

        /// <summary>
        /// Entry point to the project, controller, options and UI. Nearly every method below
        /// dereferences it, so it must be set after construction.
        /// </summary>
        public ecCore AppMain;

        public ValueType m_controllerProject;						// struct.  info on project files in controller PC
        public SControllerFile m_controllerCnvFile;				// A cnv in the "Cnv" directory in the controller PC
        public SControllerFile m_controllerFGFile;                    // An fg in the "Project" directory in the controller PC
        public SControllerFile m_controllerPFFile;                    // An pf in the "Project" directory in the controller PC
        public SControllerFile m_controllerGUIFile;				// A gui in the "Project" directory in the controller PC
        public SControllerFile m_controllerProjectFile;			// The .pg3 or .pg4 file in the "Project" directory in the controller PC
        public SControllerFile m_controllerIOLabelFile;			// the IOLabels.dat file in the "Project" directory in the controller PC
        public SControllerFile m_controllerMacroFile;			// the SPELMacro.dat file in the "Project" directory in the controller PC
        public SControllerFile m_controllerUserErrorFile;		// the UserErrors.dat file in the "Project" directory in the controller PC
        public SControllerFile m_controllerVisFile;				// A vis in the "vision" directory in the controller PC
        public SControllerFile m_controllerCalFile;				// A calibration file in the "vision" directory in the controller PC
        public List<SControllerFile> m_controllerPrograms;		// array of .prg files in the controller project directory
        public List<SControllerFile> m_controllerObjFiles;		// array of .obj files in the controller project directory
        public List<SControllerFile> m_controllerIncludes;		// array of .inc files in the controller project directory
        public List<SControllerFile> m_controllerPoints;		// array of .pts files in the controller project directory
        public List<SControllerFile> m_controllerForceFiles;          // array of .frc files in the controller project directory
        public List<SControllerFile> m_controllerCurveFiles;	// array of .crv files in the controller project directory
        public List<SControllerFile> m_controllerVisModelFiles;  // array of .vgr files in the controller vision directory
        public List<SControllerFile> m_controllerVisFontFiles;	// Not used anymore

        /// <summary>
        /// Set on every GetProjectSync call: true only when the controller project names a computer
        /// and that name differs from this machine.
        /// </summary>
        private bool m_buildOnAnotherPC;
        public CProjectSync()
        {
            m_controllerCnvFile = null;
            m_controllerProjectFile = null;
            m_controllerIOLabelFile = null;
            m_controllerUserErrorFile = null;

            // The lists are created here and never replaced, so they are never null. The
            // single-file fields are null until filled, and GetProjectSync skips each comparison
            // whose field is null.
            m_controllerPrograms = new List<SControllerFile>();
            m_controllerObjFiles = new List<SControllerFile>();
            m_controllerIncludes = new List<SControllerFile>();
            m_controllerPoints = new List<SControllerFile>();
            m_controllerForceFiles = new List<SControllerFile>();
            m_controllerVisFile = null;
            m_controllerCalFile = null;
            m_controllerFGFile = null;
            m_controllerPFFile = null;
            m_controllerGUIFile = null;
            m_controllerMacroFile = null;
            m_controllerVisModelFiles = new List<SControllerFile>();
            m_controllerVisFontFiles = new List<SControllerFile>();
            m_controllerCurveFiles = new List<SControllerFile>();

            // A default struct is boxed up front so that the unboxing casts in GetProjectSync
            // never meet a null; unboxing null into a struct would throw.
            SControllerProject p = new SControllerProject();
            m_controllerProject = p;
        }
        /// <summary>
        /// Each accessor returns the live list instance, so callers that add or remove entries
        /// change what GetProjectSync compares.
        /// </summary>
        public List<CProjectSync.SControllerFile> ControllerPoints
        {
            get
            {
                return m_controllerPoints;
            }
        }

        public List<CProjectSync.SControllerFile> ControllerForceFiles
        {
            get
            {
                return m_controllerForceFiles;
            }
        }

        public List<CProjectSync.SControllerFile> ControllerCurveFiles
        {
            get
            {
                return m_controllerCurveFiles;
            }
        }

        public List<CProjectSync.SControllerFile> ControllerProgramFiles
        {
            get
            {
                return m_controllerPrograms;
            }
        }

        public List<CProjectSync.SControllerFile> ControllerIncludeFiles
        {
            get
            {
                return m_controllerIncludes;
            }
        }

        public List<CProjectSync.SControllerFile> ControllerObjFiles
        {
            get
            {
                return m_controllerObjFiles;
            }
        }

        /// <summary>
        /// Returns true when no sync is needed or the user resolved it. Only a NewerInController
        /// result opens the dialog; NewerInBoth and NewerInPC return true directly.
        /// </summary>
        public bool CheckForNewerInController()
        {
            if (GetProjectSync() == CProjectSync.ESyncStatus.NewerInController)
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(1849));
                // The dialog is modal, so the status is computed again only after the user closes
                // it. The method returns false if the controller still holds newer files.
                frmProjectSync f = new frmProjectSync();
                f.AppMain = AppMain;
                f.ShowDialog();
                return (GetProjectSync() != CProjectSync.ESyncStatus.NewerInController);
            }
            return true;
        }

        public CProjectSync.ESyncStatus GetProjectSync()
        {
            // Starts at Unknown so that the first finding is taken as is and later findings are
            // merged. If nothing sets it, it becomes FilesAreSame at the end.
            CProjectSync.ESyncStatus eState = CProjectSync.ESyncStatus.Unknown;
            // Runs before any controller list or file field below is read.
            ReadControllerFileInfo();
            // A null or empty ComputerName counts as this machine, so m_buildOnAnotherPC is false
            // in that case.
            if (!string.IsNullOrEmpty(((SControllerProject)m_controllerProject).ComputerName) && ((SControllerProject)m_controllerProject).ComputerName != Environment.MachineName)
            {
                m_buildOnAnotherPC = true;
            }
            else
            {
                m_buildOnAnotherPC = false;
            }
            // check program file list
            if (m_controllerPrograms.Count > 0)
            {
                int i1;
                int ControllerFileCount = m_controllerPrograms.Count;
                // eState is still Unknown here, so it is assigned directly instead of merged.
                // Example: 5 files in the controller against 3 on the PC gives NewerInController.
                if (ControllerFileCount != AppMain.Project.ProgramFiles.Count)
                {
                    if (ControllerFileCount > AppMain.Project.ProgramFiles.Count)
                    {
                        eState = CProjectSync.ESyncStatus.NewerInController; // controller has more files
                    }
                    else
                    {
                        eState = CProjectSync.ESyncStatus.NewerInPC; // PC has more files
                    }
                }

                // check .prg files
                for (i1 = 0; i1 < ControllerFileCount; i1++)
                {
                    int j1;
                    for (j1 = 0; j1 < AppMain.Project.ProgramFiles.Count; j1++)
                    {
                        if (string.Compare(AppMain.Project.ProgramFiles[j1].FileName, m_controllerPrograms[i1].FileName, true) == 0)
                        {
                            break;
                        }
                    }
                    // The inner loop exits with j1 equal to Count when nothing matched, so this
                    // test separates found from not found.
                    if (j1 < AppMain.Project.ProgramFiles.Count)
                    {
                        CProgramFile ProgramFile = AppMain.Project.ProgramFiles[j1];
                        //sendToController indicates that the pc version needs to be sent to the controller
                        //later when the controller is built
                        if (ProgramFile.StoreInController || ((CController.SSpelFileInfo)m_controllerPrograms[i1].SpelFileInfo).exists)
                        {
                            ProgramFile.SendToController = CheckFileSync(ProgramFile.FileName, m_controllerPrograms[i1], ref eState);
                        }
                        // Indexes the obj list with the program index, so m_controllerObjFiles
                        // must hold each program's obj at the same position as
                        // m_controllerPrograms. When this branch runs, its result is added to the
                        // send flag set from the .prg comparison, so a newer source stays flagged.
                        if (!AppMain.Controller.MinObjFiles && ((CController.SSpelFileInfo)m_controllerObjFiles[i1].SpelFileInfo).exists)
                        {
                            ProgramFile.SendToController |=
                                CheckFileSync(ProgramFile.ObjFileName, m_controllerObjFiles[i1], ref eState);
                        }
                    }
                }
            }

            // check .obj file
            CheckFileSync(AppMain.Project.Name + ".obj", m_controllerObjFiles[m_controllerObjFiles.Count - 1], ref eState);

            // Check include files
            if (m_controllerIncludes.Count > 0)
            {
                int ControllerFileCount = m_controllerIncludes.Count;
                if (ControllerFileCount != AppMain.Project.IncludeFiles.Count)
                {
                    if (ControllerFileCount > AppMain.Project.IncludeFiles.Count)
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInController); // controller has more files
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // PC has more files
                    }
                }
                int i1;
                for (i1 = 0; i1 < ControllerFileCount; i1++)
                {
                    int j;
                    for (j = 0; j < AppMain.Project.IncludeFiles.Count; j++)
                    {
                        if (string.Compare(AppMain.Project.IncludeFiles[j].FileName, m_controllerIncludes[i1].FileName, true) == 0)
                        {
                            break;
                        }
                    }
                    if (j < AppMain.Project.IncludeFiles.Count)
                    {
                        CIncludeFile IncludeFile = AppMain.Project.IncludeFiles[j];
                        // Same rule as for programs: compare only when the include is stored in
                        // the controller or exists there.
                        if (IncludeFile.StoreInController || ((CController.SSpelFileInfo)m_controllerIncludes[i1].SpelFileInfo).exists)
                        {
                            IncludeFile.SendToController = CheckFileSync(IncludeFile.FileName, m_controllerIncludes[i1], ref eState);
                        }
                    }
                }
            }

            // check .pts files
            if (m_controllerPoints.Count > 0)
            {
                // Only controller point files marked InProject are counted. Example: 4 controller
                // .pts files with 3 in the project, against 3 PC point files, reports no count
                // difference.
                int nInProject = 0;
                int i;
                for (i = 0; i < m_controllerPoints.Count; i++)
                {
                    if (m_controllerPoints[i].InProject)
                    {
                        nInProject++;
                    }
                }

                int ControllerFileCount = nInProject;
                if (ControllerFileCount != AppMain.Project.PointFiles.Count)
                {
                    if (ControllerFileCount > AppMain.Project.PointFiles.Count)
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInController); // controller has more files
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // PC has more files
                    }
                }

                // The loop then visits every controller point file, including those not in the
                // project, but handles only names that also exist as a local file.
                ControllerFileCount = m_controllerPoints.Count;
                int i1;
                for (i1 = 0; i1 < ControllerFileCount; i1++)
                {
                    // ProjectDir is joined directly to the name, so it must already end with a
                    // path separator for this existence check to find the file.
                    if (File.Exists(AppMain.Project.ProjectDir + m_controllerPoints[i1].FileName))
                    {
                        int j;
                        for (j = 0; j < AppMain.Project.PointFiles.Count; j++)
                        {
                            if (string.Compare(AppMain.Project.PointFiles[j].FileName, m_controllerPoints[i1].FileName, true) == 0)
                            {
                                break;
                            }
                        }
                        if (j < AppMain.Project.PointFiles.Count)
                        {
                            CPointFile PointFile = AppMain.Project.PointFiles[j];
                            // Point files are compared only when the controller copy exists; the
                            // PC-side StoreInController test used for programs is not applied
                            // here.
                            if (((CController.SSpelFileInfo)m_controllerPoints[i1].SpelFileInfo).exists)
                            {
                                PointFile.SendToController = CheckFileSync(PointFile.FileName, m_controllerPoints[i1], ref eState);
                            }
                        }
                    }
                }
            }

            ecCore m = AppMain;
            int ControllerFileCountForce;
            // check .frc files
            if ((m.ForceGuide.Enabled) && (m.Controller.SupportedVersions.RC713))
            {
                if (m_controllerForceFiles.Count > 0)
                {
                    int nInProject = 0;
                    int i;
                    for (i = 0; i < m_controllerForceFiles.Count; i++)
                    {
                        if (m_controllerForceFiles[i].InProject)
                        {
                            nInProject++;
                        }
                    }

                    {
                        int ControllerFileCount = nInProject;
                        if (ControllerFileCount != AppMain.Project.ForceFiles.Count)
                        {
                            if (ControllerFileCount > AppMain.Project.ForceFiles.Count)
                            {
                                UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInController); // controller has more files
                            }
                            else
                            {
                                UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // PC has more files
                            }
                        }
                    }

                    ControllerFileCountForce = m_controllerForceFiles.Count;
                    int i1;
                    for (i1 = 0; i1 < ControllerFileCountForce; i1++)
                    {
                        // As with point files, only names with a local copy in the project
                        // directory are compared.
                        if (File.Exists(AppMain.Project.ProjectDir + m_controllerForceFiles[i1].FileName))
                        {
                            int j;
                            for (j = 0; j < AppMain.Project.ForceFiles.Count; j++)
                            {
                                if (string.Compare(AppMain.Project.ForceFiles[j].FileName, m_controllerForceFiles[i1].FileName, true) == 0)
                                {
                                    break;
                                }
                            }
                            if (j < AppMain.Project.ForceFiles.Count)
                            {
                                CForceFile ForceFile = AppMain.Project.ForceFiles[j];
                                if (((CController.SSpelFileInfo)m_controllerForceFiles[i1].SpelFileInfo).exists)
                                {
                                    ForceFile.SendToController = CheckFileSync(ForceFile.FileName, m_controllerForceFiles[i1], ref eState);
                                }
                            }
                        }
                    }
                }
            }

            // check ioLabel file
            if (m_controllerIOLabelFile != null)
            {
                // A send flag that is already set means the PC copy is known to be ahead, so
                // status is merged as NewerInPC without comparing again. Otherwise the flag is
                // taken from the comparison.
                if (!AppMain.Project.SendIOLabelsToController)
                {
                    AppMain.Project.SendIOLabelsToController = CheckFileSync("IOLabels.dat", m_controllerIOLabelFile, ref eState);
                }
                else
                {
                    UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                }
            }

            // check userError file
            if (m_controllerUserErrorFile != null)
            {
                if (!AppMain.Project.SendUserErrorsToController)
                {
                    AppMain.Project.SendUserErrorsToController = CheckFileSync("UserErrors.dat", m_controllerUserErrorFile, ref eState);
                }
                else
                {
                    UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                }
            }

            // check vis file
            if (m_controllerVisFile != null)
            {
                // The vis file name is built from the project name and compared only when its send
                // flag is not already set.
                CProject proj = AppMain.Project;
                if (!proj.SendVisFileToController)
                {
                    AppMain.Project.SendVisFileToController =
                            CheckFileSync(proj.Name + ".vis", m_controllerVisFile, ref eState);
                }
                else
                {
                    UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                }
            }

            // check cnv file
            if (m_controllerCnvFile != null)
            {
                // The cnv file takes part only while the ConveyorTracking option is active;
                // otherwise a controller cnv entry is ignored.
                if (AppMain.Options.IsOptionActive(EOptions.ConveyorTracking))
                {
                    CProject proj = AppMain.Project;
                    if (!proj.SendCnvFileToController)
                    {
                        AppMain.Project.SendCnvFileToController =
                                CheckFileSync(proj.Name + ".cnv", m_controllerCnvFile, ref eState);
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                    }
                }
            }

            // The gui file takes part only while the GUIBuilder option is active.
            if (m_controllerGUIFile != null)
            {
                if (AppMain.Options.IsOptionActive(EOptions.GUIBuilder))
                {
                    CProject proj = AppMain.Project;
                    if (!proj.SendGUIFileToController)
                    {
                        AppMain.Project.SendGUIFileToController =
                                CheckFileSync(proj.Name + ".gui", m_controllerGUIFile, ref eState);
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                    }
                }
            }

            if (m_controllerFGFile != null)
            {
                // The fg file needs Force Guide enabled and RC740 support; either missing skips
                // the check.
                if (AppMain.ForceGuide.Enabled && AppMain.Controller.SupportedVersions.RC740)
                {
                    CProject proj = AppMain.Project;
                    if (!proj.SendFGFileToController)
                    {
                        AppMain.Project.SendFGFileToController =
                                CheckFileSync(proj.Name + ".fg", m_controllerFGFile, ref eState);
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                    }
                }
            }


            if (m_controllerPFFile != null)
            {
                // The pf file needs Part Feeding enabled and RC740 support.
                if (AppMain.PartFeeding.Enabled && AppMain.Controller.SupportedVersions.RC740)
                {
                    CProject proj = AppMain.Project;
                    if (!proj.SendPFFileToController)
                    {
                        AppMain.Project.SendPFFileToController =
                                CheckFileSync(proj.Name + ".pf", m_controllerPFFile, ref eState);
                    }
                    else
                    {
                        UpdateSyncStatus(ref eState, CProjectSync.ESyncStatus.NewerInPC); // pc file exists, controller file doesn't exist or is older
                    }
                }
            }

            // No check reported a difference, so the project counts as in sync.
            if (eState == CProjectSync.ESyncStatus.Unknown)
            {
                eState = CProjectSync.ESyncStatus.FilesAreSame;
            }

            return eState;
        }

        /// <summary>
        /// Ensures the ref argument holds a record named fileName. It creates the record and its
        /// boxed info when they are null, so a null field in the caller is replaced.
        /// </summary>
        public int ReadOneFileInfo(string[] controllerProjectFiles, string fileName, ref SControllerFile controllerFile)
        {
            int ret = 0;
            if (controllerFile == null)
            {
                controllerFile = new SControllerFile();
            }
            controllerFile.FileName = fileName;
            if (controllerFile.SpelFileInfo == null)
            {
                controllerFile.SpelFileInfo = new CController.SSpelFileInfo();
            }
            int i;
            // The name is looked up case-insensitively in the controller listing. Only on a match
            // is the controller asked for details, using CONTROLLER_PROJECT_DIR plus the name.
            // With no match the method returns 0 and the info stays at its default.
            for (i = 0; i < controllerProjectFiles.Length; i++)
            {
                if (string.Compare(fileName, controllerProjectFiles[i], true) == 0)
                {
                    // The ref argument lets GetSpelFileInfo replace the boxed struct inside the
                    // record; the method's return code is passed on to the caller.
                    ret = AppMain.Controller.GetSpelFileInfo(CProject.CONTROLLER_PROJECT_DIR + fileName, ref controllerFile.SpelFileInfo);
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Convenience overload that passes false as the third argument.
        /// </summary>
        public int SendFileFromController(string fileName, string destPath)
        {
            return SendFileFromController(fileName, destPath, false);
        }

        /// <summary>
        /// Convenience overload that passes false as the fifth argument.
        /// </summary>
        public int SendFileToController(string fileName, string srcPath, string destPath, [MarshalAs(UnmanagedType.U1)] bool forced)
        {
            return SendFileToController(fileName, srcPath, destPath, forced, false);
        }
        /// <summary>
        /// Convenience overload that passes false for both forced and the fifth argument.
        /// </summary>
        public int SendFileToController(string fileName, string srcPath, string destPath)
        {
            return SendFileToController(fileName, srcPath, destPath, false, false);
        }
        public int UpdateAllForceFiles()
        {
            return 0;
        }
        /// <summary>
        /// Returns 0 without doing anything when no project is open.
        /// </summary>
        public int UpdateAllPointFiles()
        {
            int perr = 0;
            ecCore ce = AppMain;
            CProject p = ce.Project;
            if (!(p.IsOpen))
            {
                return 0;
            }

            foreach (CPointFile PointFile in p.PointFiles)
            {
                int err = 0;
                // Only point files flagged by GetProjectSync or elsewhere are sent. The target is
                // the file name under the controller's mounted Project folder, with forced set.
                if (PointFile.SendToController)
                {
                    string pcVisFile = @"\Mounted Volume\Project\" + PointFile.FileName;
                    err = SendFileToController(PointFile.FileName, PointFile.Path, pcVisFile, true, true);
                    // The flag is cleared and the file reloaded only after a successful send, so a
                    // failed file stays flagged for a later attempt.
                    if (err == 0)
                    {
                        PointFile.SendToController = false;
                        PointFile.Reload();
                    }
                }
                perr = err;
                // The first failure returns its error at once. The remaining point files and the
                // robot manager reload are then skipped.
                if (err != 0)
                {
                    return perr;
                }
            }

            // Reached only when every send succeeded or nothing was flagged, so perr is 0 here.
            ce.RobotManager.ReloadPointFile(null);
            return perr;
        }

        public int UpdateFilesFromController()
        {
            // this function checks for new files in the controller and adds it to the PC project
            string sFileName;
            int i;
            int i1;
            string sSuffix;
            bool bNewFound = false;
            CController.SFileToUpdate sftu;
            List<CController.SFileToUpdate> oldList;
            ecCore ce = AppMain;
            CController cc = ce.Controller;
            // Files are pulled only when no controller task is running, a project is open and the
            // controller is not in Teach mode. Otherwise the queue is left untouched and 0 is
            // returned.
            if ((!(cc.TasksRunning)) && (ce.Project.IsOpen) &&
                (cc.OperationMode != CController.EOperationMode.Teach))
            {
                // An empty queue returns before the wait cursor is shown.
                if (cc.FilesToUpdate.Count == 0)
                {
                    return 0;
                }
                // The queue is copied into oldList and then emptied from the end. The shared list
                // is therefore empty while the copy is processed, and the same entries are not
                // handled again by a later call.
                oldList = new List<CController.SFileToUpdate>();
                i1 = 0;
                if (0 < AppMain.Controller.FilesToUpdate.Count)
                {
                    do
                    {
                        oldList.Add(AppMain.Controller.FilesToUpdate[i1]);
                        i1 = i1 + 1;
                    } while (!(i1 >= AppMain.Controller.FilesToUpdate.Count));
                }
                i = AppMain.Controller.FilesToUpdate.Count - 1;
                if (i >= 0)
                {
                    do
                    {
                        AppMain.Controller.FilesToUpdate.RemoveAt(i);
                        i = i - 1;
                    } while (!(i < 0));
                }
                // The wait cursor is shown only in Program mode, but it is reset to Default on
                // every path that gets past the empty-queue check.
                if (AppMain.Controller.OperationMode == CController.EOperationMode.Program)
                {
                    beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                }

                // Suffixes are upper-cased once so that each file name can be matched without
                // regard to case after ToUpper.
                sSuffix = ".pts";
                sSuffix = sSuffix.ToUpper();
                string sSuffixFc = ".frc";
                sSuffixFc = sSuffixFc.ToUpper();

                // give controller time to write the files
                Thread.Sleep(100);

                // send modified files to PC
                CForceFile forceFile;
                CPointFile pointFile;
                string slocalFileName;

                // Every queued file is copied into the project directory and any open view of it
                // is reloaded. The transfer result is not checked, and the method returns 0 on
                // every path.
                foreach (CController.SFileToUpdate sftu1 in oldList)
                {
                    sftu = sftu1;
                    sFileName = sftu.FileName;
                    slocalFileName = AppMain.Project.ProjectDir + sFileName;
                    SendFileFromController(sFileName, slocalFileName, false);
                    AppMain.Project.ReloadDisplayedFile(sFileName);
                    // A .pts file not yet in the project is added for the queued robot number,
                    // registered with the simulator, and the parser's point file list is
                    // refreshed.
                    if (sFileName.ToUpper().EndsWith(sSuffix))
                    {
                        if (!AppMain.Project.IsFileInProject(sFileName))
                        {
                            bNewFound = true;
                            pointFile = AppMain.Project.AddPointFile(sftu.RobotNumber, sFileName, false, false);
                            AppMain.Simulator.AddPointFile(sftu.RobotNumber, pointFile.FileName);
                            AppMain.Project.UpdateParserPointFiles();
                        }
                    }
                    else if ((AppMain.ForceGuide.Enabled) && (sFileName.ToUpper().EndsWith(sSuffixFc)))
                    {
                        if (!AppMain.Project.IsFileInProject(sFileName))
                        {
                            bNewFound = true;
                            forceFile = AppMain.Project.AddForceFile(sftu.RobotNumber, sFileName, false, false);
                            AppMain.Simulator.AddForceFile(sftu.RobotNumber, forceFile.FileName);
                            AppMain.Project.UpdateParserFCFiles();
                        }
                    }
                }
                // The project file is saved and the explorer refreshed only when at least one file
                // was added, not for plain updates.
                if (bNewFound)
                {
                    AppMain.Project.SaveProjectFile();
                    AppMain.MainForm.UpdateProjectExplorer();
                }
                beldaNor.Utils.SetCursor(Cursors.Default);
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Does nothing and returns 0 unless the force file is flagged for sending.
        /// </summary>
        public int UpdateForceFile(CForceFile forceFile, [MarshalAs(UnmanagedType.U1)] bool closeAndOpenProject)
        {
            int perr = 0;
            if (forceFile.SendToController)
            {
                // When requested, the controller project is closed first; a close error is
                // returned before anything is sent.
                if (closeAndOpenProject)
                {
                    perr = AppMain.Controller.CloseProject();
                    if (perr != 0)
                    {
                        return perr;
                    }
                }
                string pcForceFile = @"\Mounted Volume\Project\" + forceFile.FileName;
                perr = SendFileToController(forceFile.FileName, forceFile.Path, pcForceFile, true, true);
                // The flag is cleared as soon as the send succeeds. The file is reloaded only if
                // the optional reopen also returns 0.
                if (perr == 0)
                {
                    forceFile.SendToController = false;
                    if (closeAndOpenProject)
                    {
                        perr = AppMain.Controller.OpenProject();
                    }
                    if (perr == 0)
                    {
                        forceFile.Reload();
                    }
                }
            }
            return perr;
        }

        /// <summary>
        /// Same sequence as UpdateForceFile, applied to a point file.
        /// </summary>
        public int UpdatePointFile(CPointFile pointFile, [MarshalAs(UnmanagedType.U1)] bool closeAndOpenProject)
        {
            int perr = 0;
            if (pointFile.SendToController)
            {
                if (closeAndOpenProject)
                {
                    perr = AppMain.Controller.CloseProject();
                    if (perr != 0)
                    {
                        return perr;
                    }
                }
                string pcVisFile = @"\Mounted Volume\Project\" + pointFile.FileName;
                perr = SendFileToController(pointFile.FileName, pointFile.Path, pcVisFile, true, true);
                if (perr == 0)
                {
                    pointFile.SendToController = false;
                    if (closeAndOpenProject)
                    {
                        perr = AppMain.Controller.OpenProject();
                    }
                    if (perr == 0)
                    {
                        pointFile.Reload();
                    }
                }
            }
            return perr;
        }

        /// <summary>
        /// Merges one finding into the running status. Unknown takes the new value as is.
        /// NewerInController plus NewerInPC, in either order, becomes NewerInBoth. Every other
        /// pairing leaves status unchanged; for example NewerInBoth stays NewerInBoth whatever
        /// follows.
        /// </summary>
        public void UpdateSyncStatus(ref ESyncStatus status, ESyncStatus newStatus)
        {
            switch (status)
            {
                case ESyncStatus.Unknown:
                    status = newStatus;
                    break;
                case ESyncStatus.NewerInController:
                    if (newStatus == ESyncStatus.NewerInPC)
                    {
                        status = ESyncStatus.NewerInBoth;
                    }
                    break;

                case ESyncStatus.NewerInPC:
                    if (newStatus == ESyncStatus.NewerInController)
                    {
                        status = ESyncStatus.NewerInBoth;
                    }
                    break;
            }
        }

        /// <summary>
        /// Records the controller file's last write time (local time) on the first PC entry whose
        /// name matches case-insensitively. The entry is chosen by extension: .prg, .inc, .pts or
        /// .frc.
        /// </summary>
        public void UpdateTimeSavedInController(FileInfo fileInfo)
        {
            // Any other extension, or a name with no match in the chosen list, leaves every entry
            // unchanged.
            string ext = fileInfo.Extension;
            if (string.Compare(ext, ".prg", true) == 0)
            {
                foreach (CProgramFile programFile in AppMain.Project.ProgramFiles)
                {
                    if (string.Compare(programFile.FileName, fileInfo.Name, true) == 0)
                    {
                        programFile.TimeSavedInController = fileInfo.LastWriteTime;
                        break;
                    }
                }
            }
            else if (string.Compare(ext, ".inc", true) == 0)
            {
                foreach (CIncludeFile includeFile in AppMain.Project.IncludeFiles)
                {
                    if (string.Compare(includeFile.FileName, fileInfo.Name, true) == 0)
                    {
                        includeFile.TimeSavedInController = fileInfo.LastWriteTime;
                        break;
                    }
                }
            }
            else if (string.Compare(ext, ".pts", true) == 0)
            {
                foreach (CPointFile pointFile in AppMain.Project.PointFiles)
                {
                    if (string.Compare(pointFile.FileName, fileInfo.Name, true) == 0)
                    {
                        pointFile.TimeSavedInController = fileInfo.LastWriteTime;
                        break;
                    }
                }
            }
            else if (string.Compare(ext, ".frc", true) == 0)
            {
                foreach (CForceFile forceFile in AppMain.Project.ForceFiles)
                {
                    if (string.Compare(forceFile.FileName, fileInfo.Name, true) == 0)
                    {
                        forceFile.TimeSavedInController = fileInfo.LastWriteTime;
                        break;
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// CProjectSync: reading what the controller holds of the project and copying files between
    /// the PC project and the controller.
    /// </summary>
    internal partial class CProjectSync
    {
        /// <summary>
        /// Refills the controller file lists. Each PC program has its entry in m_controllerPrograms
        /// and its object file at the same index in m_controllerObjFiles; programs only the
        /// controller has follow, and the project's object file is last.
        /// </summary>
        public int ReadControllerFileInfo()
        {
            CProject project = AppMain.Project;
            string[] files = null;
            int err = AppMain.Controller.GetEnumFiles(CProject.CONTROLLER_PROJECT_DIR, "*.*", ref files);
            if (files == null)
            {
                files = new string[0];
            }
            m_controllerPrograms.Clear();
            m_controllerObjFiles.Clear();
            m_controllerIncludes.Clear();
            m_controllerPoints.Clear();
            m_controllerForceFiles.Clear();
            m_controllerCurveFiles.Clear();
            m_controllerVisModelFiles.Clear();
            List<string> known = new List<string>();
            foreach (CProgramFile p in project.ProgramFiles)
            {
                m_controllerPrograms.Add(ReadListedFile(files, p.FileName, known));
                m_controllerObjFiles.Add(ReadListedFile(files, p.ObjFileName, known));
            }
            foreach (string file in files)
            {
                if (string.Compare(Path.GetExtension(file), ".prg", true) == 0 && !known.Exists(k => string.Compare(k, file, true) == 0))
                {
                    m_controllerPrograms.Add(ReadListedFile(files, file, known));
                    m_controllerObjFiles.Add(ReadListedFile(files, Path.ChangeExtension(file, ".obj"), known));
                }
            }
            m_controllerObjFiles.Add(ReadListedFile(files, project.Name + ".obj", known));
            foreach (CIncludeFile f in project.IncludeFiles)
            {
                m_controllerIncludes.Add(ReadListedFile(files, f.FileName, known));
            }
            foreach (CPointFile f in project.PointFiles)
            {
                m_controllerPoints.Add(ReadListedFile(files, f.FileName, known));
            }
            foreach (CForceFile f in project.ForceFiles)
            {
                m_controllerForceFiles.Add(ReadListedFile(files, f.FileName, known));
            }
            foreach (string file in files)
            {
                if (known.Exists(k => string.Compare(k, file, true) == 0))
                {
                    continue;
                }
                string ext = Path.GetExtension(file).ToLower();
                if (ext == ".inc") m_controllerIncludes.Add(ReadListedFile(files, file, known));
                else if (ext == ".pts") m_controllerPoints.Add(ReadListedFile(files, file, known));
                else if (ext == ".frc") m_controllerForceFiles.Add(ReadListedFile(files, file, known));
                else if (ext == ".crv") m_controllerCurveFiles.Add(ReadListedFile(files, file, known));
            }
            m_controllerProjectFile = ReadSingleFile(files, project.Name + CProject.PROJECT_EXT);
            m_controllerIOLabelFile = ReadSingleFile(files, CProject.IOLABEL_FILE);
            m_controllerUserErrorFile = ReadSingleFile(files, CProject.USERERROR_FILE);
            m_controllerMacroFile = ReadSingleFile(files, CProject.MACRO_FILE);
            m_controllerVisFile = ReadSingleFile(files, project.Name + ".vis");
            m_controllerCnvFile = ReadSingleFile(files, project.Name + ".cnv");
            m_controllerGUIFile = ReadSingleFile(files, project.Name + ".gui");
            m_controllerFGFile = ReadSingleFile(files, project.Name + ".fg");
            m_controllerPFFile = ReadSingleFile(files, project.Name + ".pf");
            return err;
        }

        private SControllerFile ReadListedFile(string[] files, string fileName, List<string> known)
        {
            SControllerFile controllerFile = null;
            ReadOneFileInfo(files, fileName, ref controllerFile);
            known.Add(fileName);
            return controllerFile;
        }

        /// <summary>A file the controller may not have: null when it has not.</summary>
        private SControllerFile ReadSingleFile(string[] files, string fileName)
        {
            if (!Array.Exists(files, f => string.Compare(f, fileName, true) == 0))
            {
                return null;
            }
            SControllerFile controllerFile = null;
            ReadOneFileInfo(files, fileName, ref controllerFile);
            return controllerFile;
        }

        /// <summary>
        /// Compares the PC copy of a file with the controller's and merges the finding into
        /// eState. Returns true when the PC copy has to be sent to the controller.
        /// </summary>
        public bool CheckFileSync(string fileName, SControllerFile controllerFile, ref ESyncStatus eState)
        {
            FileInfo pcFile = new FileInfo(AppMain.Project.ProjectDir + fileName);
            bool inController = controllerFile != null && controllerFile.SpelFileInfo != null &&
                ((CController.SSpelFileInfo)controllerFile.SpelFileInfo).exists;
            if (!pcFile.Exists)
            {
                if (inController)
                {
                    UpdateSyncStatus(ref eState, ESyncStatus.NewerInController);
                }
                return false;
            }
            if (!inController)
            {
                UpdateSyncStatus(ref eState, ESyncStatus.NewerInPC);
                return true;
            }
            DateTime controllerTime = ((CController.SSpelFileInfo)controllerFile.SpelFileInfo).modified;
            controllerFile.TimeSavedInController = controllerTime;
            // Times within two seconds count as the same save.
            double diff = (pcFile.LastWriteTime - controllerTime).TotalSeconds;
            if (diff > 2)
            {
                UpdateSyncStatus(ref eState, ESyncStatus.NewerInPC);
                return true;
            }
            if (diff < -2)
            {
                UpdateSyncStatus(ref eState, ESyncStatus.NewerInController);
            }
            return false;
        }

        /// <summary>
        /// Copies a PC file to the controller; unless forced only when it is newer there.
        /// updateTimeSaved records the send on the project file.
        /// </summary>
        public int SendFileToController(string fileName, string srcPath, string destPath, bool forced, bool updateTimeSaved)
        {
            bool sent = false;
            int err = AppMain.Controller.ImportFile(srcPath, destPath, !forced, ref sent);
            if (err == 0 && sent && updateTimeSaved)
            {
                UpdateTimeSavedInController(new FileInfo(srcPath));
            }
            return err;
        }

        /// <summary>
        /// Copies a file of the controller's project to destPath on the PC; unless forced, a PC
        /// copy that is newer is kept.
        /// </summary>
        public int SendFileFromController(string fileName, string destPath, bool forced)
        {
            if (!forced && File.Exists(destPath))
            {
                ValueType info = new CController.SSpelFileInfo();
                if (AppMain.Controller.GetSpelFileInfo(CProject.CONTROLLER_PROJECT_DIR + fileName, ref info) == 0 &&
                    ((CController.SSpelFileInfo)info).modified <= File.GetLastWriteTime(destPath))
                {
                    return 0;
                }
            }
            return AppMain.Controller.ExportFile(CProject.CONTROLLER_PROJECT_DIR + fileName, destPath);
        }
    }
}

/*
 * CDebugger keeps lists of the open editor, force-file and point-file windows and applies debugger
 * state across them for a task ID: it clears breakpoints and highlighted lines, switches read-only
 * mode, marks the halted step line, and handles step and resume commands. It also owns logging.
 * Flags read from the machine registry at construction gate all logging. Startup messages go to a
 * startup log that each new instance deletes first, and debug messages go to the debug window, the
 * GUI command queue, or a dated file in CV mode. The constructor leaves the public AppMain field
 * unset, so it must be assigned before any method that uses it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace beldaTo
{

    partial class CDebugger
    {

        public ecCore AppMain;
        public bool DebugEnabled;
        public List<frmEditor> EditorInstances;
        public List<frmForceEditor> ForceFileInstances;
        public List<frmPoints> PointFileInstances;
        /// <summary>
        /// Set true once ShowDebugWindow first creates the debug window and never reset here, so it
        /// stays true after that window is closed; LogMsg writes nothing unless this or m_saveLog
        /// is true.
        /// </summary>
        private bool m_debugFormInit = false;

        private frmDebug m_debugForm;
        private bool m_saveLog;
        private string m_logFileDir;
        private string m_startupLogFile;
        private bool m_startupComplete;

        public CDebugger()
        {
            EditorInstances = new List<frmEditor>();
            PointFileInstances = new List<frmPoints>();
            ForceFileInstances = new List<frmForceEditor>();

            m_debugFormInit = false;
            // Both flags are read only here, so a registry change takes effect only in a new
            // instance.
            DebugEnabled = beldaNor.Utils.GetMachineRegistryValue("Misc", "EnableDebug", false);
            m_saveLog = beldaNor.Utils.GetMachineRegistryValue("Misc", "SaveDebugLog", false);

            if (beldaNor.Utils.CVMode)
            {
                m_logFileDir = @"c:\tmp\Logs";
            }
            else
            {
                m_logFileDir = ecCore.AppDriveAndPath;
            }

            string logFile = m_logFileDir + @"\startup.log";
            m_startupLogFile = logFile;

            // Deleting the old file means the startup log holds only this run's messages, which
            // ProcessLogMsg appends to.
            if (File.Exists(logFile))
            {
                // delete the existing startup log file
                File.Delete(m_startupLogFile);

            }

            m_startupComplete = false;
        }

        public void ClearAllBreakpoints()
        {

            var editorInstances = EditorInstances;
            if (editorInstances != null)
            {
                foreach (var i in editorInstances)
                {
                    i.txtEdit.ClearAllBreakPoints();
                }
            }
        }

        /// <summary>
        /// Every editor is called with the same taskID and none is skipped here, so any filtering
        /// by task is left to the editor's own ClearDebugViews.
        /// </summary>
        public void ClearDebugViews(int taskID)
        {
            var editorInstances = EditorInstances;
            int n;

            if(editorInstances != null)
            {
                for (n = editorInstances.Count - 1; n >= 0; n -= 1)
                {
                    EditorInstances[n].Editor.ClearDebugViews(taskID);
                }
            }
        }

        public void Resume(int taskID)
        {
            // Call highlights for the task are cleared first, even when no editor carries that
            // task ID.
            UnHighLightAllCalls(taskID);

            var editorInstances = EditorInstances;

            foreach (var f in editorInstances)
            {
                // find the editor matching this task ID
                if (f.TaskID == taskID)
                {
                    f.Editor.ClearDebugViews(taskID);

                    var mainForm = AppMain;

                    // if this editor is being viewed, disable the debugging buttons 
                    // since it is now running
                    if (!(mainForm.CurrentChild == null) && mainForm.CurrentChild.DocIndex == f.DocIndex)
                    {
                        AppMain.EnableGUICommand("RunStepInto", false);
                        AppMain.EnableGUICommand("RunStepOver", false);
                        AppMain.EnableGUICommand("RunWalk", false);
                    }
                    // Only the first editor with a matching TaskID is handled.
                    break;
                }
            }
           
        }

        /// <summary>
        /// Passing true makes every editor and points grid read-only. Passing false makes an editor
        /// writable only when the project is not read-only and the user holds the EditPrograms
        /// right; otherwise it stays read-only.
        /// </summary>
        public void SetAllReadOnly(bool readOnly)
        {

            var editorInstances = EditorInstances;

            if (editorInstances != null)
            {
                foreach (frmEditor f in editorInstances)
                {
                    if (readOnly)
                    {
                        
                        f.txtEdit.ReadOnly = true;
                    }
                    else
                    {
                        ecCore m = AppMain;

                        if (!m.Project.ReadOnly && m.Security.UserHasRight(EUserRights.EditPrograms, true))
                        {
                            
                            f.txtEdit.ReadOnly = false;
                            // The edit commands are re-enabled only for the active child, since
                            // the other editors are not on screen.
                            if (f == m.CurrentChild)
                            {
                                m.EnableGUICommand("EditSelectAll", true);
                                AppMain.EnableGUICommand("EditCommentBlock", true);
                                AppMain.EnableGUICommand("EditUncommentBlock", true);
                                AppMain.EnableGUICommand("FileRename", true);
                                AppMain.EnableGUICommand("FileSaveAs", true);
                            }
                        }
                        else
                        {
                            f.txtEdit.ReadOnly = true;
                        }
                    }
                }
            }

            var pointFileInstances = PointFileInstances;
            if (pointFileInstances != null)
            {
                foreach (frmPoints m in pointFileInstances)
                {
                    if (readOnly)
                    {
                        m.dgPoints.ReadOnly = true;
                    }
                    else
                    {
                        // Points grids check no user rights; when unlocked they follow the
                        // project's read-only flag alone.
                        m.dgPoints.ReadOnly = AppMain.Project.ReadOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Shows where a halted task stands: the program holding its function (funcID, the link
        /// number of the build) opens with the task's line marked, and stepping goes to that
        /// task.
        /// </summary>
        public void ShowStepLine(int taskID, int funcID, int lineNumber)
        {
            string funcName = "";
            string fileName = "";
            // An unknown funcID returns before anything changes, so existing step highlights stay
            // as they were.
            if (!AppMain.Parser.GetFuncInfo(funcID, ref funcName, ref fileName))
            {
                return;
            }
            // File names are compared case-insensitively, so "Main.prg" matches "MAIN.PRG".
            CProgramFile programFile = AppMain.Project.ProgramFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
            if (programFile == null || !programFile.Open())
            {
                return;
            }
            // Step lines are cleared in every editor only once the target file is open, so at most
            // one editor shows a step line after this call.
            UnHighLightStepLines();
            // The first editor window of the program file receives the task and the step line.
            frmEditor f = programFile.m_frmEditors[0];
            f.TaskID = taskID;
            AppMain.MainForm.MyActivateMdiChild(f);
            f.StepLine = lineNumber;
        }

        public void StepInto(frmEditor f)
        {
            f.Step(frmEditor.EStepType.StepInto);
        }

        public void StepOver(frmEditor f)
        {
            f.Step(frmEditor.EStepType.StepOver);
        }

        /// <summary>
        /// A taskID of 0 acts as a wildcard: UnHighLightAllCalls(0) sets CallLine to 0 in every
        /// editor, while UnHighLightAllCalls(3) touches only editors whose TaskID is 3.
        /// </summary>
        public void UnHighLightAllCalls(int taskID)
        {

            var editorInstances = EditorInstances;

            if(editorInstances != null)
            {
                foreach (frmEditor f in editorInstances)
                {
                    if (taskID == 0 || f.TaskID == taskID)
                    {
                        f.CallLine = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Setting a line property to 0 is how these UnHighLight methods clear a highlight, and
        /// each applies to all editors regardless of task.
        /// </summary>
        public void UnHighLightErrorLines()
        {
            var editorInstances = EditorInstances;
            if (editorInstances != null)
            {
                foreach (frmEditor f in editorInstances)
                {
                    f.ErrorLine = 0;
                }
            }
        }

        public void UnHighLightExecLines()
        {
            var editorInstances = EditorInstances;

            if (editorInstances != null)
            {
                foreach (frmEditor f in editorInstances)
                {
                    f.ExecLine = 0;
                }
            }
        }

        public void UnHighLightStepLines()
        {
            var editorInstances = EditorInstances;

            if (editorInstances != null)
            {
                foreach (frmEditor f in editorInstances)
                {
                    f.StepLine = 0;
                }
            }
        }

        /// <summary>
        /// Does nothing unless debugging is enabled. The first call creates the window, owned by
        /// parent when one is given and otherwise TopMost. Later calls show the hidden window again
        /// or focus the visible one, so only one debug window ever exists per instance.
        /// </summary>
        public void ShowDebugWindow(System.Windows.Forms.Form parent)
        {
            if (DebugEnabled)
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

                if (m_debugFormInit == false)
                {
                    m_debugForm = new frmDebug();
                    m_debugForm.AppMain = AppMain;

                    if (parent != null)
                    {
                        m_debugForm.Show(parent);
                    }
                    else
                    {
                        m_debugForm.TopMost = true;
                        m_debugForm.Show();
                    }
                    m_debugFormInit = true;
                }
                else
                {
                    if (!m_debugForm.Visible)
                    {
                        if (parent != null)
                        {
                            m_debugForm.Show(parent);
                        }
                        else
                        {
                            m_debugForm.Show();
                        }
                    }
                    else
                    {
                        m_debugForm.Focus();
                    }
                }
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        /// <summary>
        /// A message passes the first check when it is a startup message or debugging is on, but it
        /// is still dropped unless the debug window was created or saving is on. For example, a
        /// startup message with DebugEnabled false, m_saveLog false and no window shown produces no
        /// output.
        /// </summary>
        public void LogMsg(string msg, bool addToStartupLog, bool useMsgQueue)
        {
            if (addToStartupLog || DebugEnabled)
            {
                if (m_debugFormInit || m_saveLog)
                {
                    DateTime now = DateTime.Now;
                   // The prefix is a millisecond timestamp plus the thread ID padded to four
                   // digits, such as "2024-01-05 09:03:07:042 Thread = 0017 text".
                   string formattedMsg = string.Format("{0} Thread = {1:0000} {2}", now.ToString("yyyy-MM-dd HH:mm:ss:fff"), beldaNor.Utils.GetCurrentThreadId(), msg);
                   
                   // In CV mode only the raw message, without the timestamp prefix, is appended to
                   // a file named for the day, and nothing goes to the startup log or the debug
                   // window.
                   if (beldaNor.Utils.CVMode)
                   {
                       if (m_saveLog)
                       {
                           now = DateTime.Now;
                           StreamWriter writer = new StreamWriter(String.Format(m_logFileDir + @"\RC70DebugLog_{0}.txt", 
                               now.ToString("yyyy-MM-dd")), true);
                           writer.WriteLine(msg);
                           writer.Close();
                       }
                   }
                   else
                   {
                       // Startup messages bypass the queue and are written at once, so they reach
                       // the startup log even when useMsgQueue is true.
                       if (useMsgQueue && !addToStartupLog)
                       {
                           AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.DebugLogMsg, formattedMsg);
                       }
                       else
                       {
                           ProcessLogMsg(formattedMsg, addToStartupLog);
                       }
                   }
                }
            }
        }

        /// <summary>
        /// Both shorter overloads pass useMsgQueue as true.
        /// </summary>
        public void LogMsg(string msg, bool addToStartupLog)
        {
            LogMsg(msg, addToStartupLog, true);
        }

        public void LogMsg(string msg)
        {
            LogMsg(msg, false, true);
        }

        /// <summary>
        /// Writes a formatted log message to the debug window, when it exists, and startup messages
        /// to the startup log.
        /// </summary>
        public void ProcessLogMsg(string msg, bool addToStartupLog)
        {
            // IsDisposed is checked because m_debugFormInit stays true after the window is closed.
            if (m_debugFormInit && m_debugForm != null && !m_debugForm.IsDisposed)
            {
                m_debugForm.txtDebug.AppendText(msg + "\r\n");
            }
            if (addToStartupLog)
            {
                // Only IOException is caught, so a locked or unwritable startup log loses the line
                // without stopping the caller; other exceptions still propagate.
                try
                {
                    File.AppendAllText(m_startupLogFile, msg + "\r\n");
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Starts false from the constructor; this class only stores the value and reads it nowhere
        /// else.
        /// </summary>
        public bool StartupComplete
        {
            get
            {
                return m_startupComplete;
            }
            set
            {
                m_startupComplete = value;
            }
        }
    }
}

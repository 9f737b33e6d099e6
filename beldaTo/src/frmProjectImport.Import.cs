/*
 * Carries out the import wizard's last step: btnImport_Click takes the chosen source (a PC folder,
 * the controller or a status folder) and brings its files into the destination folder. On success
 * the dialog closes with OK and can open the new project. Controller projects are first exported
 * into a temp folder, with ProjectFileNames reading the fetched .sprj to learn which other files
 * to pull, so the later steps see an ordinary folder. ImportChosenFiles copies the selected files
 * and appends each one to the destination .sprj's numbered Count/Name entries, skipping names
 * already listed and carrying point-file robot numbers over from the source project. The code
 * reads m_srcProjectType, m_srcProjectName, m_statusFolder and the wizard's check boxes as they
 * stand when Import is clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace beldaTo
{
	/// <summary>
	/// frmProjectImport: carrying out the import chosen in the wizard.
	/// </summary>
	internal partial class frmProjectImport
	{
		/// <summary>
		/// Imports into the destination shown on the last page: a PC project by its type (older
		/// formats are translated), the controller's project, or a status folder; a 7.x source
		/// either whole or only the chosen files, labels and user errors. With Open After the new
		/// project is opened.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// The file checked for overwriting is Folder\Name.sprj, e.g. "C:\P" and "Arm" give
			// "C:\P\Arm.sprj"; answering No returns before anything is changed.
			string destProjectName = txtProjectName.Text;
			string destProjectPath = lblImportDest.Text;
			if (Directory.Exists(destProjectPath) && File.Exists(destProjectPath + @"\" + destProjectName + ".sprj"))
			{
				if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(451), destProjectName)) == DialogResult.No)
					return;
			}
			// The buttons stay disabled while the import runs so it cannot be started twice or
			// left midway; they are re-enabled only on failure, since success closes the form.
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			btnImport.Enabled = false;
			btnPrevious.Enabled = false;
			btnCancel.Enabled = false;
			// Branches whose importers return nothing leave ok true; only the copy results and a
			// caught exception can make it false.
			bool ok = true;
			try
			{
				if (optPC.Checked)
				{
					string srcProjectPath = projectList.Path;
					// Types 2 and 3 each have their own importer, 1 and 4 share one and then also
					// import I/O labels, and every other type number is copied in the current
					// format.
					switch (m_srcProjectType)
					{
						case 2: //MIVOLIX RC+ 3.x / 4.x
							ImportMivolixRC40Project(srcProjectPath, m_srcProjectName, destProjectPath, destProjectName);
							break;
						case 3: //SPEL for Windows 2.0
							ImportSpelForWinProject(srcProjectPath, m_srcProjectName, destProjectPath, destProjectName);
							break;
						case 1: //MIVOLIX RC+ 5.x
						case 4: //MIVOLIX RC+ 6.x
							ImportMivolixRC50Project(srcProjectPath, m_srcProjectName, destProjectPath, destProjectName);
							ImportMivolixRC60IOLabels(destProjectPath);
							break;
						default: //MIVOLIX RC+ 7.x
							if (chkEntireProject.Checked)
								ok = AppMain.Project.CopyProjectFiles(srcProjectPath, m_srcProjectName, destProjectPath, destProjectName, false);
							else
								ok = ImportChosenFiles(srcProjectPath, m_srcProjectName + ".sprj", destProjectPath, destProjectName);
							break;
					}
				}
				else if (optController.Checked)
				{
					// The controller's files are read into the temp folder first, then imported
					// like a PC project.
					string projectGUID = "";
					string tempPath = ecCore.AppTempPath + m_srcProjectName;
					ecCore.CreatePath(tempPath);
					// The .sprj is fetched first because its file lists name the other files to
					// fetch; if it cannot be opened, only the .sprj, labels and user errors are
					// fetched.
					AppMain.Controller.ExportProjectFile(m_srcProjectName + ".sprj", tempPath);
					beldaNor.CWBCommon wb = new beldaNor.CWBCommon();
					if (wb.EnvOpenFile(tempPath + @"\" + m_srcProjectName + ".sprj"))
					{
						foreach (string file in ProjectFileNames(wb))
							AppMain.Controller.ExportProjectFile(file, tempPath);
						wb.EnvCloseFile();
					}
					AppMain.Controller.ExportProjectFile(CProject.IOLABEL_FILE, tempPath);
					AppMain.Controller.ExportProjectFile(CProject.USERERROR_FILE, tempPath);
					// m_srcProjectName can be replaced through ref here, after tempPath was built
					// from the earlier value; the copy below uses the replaced name with the
					// earlier folder.
					AppMain.Controller.GetProjectNameAndGUID(ref m_srcProjectName, ref projectGUID);
					if (chkEntireProject.Checked)
						ok = AppMain.Project.CopyProjectFiles(tempPath, m_srcProjectName, destProjectPath, destProjectName, false);
					else
						ok = ImportChosenFiles(tempPath, m_srcProjectName + ".sprj", destProjectPath, destProjectName);
				}
				else
				{
					// An empty project file name means no source .sprj is read, so every point
					// file gets robot 1; with the status-folder option set, ImportChosenFiles
					// takes all .prg, .inc and .pts files found there.
					ok = ImportChosenFiles(m_statusFolder, "", destProjectPath, destProjectName);
				}
			}
			catch (Exception ex)
			{
				// The cursor is reset before the message box so it does not stay busy while the
				// message is shown; any exception counts as a failed import.
				beldaNor.Utils.SetCursor(Cursors.Default);
				beldaNor.Utils.MsgBox(ex.Message, MessageBoxIcon.Exclamation);
				ok = false;
			}
			beldaNor.Utils.SetCursor(Cursors.Default);
			if (!ok)
			{
				btnImport.Enabled = true;
				btnPrevious.Enabled = true;
				btnCancel.Enabled = true;
				return;
			}
			// DialogResult is OK from here on, even if the new project is not opened below.
			DialogResult = DialogResult.OK;
			string newProjectFile = destProjectPath + @"\" + destProjectName + ".sprj";
			if (chkOpenAfter.Checked && File.Exists(newProjectFile))
			{
				CProject project = AppMain.Project;
				// If Save(false) returns false the current project stays open and the new one is
				// not opened, but the dialog still closes with OK.
				if (!project.IsOpen || project.Save(false))
				{
					project.Close(true, false);
					// The imported project is always opened writable.
					project.ReadOnly = false;
					project.Open(newProjectFile);
				}
			}
			Close();
		}

		/// <summary>
		/// Reads, for each group, GroupCount and then the 1-based keys Group1/Name to GroupN/Name,
		/// e.g. ProgramFileCount 2 yields ProgramFile1/Name and ProgramFile2/Name; empty names are
		/// skipped, and wb must already be open.
		/// </summary>
		private static List<string> ProjectFileNames(beldaNor.CWBCommon wb)
		{
			List<string> names = new List<string>();
			foreach (string group in new string[] { "ProgramFile", "IncludeFile", "PointFile", "ForceFile" })
			{
				int count = wb.EnvGetValue(group + "Count", 0);
				for (int i = 1; i <= count; i++)
				{
					string name = "";
					wb.EnvGetValue(group + i + "/Name", "", ref name);
					if (!string.IsNullOrEmpty(name))
						names.Add(name);
				}
			}
			return names;
		}

		/// <summary>
		/// Copies the program, include and point files chosen on the files page (all of a status
		/// folder's files when there is no list), and the I/O labels and user errors when chosen,
		/// into the destination project, which is made when it does not exist yet. srcProjectFile
		/// gives the robots of the point files.
		/// </summary>
		private bool ImportChosenFiles(string srcProjectPath, string srcProjectFile, string destProjectPath, string destProjectName)
		{
			List<string> files = new List<string>();
			// The checked list is used only when it has items and the source is not a status
			// folder; otherwise every .prg, .inc and .pts file in the source folder is taken by
			// name.
			if (chkListFiles.Items.Count > 0 && optStatusFolder.Checked == false)
			{
				foreach (object item in chkListFiles.CheckedItems)
					files.Add(item.ToString());
			}
			else
			{
				foreach (string pattern in new string[] { "*.prg", "*.inc", "*.pts" })
					foreach (string path in Directory.GetFiles(srcProjectPath, pattern))
						files.Add(Path.GetFileName(path));
			}
			ecCore.CreatePath(destProjectPath);
			string destFile = destProjectPath + @"\" + destProjectName + ".sprj";
			beldaNor.CWBCommon src = new beldaNor.CWBCommon();
			// The && stops an empty file name from being opened; haveSrc is also false when the
			// source .sprj cannot be opened.
			bool haveSrc = srcProjectFile != "" && src.EnvOpenFile(srcProjectPath + @"\" + srcProjectFile);
			beldaNor.CWBCommon wb = new beldaNor.CWBCommon();
			// If the destination .sprj cannot be opened, false is returned before any file is
			// copied.
			if (!wb.EnvOpenFile(destFile))
				return false;
			foreach (string file in files)
			{
				string ext = Path.GetExtension(file).ToLower();
				// Only .prg, .inc and .pts map to a group; any other name is skipped without being
				// copied.
				string group = ext == ".prg" ? "ProgramFile" : (ext == ".inc" ? "IncludeFile" : (ext == ".pts" ? "PointFile" : ""));
				if (group == "")
					continue;
				// The file is copied even when it is already listed, so importing again overwrites
				// it without adding a second entry.
				AppMain.Project.CopyOneFile(srcProjectPath + @"\" + file, destProjectPath + @"\" + file);
				int count = wb.EnvGetValue(group + "Count", 0);
				bool listed = false;
				// The case-insensitive search stops at the first matching name.
				for (int i = 1; i <= count && !listed; i++)
				{
					string name = "";
					wb.EnvGetValue(group + i + "/Name", "", ref name);
					listed = string.Compare(name, file, true) == 0;
				}
				if (listed)
					continue;
				// A new entry goes at Count+1, e.g. with IncludeFileCount 3 the file becomes
				// IncludeFile4/Name and the count is written as 4.
				count++;
				wb.EnvSetValue(group + "Count", count);
				wb.EnvSetValue(group + count + "/Name", file);
				if (group == "PointFile")
				{
					// Robot stays 1 without a source project or a matching entry; if the source
					// lists the name more than once, the last match wins because the loop does not
					// stop.
					int robot = 1;
					if (haveSrc)
					{
						int srcCount = src.EnvGetValue("PointFileCount", 0);
						for (int i = 1; i <= srcCount; i++)
						{
							string name = "";
							src.EnvGetValue("PointFile" + i + "/Name", "", ref name);
							if (string.Compare(name, file, true) == 0)
								robot = src.EnvGetValue("PointFile" + i + "/Robot", 1);
						}
					}
					wb.EnvSetValue(group + count + "/Robot", robot);
				}
			}
			if (haveSrc)
				src.EnvCloseFile();
			// Flushing before closing writes the new entries to the destination .sprj.
			wb.EnvFlushFile();
			wb.EnvCloseFile();
			// Labels and user errors are copied only when the whole project or their own check box
			// is chosen, and only after the .sprj has been written.
			if (chkEntireProject.Checked || chkIOLabels.Checked)
				AppMain.Project.CopyOneFile(srcProjectPath + @"\" + CProject.IOLABEL_FILE, destProjectPath + @"\" + CProject.IOLABEL_FILE);
			if (chkEntireProject.Checked || chkUserErrors.Checked)
				AppMain.Project.CopyOneFile(srcProjectPath + @"\" + CProject.USERERROR_FILE, destProjectPath + @"\" + CProject.USERERROR_FILE);
			return true;
		}
	}
}

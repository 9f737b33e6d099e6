/*
 * Represents a program source file in the editor, with .prg and .obj file names derived from a
 * single base name. Compile hands the file to the project's parser and records success in
 * m_isCompiled. Rename shows a rename or save-as dialog, marks the project for rebuild, then
 * copies the file to its new name. It deletes the old file for a plain rename, resets the name,
 * saves the project, and refreshes the first open editor's caption.
 */
using System;
using System.Windows.Forms;

using beldaNor;
using ProgEdit70;
using SpelParser70Lib;


namespace beldaTo
{
    internal class CProgramFile : CSourceEditor
    {
        public CProgramFile()
        {

            FileType = CFileTypes.ecProgram;
            m_isCompiled = false;

        }

        public override int DocType
        {
            get { return 1; }
        }

        public override string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // Setting the base name also resets both derived names; for example, "main" gives
                // "main.prg" and "main.obj".
                m_name = value;
                m_fileName = value + ".prg";
                m_objFileName = m_name + ".obj";
            }
        }

        //Compile
        public bool Compile()
        {
            bool errorsFound = true;

            // Compile returns true when the file compiled without errors; callers get the
            // parser's result unchanged.
            bool retVal = Project.AppMain.Parser.SpelParser.Compile(FileName);

            // m_isCompiled is set only when the parser returns true; a false result leaves the
            // flag as it was.
            if (retVal == errorsFound)
                m_isCompiled = true;

            return retVal;
        }


        //Rename File
        public override void Rename(bool saveAs)
        {

            frmFileRename frmFileRename = new frmFileRename();

            frmFileRename.AppMain = Project.AppMain;

            if (saveAs)
            {

                frmFileRename.Text      = CCaptions.GetCaption(1650);;
                frmFileRename.HelpID    = EHelpID.FileSaveAs;

            }
            else
            {

                frmFileRename.Text      = CCaptions.GetCaption(142);;
                frmFileRename.HelpID    = EHelpID.FileRename;

            }

            frmFileRename.lblCurrNameLabel.Text    = CCaptions.GetCaption(325);
            frmFileRename.lblCurrName.Text         = m_name;
            frmFileRename.lblNewName.Text          = CCaptions.GetCaption(323);
            frmFileRename.lblExistingFiles.Text    = CCaptions.GetCaption(324);

            // Fills the dialog's list with the project's existing .prg files.
            ecCore.FillFileList(Project.ProjectDir, "*" + ".prg", frmFileRename.lstFiles);

            frmFileRename.FileExt = ".prg";
            frmFileRename.ShowDialog();

            if (frmFileRename.DialogResult == DialogResult.OK)
            {
                // The project is marked as needing a rebuild before any file is touched, so this
                // happens even if the copy below throws.
                Project.BuildComplete   = false;
                Project.RebuildRequired = true;
                Project.AppMain.EnableProjectBuild(Project.BuildComplete);

                //Check that the new name doesn't contain an extension, remove extension if it does...
                string newName = frmFileRename.txtNewName.Text;

                // Only the first dot counts, so "demo.v2.prg" becomes "demo".
                int dotPos = newName.IndexOf(".");
                if (dotPos >= 0)
                    newName = newName.Substring(0, dotPos);

                // Plain concatenation, so ProjectDir must already end with a path separator.
                string newPath = Project.ProjectDir + newName + ".prg";

                // File.Copy without overwrite throws if the target exists; the old file is deleted
                // only after a successful copy.
                System.IO.File.Copy(Path, newPath);
                if (!saveAs)
                    System.IO.File.Delete(Path);

                Name = newName;
                Project.SaveProjectFile();

                if (saveAs)
                {
                    //Save file...
                    if (m_changed)
                        Save();

                }

                // Only the first editor's caption is refreshed, and only when one is open.
                if (m_frmEditors.Count > 0)
                {
                    SetCaption(m_frmEditors[0]);
                }
            }
        }
    }
}

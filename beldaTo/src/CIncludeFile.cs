using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.IO;


using beldaNor;

namespace beldaTo
{
    //
    // CIncludeFile - the class represents an include file of the project
    //
    class CIncludeFile : CSourceEditor
    {
        //
        // public default constructor of CIncludeFile
        //
        public CIncludeFile()
            : base()
        {
            FileType = CFileTypes.ecInclude;
        }
        //
        // DocType - override of the virtual DocType property in CSourceEditor
        //
        public override int DocType
        {
            get
            {
                return 2;
            }
        }
        //
        // Name - override of the virtual Name function in CSourceEditor for the CIncludeFile
        //
        public override string Name 
        {
            get { return m_name; }
            set 
            { 
                m_name = value;
                m_fileName = value + ".inc";
            }
        }

        //
        // Rename - override of the virtual Rename function in CSourceEditor for the CIncludeFile
        //
       
        public override void Rename(bool saveAs)
        {
            frmFileRename r = new frmFileRename();

            r.AppMain = Project.AppMain;

            // set the caption
            if (saveAs)
            {
                r.Text= CCaptions.GetCaption(1650);
                r.HelpID = EHelpID.FileSaveAs;
            }
            else
            {
                r.Text = CCaptions.GetCaption(962);
                r.HelpID = EHelpID.FileRename;
            }
            //set labels for controls
            r.lblCurrNameLabel.Text = CCaptions.GetCaption(966);
            r.lblCurrName.Text = m_name;
            r.lblNewName.Text = CCaptions.GetCaption(963);
            r.lblExistingFiles.Text = CCaptions.GetCaption(964);

            ecCore.FillFileList(Project.ProjectDir, "*" + ".inc", r.lstFiles);

            r.FileExt = ".inc";

            //show the dialog

            r.ShowDialog();

            if (r.DialogResult == DialogResult.OK)
            {
                string s = r.txtNewName.Text;
                // Everything from the first dot on is dropped, so "a.b.inc" becomes "a" and the
                // name never carries an extension.
                int idx = s.IndexOf(".");
                if (idx >= 0)
                    s = s.Substring(0, idx);

                string newPath = Project.ProjectDir + s + ".inc";

                // Copy runs before Name changes, so Path still points at the old file here; it
                // throws if newPath already exists.
                System.IO.File.Copy(Path, newPath);
                // Delete runs only after the copy succeeded, so a failed copy leaves the old file
                // in place.
                if (saveAs == false)
                    System.IO.File.Delete(Path);
                
                // Setting Name also sets m_fileName to the name plus ".inc", so it must follow the
                // copy and delete that use the old Path.
                Name = s;

                // to save the changes made up until SaveAs
                if (saveAs && m_changed)
                    Save();

                // Only the first open editor gets its caption updated.
                if (m_frmEditors.Count > 0)
                    SetCaption(m_frmEditors[0]);

                // The parser is refreshed after the rename so it sees the new include file name.
                Project.UpdateParserIncludeFiles();

                // The project file is saved after the name change so it records the new file name.
                Project.RebuildRequired = true;
                Project.SaveProjectFile();
                Project.SaveProjectWorkspace(false);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.EnterpriseServices;
using System.Windows.Forms;
using System.Threading;
using String = System.String;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using jalmeTix;


namespace beldaTo
{
    internal partial class frmMain
    {

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPaneBottom = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("1fdc7d69-5650-46db-a1a1-b9e8c8f9ad70"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPaneStatus = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6ed462ba-8d94-4657-a220-ca3a3c3ab1cf"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("1fdc7d69-5650-46db-a1a1-b9e8c8f9ad70"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPaneLeft = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("27d3c027-e91d-474d-b560-1d9ba864aa35"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPaneExplorer = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5a38821b-e63a-4f7a-a36c-e9c0babbb522"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("27d3c027-e91d-474d-b560-1d9ba864aa35"), 1);
            Infragistics.Win.UltraWinToolbars.UltraToolbar frmMain_Toolbars_Dock_Area_Top_Toolbar0 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mnuMain");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Edit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_View = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Project = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Project");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Run = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Run");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Tools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Setup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Setup");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Window = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_Toolbar_Tool_PopupMenuTool_Help = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar frmMain_Toolbars_Dock_Area_Top_Toolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbarMain");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_FileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_FileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileOpen");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_FileSaveAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSaveAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_FilePrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("FilePrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditCommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCommentBlock");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditUncommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditUncommentBlock");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditIndent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditIndent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditOutdent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditOutdent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditFind = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFind");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditFindNext = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFindNext");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditReplace = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditReplace");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_EditSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ProjectBuild = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectBuild");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunRunWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunRunWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunToggleBreakpoint = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunToggleBreakpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunStepInto = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepInto");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunStepOver = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunResume = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunResume");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunWalk = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunWalk");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_RunStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsRobotManager = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsRobotManager");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsCommandWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsCommandWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsIOMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOMonitor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsForceGuide = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceGuide");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsForceMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceMonitor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsTaskMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsTaskMgr");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsIOLabelEditor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOLabelEditor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsUserErrors = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsUserErrors");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsMacros = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsMacros");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsSimulator = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsSimulator");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsGUIBuilder = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsGUIBuilder");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsVision = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsVision");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_SetupCommTbar = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupCommTbar");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ToolbarsManager_Toolbar_Tool_ComboBoxTool_Connection = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Connection");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_Toolbar_Tool_ButtonTool_HelpMDI = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpMDI");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileTest");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileOpen");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileRestore = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileRestore");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileSaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileSaveAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSaveAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileRename = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileRename");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FilePrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("FilePrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileLogOut = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileLogOut");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_FileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileExit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileNew");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceLargeOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileOpen");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSave");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRestore = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileRestore");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRename = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileRename");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("FilePrint");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileExit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Edit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditUndo = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditUndo");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditRedo = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditRedo");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditFind = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFind");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditFindNext = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFindNext");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditReplace = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditReplace");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditIndent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditIndent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditOutdent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditOutdent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditCommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCommentBlock");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditUncommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditUncommentBlock");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditGoToDef = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditGoToDef");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditNavBackward = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditNavBackward");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_EditNavForward = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditNavForward");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Project = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Project");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectOpen");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTool_PopupMenuTool_ProjectOpenRecent = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ProjectOpenRecent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectOpenAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectOpenAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectSaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectRename = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectRename");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectBuild = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectBuild");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectRebuild = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectRebuild");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectSynchronize = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSynchronize");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ProjectProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectProperties");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Run = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Run");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunRunWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunRunWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunTestAuto = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunTestAuto");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunStepInto = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepInto");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunStepOver = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunWalk = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunWalk");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunResume = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunResume");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunToggleBreakpoint = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunToggleBreakpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunClearAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunClearAllBreakpoints");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunDisplayVariables = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunDisplayVariables");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_RunCallStack = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunCallStack");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Tools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsRobotManager = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsRobotManager");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsCommandWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsCommandWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsIOMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOMonitor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsTaskMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsTaskMgr");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsMacros = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsMacros");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsIOLabelEditor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOLabelEditor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsUserErrors = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsUserErrors");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsController = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsController");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsAuditViewer = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsAuditViewer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsSimulator = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsSimulator");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsGUIBuilder = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsGUIBuilder");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsConveyorTracking = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsConveyorTracking");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsPartFeeding = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsPartFeeding");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsVision = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsVision");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsForceGuide = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceGuide");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ToolsForceMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceMonitor");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Setup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupCommunications = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupCommunications");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupSysConfig = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupSysConfig");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupController = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupController");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupVision = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupVision");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupPreferences = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupPreferences");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_SetupOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupOptions");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Help = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_HelpHowDoI = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpHowDoI");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_HelpContents = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContents");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_HelpIndex = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpIndex");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_HelpSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpSearch");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTool_PopupMenuTool_Manuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Manuals");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_HelpAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAbout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditUndo");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCut");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCopy");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPaste");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFind");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditFindNext");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditReplace");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditSelectAll");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectOpen");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSave");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectBuild");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRebuild = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectRebuild");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunRunWindow");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunTestAuto = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunTestAuto");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunControlDevice");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepInto");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStepOver");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunWalk");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunResume");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunStop");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunToggleBreakpoint");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunClearAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunClearAllBreakpoints");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAbout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpenAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectOpenAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditIndent");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditOutdent");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditCommentBlock");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditUncommentBlock");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunDisplayVariables");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack = new Infragistics.Win.UltraWinToolbars.ButtonTool("RunCallStack");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupCommunications");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupSysConfig");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupPreferences");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupOptions");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsRobotManager");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsCommandWindow");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOMonitor");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsTaskMgr");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsMacros");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsIOLabelEditor");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsUserErrors");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsController");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnMenu = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnToolbar = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContents");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpSearch");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditGoToDef = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditGoToDef");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectProperties");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSynchronize = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectSynchronize");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewSystemHistory = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewSystemHistory");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectClose");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_View = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ViewProjectExplorer = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProjectExplorer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ViewStatusWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewStatusWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_ViewSystemHistory = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewSystemHistory");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewProjectExplorer = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProjectExplorer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewStatusWindow = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewStatusWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRename = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectRename");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpMDI");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpIndex = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpIndex");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Window = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_WindowCascade = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowCascade");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_WindowTileVertical = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowTileVertical");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_WindowTileHorizontal = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowTileHorizontal");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_WindowArrangeIcons = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowArrangeIcons");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTool_ButtonTool_WindowCloseAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowCloseAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowCascade");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowTileVertical");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowTileHorizontal");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowCloseAll");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RecentProjects = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ProjectOpenRecent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons = new Infragistics.Win.UltraWinToolbars.ButtonTool("WindowArrangeIcons");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Manuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Manuals");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTool_PopupMenuTool_ControllerManuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ControllerManuals");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTool_PopupMenuTool_RobotManuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RobotManuals");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpHowDoI = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpHowDoI");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Connection");
            Infragistics.Win.ValueList ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection_ValueList = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsVision");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupVision");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsGUIBuilder");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupGUIBuilder");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsConveyorTracking");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileLogOut = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileLogOut");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsAuditViewer");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupCommTbar");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditRedo");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceMonitor");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupController");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsSimulator");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileSaveAll");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProjectExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavBackward = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditNavBackward");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavForward = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditNavForward");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RobotManuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RobotManuals");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarsManager_MenuTreeRootTool_PopupMenuTool_ControllerManuals = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ControllerManuals");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsPartFeeding");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsForceGuide");
            Infragistics.Win.Appearance ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarsManager_MenuTreeRootTool_ButtonTool_NextTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("NextTool");
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel0 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel1_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel2_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel3_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel4_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel5_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel6_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel7_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel8_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBar_Panels_UltraStatusPanel9 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance statusBar_Panels_UltraStatusPanel9_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance gridAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance groupByBoxAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bandLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance promptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance activeCellAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance activeRowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance cardAreaAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance groupByRowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance rowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance templateAddRowAppearance = new Infragistics.Win.Appearance();
            this.txtStatus = new AxProgEdit70.AxProgedit();
            this.treeExplorer = new System.Windows.Forms.TreeView();
            this.imgListMain = new System.Windows.Forms.ImageList(this.components);
            this.dockMgrMain = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._frmMainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this._frmMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tbarMgrMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._frmMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.dgDummyPreloadGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tmrOpenProject = new System.Windows.Forms.Timer(this.components);
            this.tmrCommand = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarMgrMain)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDummyPreloadGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(0, 20);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("txtStatus.OcxState")));
            this.txtStatus.Size = new System.Drawing.Size(835, 75);
            this.txtStatus.TabIndex = 10;
            this.txtStatus.KeyUpEvent += new AxProgEdit70._DProgeditEvents_KeyUpEventHandler(this.txtStatus_KeyUpEvent);
            this.txtStatus.MouseUpEvent += new AxProgEdit70._DProgeditEvents_MouseUpEventHandler(this.txtStatus_MouseUpEvent);
            this.txtStatus.DblClick += new EventHandler(this.txtStatus_DblClick);
            this.txtStatus.Enter += new EventHandler(this.txtStatus_Enter);
            this.txtStatus.Leave += new EventHandler(this.txtStatus_Leave);
            // 
            // treeExplorer
            // 
            this.treeExplorer.ImageIndex = 0;
            this.treeExplorer.ImageList = this.imgListMain;
            this.treeExplorer.Location = new System.Drawing.Point(0, 20);
            this.treeExplorer.Name = "treeExplorer";
            this.treeExplorer.SelectedImageIndex = 0;
            this.treeExplorer.Size = new System.Drawing.Size(145, 322);
            this.treeExplorer.TabIndex = 12;
            this.treeExplorer.AfterCollapse += new TreeViewEventHandler(this.treeExplorer_AfterCollapse);
            this.treeExplorer.AfterExpand += new TreeViewEventHandler(this.treeExplorer_AfterExpand);
            this.treeExplorer.Click += new EventHandler(this.treeExplorer_Click);
            this.treeExplorer.DoubleClick += new EventHandler(this.treeExplorer_DoubleClick);
            this.treeExplorer.MouseDown += new MouseEventHandler(this.treeExplorer_MouseDown);
            // 
            // imgListMain
            // 
            this.imgListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMain.ImageStream")));
            this.imgListMain.TransparentColor = System.Drawing.Color.Transparent;
            // The explorer's icons are missing art: a blank placeholder for each key below.
            for (int i = this.imgListMain.Images.Count; i < 11; i++)
                this.imgListMain.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imgListMain.Images.SetKeyName(0, "OPENFOLD.ICO");
            this.imgListMain.Images.SetKeyName(1, "CLSDFOLD.ICO");
            this.imgListMain.Images.SetKeyName(2, "edProjectProgram.ICO");
            this.imgListMain.Images.SetKeyName(3, "POINTS.ICO");
            this.imgListMain.Images.SetKeyName(4, "DEFPOINTS.ICO");
            this.imgListMain.Images.SetKeyName(5, "IOLABEL.ICO");
            this.imgListMain.Images.SetKeyName(6, "UserErrorsMenu.ico");
            this.imgListMain.Images.SetKeyName(7, "edFunction.ICO");
            this.imgListMain.Images.SetKeyName(8, "edEncryptedProgram.ICO");
            this.imgListMain.Images.SetKeyName(9, "force.ico");
            this.imgListMain.Images.SetKeyName(10, "forceDef.ico");
            // 
            // dockMgrMain
            // 
            dockAreaPaneBottom.DockedBefore = new System.Guid("27d3c027-e91d-474d-b560-1d9ba864aa35");
            dockableControlPaneStatus.Control = this.txtStatus;
            dockableControlPaneStatus.Key = "StatusWindow";
            dockableControlPaneStatus.OriginalControlBounds = new System.Drawing.Rectangle(58, 355, 434, 83);
            dockableControlPaneStatus.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneStatus.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneStatus.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneStatus.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneStatus.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneStatus.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockableControlPaneStatus.Size = new System.Drawing.Size(100, 100);
            dockableControlPaneStatus.Text = "Status";
            dockableControlPaneStatus.TextTab = "Status";
            dockAreaPaneBottom.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPaneStatus});
            dockAreaPaneBottom.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneBottom.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneBottom.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneBottom.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneBottom.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneBottom.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockAreaPaneBottom.Size = new System.Drawing.Size(835, 95);
            dockableControlPaneExplorer.Control = this.treeExplorer;
            dockableControlPaneExplorer.Key = "ProjectExplorer";
            dockableControlPaneExplorer.OriginalControlBounds = new System.Drawing.Rectangle(37, 72, 162, 206);
            dockableControlPaneExplorer.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPaneExplorer.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            dockableControlPaneExplorer.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockableControlPaneExplorer.Size = new System.Drawing.Size(100, 100);
            dockableControlPaneExplorer.Text = "Project Explorer";
            dockableControlPaneExplorer.TextTab = "Project Explorer";
            dockableControlPaneExplorer.ToolTipTab = "";
            dockAreaPaneLeft.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPaneExplorer});
            dockAreaPaneLeft.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneLeft.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneLeft.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneLeft.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPaneLeft.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneLeft.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPaneLeft.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockAreaPaneLeft.Size = new System.Drawing.Size(145, 342);
            this.dockMgrMain.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPaneBottom,
            dockAreaPaneLeft});
            this.dockMgrMain.HostControl = this;
            this.dockMgrMain.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.dockMgrMain.ShowToolTips = false;
            this.dockMgrMain.UseDefaultContextMenus = false;
            this.dockMgrMain.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
            // 
            // _frmMainUnpinnedTabAreaLeft
            // 
            this._frmMainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._frmMainUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._frmMainUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 50);
            this._frmMainUnpinnedTabAreaLeft.Name = "_frmMainUnpinnedTabAreaLeft";
            this._frmMainUnpinnedTabAreaLeft.Owner = this.dockMgrMain;
            this._frmMainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 442);
            this._frmMainUnpinnedTabAreaLeft.TabIndex = 1;
            // 
            // _frmMainUnpinnedTabAreaRight
            // 
            this._frmMainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._frmMainUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._frmMainUnpinnedTabAreaRight.Location = new System.Drawing.Point(835, 50);
            this._frmMainUnpinnedTabAreaRight.Name = "_frmMainUnpinnedTabAreaRight";
            this._frmMainUnpinnedTabAreaRight.Owner = this.dockMgrMain;
            this._frmMainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 442);
            this._frmMainUnpinnedTabAreaRight.TabIndex = 2;
            // 
            // _frmMainUnpinnedTabAreaTop
            // 
            this._frmMainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._frmMainUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._frmMainUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 50);
            this._frmMainUnpinnedTabAreaTop.Name = "_frmMainUnpinnedTabAreaTop";
            this._frmMainUnpinnedTabAreaTop.Owner = this.dockMgrMain;
            this._frmMainUnpinnedTabAreaTop.Size = new System.Drawing.Size(835, 0);
            this._frmMainUnpinnedTabAreaTop.TabIndex = 3;
            // 
            // _frmMainUnpinnedTabAreaBottom
            // 
            this._frmMainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._frmMainUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._frmMainUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 492);
            this._frmMainUnpinnedTabAreaBottom.Name = "_frmMainUnpinnedTabAreaBottom";
            this._frmMainUnpinnedTabAreaBottom.Owner = this.dockMgrMain;
            this._frmMainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(835, 0);
            this._frmMainUnpinnedTabAreaBottom.TabIndex = 4;
            // 
            // _frmMainAutoHideControl
            // 
            this._frmMainAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._frmMainAutoHideControl.Location = new System.Drawing.Point(0, 99);
            this._frmMainAutoHideControl.Name = "_frmMainAutoHideControl";
            this._frmMainAutoHideControl.Owner = this.dockMgrMain;
            this._frmMainAutoHideControl.Size = new System.Drawing.Size(0, 393);
            this._frmMainAutoHideControl.TabIndex = 5;
            // 
            // _frmMain_Toolbars_Dock_Area_Left
            // 
            this._frmMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._frmMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._frmMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
            this._frmMain_Toolbars_Dock_Area_Left.Name = "_frmMain_Toolbars_Dock_Area_Left";
            this._frmMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 442);
            this._frmMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbarMgrMain;
            // 
            // tbarMgrMain
            // 
            this.tbarMgrMain.DesignerFlags = 1;
            this.tbarMgrMain.DockWithinContainer = this;
            this.tbarMgrMain.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.tbarMgrMain.LockToolbars = true;
            this.tbarMgrMain.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.AllowCustomizeDialog;
            this.tbarMgrMain.ShowQuickCustomizeButton = false;
            this.tbarMgrMain.ShowShortcutsInToolTips = true;
            this.tbarMgrMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.DockedColumn = 0;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.DockedRow = 0;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.FloatingLocation = new System.Drawing.Point(302, 361);
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.FloatingSize = new System.Drawing.Size(100, 101);
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.IsMainMenuBar = true;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_File,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Edit,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_View,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Project,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Run,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Tools,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Setup,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Window,
            ToolbarsManager_Toolbar_Tool_PopupMenuTool_Help});
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar0.Text = "Main Menu";
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.DockedColumn = 0;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.DockedRow = 1;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.FloatingSize = new System.Drawing.Size(100, 22);
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditCut.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_Toolbar_Tool_ButtonTool_ProjectBuild.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsRobotManager.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_Toolbar_Tool_ButtonTool_SetupCommTbar.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_Toolbar_Tool_ButtonTool_HelpMDI.InstanceProps.IsFirstInGroup = true;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_Toolbar_Tool_ButtonTool_FileNew,
            ToolbarsManager_Toolbar_Tool_ButtonTool_FileOpen,
            ToolbarsManager_Toolbar_Tool_ButtonTool_FileSaveAll,
            ToolbarsManager_Toolbar_Tool_ButtonTool_FilePrint,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditCut,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditCopy,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditPaste,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditCommentBlock,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditUncommentBlock,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditIndent,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditOutdent,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditFind,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditFindNext,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditReplace,
            ToolbarsManager_Toolbar_Tool_ButtonTool_EditSelectAll,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ProjectBuild,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunRunWindow,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunToggleBreakpoint,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunStepInto,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunStepOver,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunResume,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunWalk,
            ToolbarsManager_Toolbar_Tool_ButtonTool_RunStop,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsRobotManager,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsCommandWindow,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsIOMonitor,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsForceGuide,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsForceMonitor,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsTaskMgr,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsIOLabelEditor,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsUserErrors,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsMacros,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsSimulator,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsGUIBuilder,
            ToolbarsManager_Toolbar_Tool_ButtonTool_ToolsVision,
            ToolbarsManager_Toolbar_Tool_ButtonTool_SetupCommTbar,
            ToolbarsManager_Toolbar_Tool_ComboBoxTool_Connection,
            ToolbarsManager_Toolbar_Tool_ButtonTool_HelpMDI});
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            frmMain_Toolbars_Dock_Area_Top_Toolbar1.Text = "Main Toolbar";
            this.tbarMgrMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            frmMain_Toolbars_Dock_Area_Top_Toolbar0,
            frmMain_Toolbars_Dock_Area_Top_Toolbar1});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileTest.SharedProps.Caption = "&File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileTest.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_File.SharedProps.Caption = "&File";
            ToolbarsManager_MenuTool_ButtonTool_FileRename.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTool_ButtonTool_FileLogOut.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_File.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_FileNew,
            ToolbarsManager_MenuTool_ButtonTool_FileOpen,
            ToolbarsManager_MenuTool_ButtonTool_FileClose,
            ToolbarsManager_MenuTool_ButtonTool_FileSave,
            ToolbarsManager_MenuTool_ButtonTool_FileRestore,
            ToolbarsManager_MenuTool_ButtonTool_FileSaveAs,
            ToolbarsManager_MenuTool_ButtonTool_FileSaveAll,
            ToolbarsManager_MenuTool_ButtonTool_FileRename,
            ToolbarsManager_MenuTool_ButtonTool_FileDelete,
            ToolbarsManager_MenuTool_ButtonTool_FileImport,
            ToolbarsManager_MenuTool_ButtonTool_FilePrint,
            ToolbarsManager_MenuTool_ButtonTool_FileLogOut,
            ToolbarsManager_MenuTool_ButtonTool_FileExit});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceLargeOnToolbar.Image = ((object)(resources.GetObject("appearance13.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.AppearancesLarge.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceLargeOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance14.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance15.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.Caption = "&New...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance16.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance17.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen.SharedProps.Caption = "&Open...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileClose.SharedProps.Caption = "Close";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileClose.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileClose.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave_Appearance.Image = ((object)(resources.GetObject("appearance18.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave.SharedProps.Caption = "&Save";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAs.SharedProps.Caption = "Save &As...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAs.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRestore.SharedProps.Caption = "Restore...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRestore.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRename.SharedProps.Caption = "Rename...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRename.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileDelete.SharedProps.Caption = "Delete...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileDelete.SharedProps.Category = "File";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileImport.SharedProps.Caption = "Import...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance19.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance20.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint.SharedProps.Caption = "&Print...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileExit.SharedProps.Caption = "E&xit";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Edit.SharedProps.Caption = "&Edit";
            ToolbarsManager_MenuTool_ButtonTool_EditFind.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTool_ButtonTool_EditGoToDef.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Edit.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_EditUndo,
            ToolbarsManager_MenuTool_ButtonTool_EditRedo,
            ToolbarsManager_MenuTool_ButtonTool_EditCut,
            ToolbarsManager_MenuTool_ButtonTool_EditCopy,
            ToolbarsManager_MenuTool_ButtonTool_EditPaste,
            ToolbarsManager_MenuTool_ButtonTool_EditFind,
            ToolbarsManager_MenuTool_ButtonTool_EditFindNext,
            ToolbarsManager_MenuTool_ButtonTool_EditReplace,
            ToolbarsManager_MenuTool_ButtonTool_EditSelectAll,
            ToolbarsManager_MenuTool_ButtonTool_EditIndent,
            ToolbarsManager_MenuTool_ButtonTool_EditOutdent,
            ToolbarsManager_MenuTool_ButtonTool_EditCommentBlock,
            ToolbarsManager_MenuTool_ButtonTool_EditUncommentBlock,
            ToolbarsManager_MenuTool_ButtonTool_EditGoToDef,
            ToolbarsManager_MenuTool_ButtonTool_EditNavBackward,
            ToolbarsManager_MenuTool_ButtonTool_EditNavForward});
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Project.SharedProps.Caption = "&Project";
            ToolbarsManager_MenuTool_ButtonTool_ProjectBuild.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTool_ButtonTool_ProjectSynchronize.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Project.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_ProjectNew,
            ToolbarsManager_MenuTool_ButtonTool_ProjectOpen,
            ToolbarsManager_MenuTool_PopupMenuTool_ProjectOpenRecent,
            ToolbarsManager_MenuTool_ButtonTool_ProjectOpenAs,
            ToolbarsManager_MenuTool_ButtonTool_ProjectClose,
            ToolbarsManager_MenuTool_ButtonTool_ProjectEdit,
            ToolbarsManager_MenuTool_ButtonTool_ProjectSave,
            ToolbarsManager_MenuTool_ButtonTool_ProjectSaveAs,
            ToolbarsManager_MenuTool_ButtonTool_ProjectRename,
            ToolbarsManager_MenuTool_ButtonTool_ProjectDelete,
            ToolbarsManager_MenuTool_ButtonTool_ProjectImport,
            ToolbarsManager_MenuTool_ButtonTool_ProjectExport,
            ToolbarsManager_MenuTool_ButtonTool_ProjectCopy,
            ToolbarsManager_MenuTool_ButtonTool_ProjectBuild,
            ToolbarsManager_MenuTool_ButtonTool_ProjectRebuild,
            ToolbarsManager_MenuTool_ButtonTool_ProjectSynchronize,
            ToolbarsManager_MenuTool_ButtonTool_ProjectProperties});
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Run.SharedProps.Caption = "&Run";
            ToolbarsManager_MenuTool_ButtonTool_RunStepInto.InstanceProps.IsFirstInGroup = true;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Run.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_RunRunWindow,
            ToolbarsManager_MenuTool_ButtonTool_RunTestAuto,
            ToolbarsManager_MenuTool_ButtonTool_RunStepInto,
            ToolbarsManager_MenuTool_ButtonTool_RunStepOver,
            ToolbarsManager_MenuTool_ButtonTool_RunWalk,
            ToolbarsManager_MenuTool_ButtonTool_RunResume,
            ToolbarsManager_MenuTool_ButtonTool_RunStop,
            ToolbarsManager_MenuTool_ButtonTool_RunToggleBreakpoint,
            ToolbarsManager_MenuTool_ButtonTool_RunClearAllBreakpoints,
            ToolbarsManager_MenuTool_ButtonTool_RunDisplayVariables,
            ToolbarsManager_MenuTool_ButtonTool_RunCallStack});
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Tools.SharedProps.Caption = "&Tools";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Tools.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_ToolsRobotManager,
            ToolbarsManager_MenuTool_ButtonTool_ToolsCommandWindow,
            ToolbarsManager_MenuTool_ButtonTool_ToolsIOMonitor,
            ToolbarsManager_MenuTool_ButtonTool_ToolsTaskMgr,
            ToolbarsManager_MenuTool_ButtonTool_ToolsMacros,
            ToolbarsManager_MenuTool_ButtonTool_ToolsIOLabelEditor,
            ToolbarsManager_MenuTool_ButtonTool_ToolsUserErrors,
            ToolbarsManager_MenuTool_ButtonTool_ToolsController,
            ToolbarsManager_MenuTool_ButtonTool_ToolsAuditViewer,
            ToolbarsManager_MenuTool_ButtonTool_ToolsSimulator,
            ToolbarsManager_MenuTool_ButtonTool_ToolsGUIBuilder,
            ToolbarsManager_MenuTool_ButtonTool_ToolsConveyorTracking,
            ToolbarsManager_MenuTool_ButtonTool_ToolsPartFeeding,
            ToolbarsManager_MenuTool_ButtonTool_ToolsVision,
            ToolbarsManager_MenuTool_ButtonTool_ToolsForceGuide,
            ToolbarsManager_MenuTool_ButtonTool_ToolsForceMonitor});
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Setup.SharedProps.Caption = "&Setup";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Setup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_SetupCommunications,
            ToolbarsManager_MenuTool_ButtonTool_SetupSysConfig,
            ToolbarsManager_MenuTool_ButtonTool_SetupController,
            ToolbarsManager_MenuTool_ButtonTool_SetupVision,
            ToolbarsManager_MenuTool_ButtonTool_SetupPreferences,
            ToolbarsManager_MenuTool_ButtonTool_SetupOptions});
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Help.SharedProps.Caption = "&Help";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Help.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_HelpHowDoI,
            ToolbarsManager_MenuTool_ButtonTool_HelpContents,
            ToolbarsManager_MenuTool_ButtonTool_HelpIndex,
            ToolbarsManager_MenuTool_ButtonTool_HelpSearch,
            ToolbarsManager_MenuTool_PopupMenuTool_Manuals,
            ToolbarsManager_MenuTool_ButtonTool_HelpAbout});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance21.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance22.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo.SharedProps.Caption = "Undo";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance23.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance24.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut.SharedProps.Caption = "Cu&t";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance25.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance26.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy.SharedProps.Caption = "&Copy";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste_Appearance.Image = ((object)(resources.GetObject("appearance27.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste.SharedProps.Caption = "&Paste";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance28.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance29.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind.SharedProps.Caption = "&Find";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance30.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance31.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext.SharedProps.Caption = "Find Next";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F3;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance32.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance33.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace.SharedProps.Caption = "&Replace";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance34.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance35.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll.SharedProps.Caption = "Select &All";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectNew.SharedProps.Caption = "&New...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectNew.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpen.SharedProps.Caption = "&Open...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpen.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectEdit.SharedProps.Caption = "&Edit...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectEdit.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave_Appearance.Image = ((object)(resources.GetObject("appearance36.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave.SharedProps.Caption = "&Save";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSaveAs.SharedProps.Caption = "Save &As...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSaveAs.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectCopy.SharedProps.Caption = "Copy...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectCopy.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild_Appearance.Image = ((object)(resources.GetObject("appearance37.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild.SharedProps.Caption = "&Build";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRebuild.SharedProps.Caption = "&Rebuild";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRebuild.SharedProps.Category = "Project";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRebuild.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow_Appearance.Image = ((object)(resources.GetObject("appearance38.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow.SharedProps.Caption = "&Run Window";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunTestAuto.SharedProps.Caption = "Operator Window...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunTestAuto.SharedProps.Shortcut = System.Windows.Forms.Shortcut.ShiftF5;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance39.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance40.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice.SharedProps.Caption = "Control Device...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance41.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance42.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto.SharedProps.Caption = "Step Into";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F11;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance43.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance44.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver.SharedProps.Caption = "Step Over";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F10;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance45.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance46.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk.SharedProps.Caption = "Walk";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F12;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance47.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance48.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume.SharedProps.Caption = "Resume";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F7;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance49.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance50.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop.SharedProps.Caption = "Stop";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance51.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance52.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint.SharedProps.Caption = "Toggle Breakpoint";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F9;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunClearAllBreakpoints.SharedProps.Caption = "Clear All Breakpoints";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunClearAllBreakpoints.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF9;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpAbout.SharedProps.Caption = "&About...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpenAs.SharedProps.Caption = "Open As...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpenAs.SharedProps.Visible = false;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance53.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance54.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent.SharedProps.Caption = "Indent";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance55.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance56.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent.SharedProps.Caption = "Outdent";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance57.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance58.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock.SharedProps.Caption = "Comment Block";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance59.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance60.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock.SharedProps.Caption = "Uncomment Block";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance61.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance62.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables.SharedProps.Caption = "Display Variables";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables.SharedProps.Category = "Run";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F4;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance63.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance64.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack.SharedProps.Caption = "Call Stack";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack.SharedProps.Category = "Run";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications_Appearance.Image = ((object)(resources.GetObject("appearance65.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications.SharedProps.Caption = "Communications...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig_Appearance.Image = ((object)(resources.GetObject("appearance66.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig.SharedProps.Caption = "System Configuration...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences_Appearance.Image = ((object)(resources.GetObject("appearance67.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences.SharedProps.Caption = "Preferences...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupOptions.SharedProps.Caption = "Options...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance68.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance69.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager.SharedProps.Caption = "Robot Manager";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F6;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance70.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance71.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow.SharedProps.Caption = "Command Window";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance72.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance73.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor.SharedProps.Caption = "I/O Monitor";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance74.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance75.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr.SharedProps.Caption = "Task Manager";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance76.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance77.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros.SharedProps.Caption = "Macros";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance78.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance79.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor.SharedProps.Caption = "I/O Label Editor";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors_Appearance.Image = ((object)(resources.GetObject("appearance80.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors.SharedProps.Caption = "User Error Editor";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnMenu.Image = ((object)(resources.GetObject("appearance81.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController.SharedProps.AppearancesSmall.AppearanceOnMenu = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnMenu;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnToolbar.Image = ((object)(resources.GetObject("appearance82.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController.SharedProps.AppearancesSmall.AppearanceOnToolbar = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController_AppearanceSmallOnToolbar;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController.SharedProps.Caption = "Maintenance...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents_Appearance.Image = ((object)(resources.GetObject("appearance83.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents.SharedProps.Caption = "Contents";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch_Appearance.Image = ((object)(resources.GetObject("appearance84.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch.SharedProps.Caption = "Search";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditGoToDef.SharedProps.Caption = "Go To Definition";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditGoToDef.SharedProps.Shortcut = System.Windows.Forms.Shortcut.ShiftF2;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectImport.SharedProps.Caption = "Import...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectProperties.SharedProps.Caption = "Properties...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSynchronize.SharedProps.Caption = "Synchronize...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewSystemHistory.SharedProps.Caption = "System History";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectClose.SharedProps.Caption = "Close";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_View.SharedProps.Caption = "&View";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_View.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_ViewProjectExplorer,
            ToolbarsManager_MenuTool_ButtonTool_ViewStatusWindow,
            ToolbarsManager_MenuTool_ButtonTool_ViewSystemHistory});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewProjectExplorer.SharedProps.Caption = "Project Explorer";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewStatusWindow.SharedProps.Caption = "Status Window";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRename.SharedProps.Caption = "Re&name...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectDelete.SharedProps.Caption = "Delete...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI_Appearance.Image = ((object)(resources.GetObject("appearance85.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI.SharedProps.Caption = "Help";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpIndex.SharedProps.Caption = "Index";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Window.SharedProps.Caption = "&Window";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Window.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_ButtonTool_WindowCascade,
            ToolbarsManager_MenuTool_ButtonTool_WindowTileVertical,
            ToolbarsManager_MenuTool_ButtonTool_WindowTileHorizontal,
            ToolbarsManager_MenuTool_ButtonTool_WindowArrangeIcons,
            ToolbarsManager_MenuTool_ButtonTool_WindowCloseAll});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade_Appearance.Image = ((object)(resources.GetObject("appearance86.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade.SharedProps.Caption = "Cascade";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical_Appearance.Image = ((object)(resources.GetObject("appearance87.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical.SharedProps.Caption = "Tile &Vertical";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal_Appearance.Image = ((object)(resources.GetObject("appearance88.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal.SharedProps.Caption = "Tile &Horizontal";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll_Appearance.Image = ((object)(resources.GetObject("appearance89.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll.SharedProps.Caption = "Close &All";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RecentProjects.SharedProps.Caption = "Recent Projects";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons_Appearance.Image = ((object)(resources.GetObject("appearance90.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons.SharedProps.Caption = "Arrange Icons";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Manuals.SharedProps.Caption = "Manuals";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Manuals.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTool_PopupMenuTool_ControllerManuals,
            ToolbarsManager_MenuTool_PopupMenuTool_RobotManuals});
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpHowDoI.SharedProps.Caption = "How Do I";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpHowDoI.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
            ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection.SharedProps.Caption = "Connection:";
            ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection.ValueList = ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection_ValueList;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision_Appearance.Image = ((object)(resources.GetObject("appearance91.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision.SharedProps.Caption = "Vision Guide";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF9;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision_Appearance.Image = ((object)(resources.GetObject("appearance92.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision.SharedProps.Caption = "Vision...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision.SharedProps.Visible = false;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder_Appearance.Image = ((object)(resources.GetObject("appearance93.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder.SharedProps.Caption = "GUI Builder";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF7;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder_Appearance.Image = ((object)(resources.GetObject("appearance112.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder.SharedProps.Caption = "GUI Builder...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking_Appearance.Image = ((object)(resources.GetObject("appearance113.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking.SharedProps.Caption = "Conveyor Tracking";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF8;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileLogOut.SharedProps.Caption = "Log Out";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer_Appearance.Image = ((object)(resources.GetObject("appearance116.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer.SharedProps.Caption = "Audit Viewer";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar_Appearance.Image = ((object)(resources.GetObject("appearance115.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar.SharedProps.Caption = "Communications";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo_Appearance.Image = ((object)(resources.GetObject("appearance117.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo.SharedProps.Caption = "Redo";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor_Appearance.Image = ((object)(resources.GetObject("appearance118.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor.SharedProps.Caption = "Force Monitor";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF10;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController_Appearance.Image = ((object)(resources.GetObject("appearance119.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController.SharedProps.Caption = "Controller...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController.SharedProps.Visible = false;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator_Appearance.Image = ((object)(resources.GetObject("appearance120.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator.SharedProps.Caption = "Simulator";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll_Appearance.Image = ((object)(resources.GetObject("appearance121.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll.SharedProps.Caption = "Save All";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectExport.SharedProps.Caption = "Export...";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavBackward.SharedProps.Caption = "Navigate Backward";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavBackward.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF2;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavForward.SharedProps.Caption = "Navigate Forward";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavForward.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF2;
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RobotManuals.SharedProps.Caption = "Robot Manuals";
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_ControllerManuals.SharedProps.Caption = "Controller Manuals";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding_Appearance.Image = ((object)(resources.GetObject("appearance123.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding.SharedProps.Caption = "Part Feeding";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF12;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide_Appearance.Image = ((object)(resources.GetObject("appearance122.Image")));
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide.SharedProps.AppearancesSmall.Appearance = ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide_Appearance;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide.SharedProps.Caption = "Force Guide";
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF11;
            ToolbarsManager_MenuTreeRootTool_ButtonTool_NextTool.SharedProps.Visible = false;
            this.tbarMgrMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileTest,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_File,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileNew,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileOpen,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileClose,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSave,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAs,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRestore,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileRename,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileDelete,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileImport,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FilePrint,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileExit,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Edit,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Project,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Run,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Tools,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Setup,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Help,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUndo,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCut,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCopy,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditPaste,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFind,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditFindNext,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditReplace,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditSelectAll,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectNew,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpen,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectEdit,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSave,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSaveAs,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectCopy,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectBuild,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRebuild,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunRunWindow,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunTestAuto,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunControlDevice,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepInto,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStepOver,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunWalk,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunResume,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunStop,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunToggleBreakpoint,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunClearAllBreakpoints,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpAbout,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectOpenAs,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditIndent,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditOutdent,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditCommentBlock,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditUncommentBlock,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunDisplayVariables,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_RunCallStack,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommunications,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupSysConfig,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupPreferences,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupOptions,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsRobotManager,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsCommandWindow,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOMonitor,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsTaskMgr,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsMacros,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsIOLabelEditor,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsUserErrors,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsController,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpContents,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpSearch,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditGoToDef,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectImport,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectProperties,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectSynchronize,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewSystemHistory,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectClose,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_View,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewProjectExplorer,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ViewStatusWindow,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectRename,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectDelete,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpMDI,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpIndex,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Window,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCascade,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileVertical,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowTileHorizontal,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowCloseAll,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RecentProjects,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_WindowArrangeIcons,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_Manuals,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_HelpHowDoI,
            ToolbarsManager_MenuTreeRootTool_ComboBoxTool_Connection,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsVision,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupVision,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsGUIBuilder,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupGUIBuilder,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsConveyorTracking,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileLogOut,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsAuditViewer,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupCommTbar,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditRedo,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceMonitor,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_SetupController,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsSimulator,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_FileSaveAll,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ProjectExport,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavBackward,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_EditNavForward,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_RobotManuals,
            ToolbarsManager_MenuTreeRootTool_PopupMenuTool_ControllerManuals,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsPartFeeding,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_ToolsForceGuide,
            ToolbarsManager_MenuTreeRootTool_ButtonTool_NextTool});
            this.tbarMgrMain.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.tbarMgrMain_AfterToolCloseup);
            this.tbarMgrMain.BeforeToolbarReset += new Infragistics.Win.UltraWinToolbars.CancelableToolbarEventHandler(this.tbarMgrMain_BeforeToolbarReset);
            this.tbarMgrMain.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.tbarMgrMain_BeforeToolDropdown);
            this.tbarMgrMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbarMgrMain_ToolClick);
            this.tbarMgrMain.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.tbarMgrMain_ToolValueChanged);
            // 
            // _frmMain_Toolbars_Dock_Area_Right
            // 
            this._frmMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._frmMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._frmMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(835, 50);
            this._frmMain_Toolbars_Dock_Area_Right.Name = "_frmMain_Toolbars_Dock_Area_Right";
            this._frmMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 442);
            this._frmMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbarMgrMain;
            // 
            // _frmMain_Toolbars_Dock_Area_Top
            // 
            this._frmMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._frmMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._frmMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._frmMain_Toolbars_Dock_Area_Top.Name = "_frmMain_Toolbars_Dock_Area_Top";
            this._frmMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(835, 50);
            this._frmMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbarMgrMain;
            // 
            // _frmMain_Toolbars_Dock_Area_Bottom
            // 
            this._frmMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._frmMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._frmMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 492);
            this._frmMain_Toolbars_Dock_Area_Bottom.Name = "_frmMain_Toolbars_Dock_Area_Bottom";
            this._frmMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(835, 0);
            this._frmMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbarMgrMain;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 392);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockMgrMain;
            this.windowDockingArea1.Size = new System.Drawing.Size(835, 100);
            this.windowDockingArea1.TabIndex = 11;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.txtStatus);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockMgrMain;
            this.dockableWindow1.Size = new System.Drawing.Size(835, 95);
            this.dockableWindow1.TabIndex = 27;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow2);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 50);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockMgrMain;
            this.windowDockingArea2.Size = new System.Drawing.Size(150, 342);
            this.windowDockingArea2.TabIndex = 13;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.treeExplorer);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockMgrMain;
            this.dockableWindow2.Size = new System.Drawing.Size(145, 342);
            this.dockableWindow2.TabIndex = 28;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 492);
            this.statusBar.Name = "statusBar";
            statusBar_Panels_UltraStatusPanel0.Key = "Message";
            statusBar_Panels_UltraStatusPanel0.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusBar_Panels_UltraStatusPanel1_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel1_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel1.Appearance = statusBar_Panels_UltraStatusPanel1_Appearance;
            statusBar_Panels_UltraStatusPanel1.Enabled = false;
            statusBar_Panels_UltraStatusPanel1.Key = "OprMode";
            statusBar_Panels_UltraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel1.Text = "Auto";
            statusBar_Panels_UltraStatusPanel1.Width = 50;
            statusBar_Panels_UltraStatusPanel2_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel2_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel2.Appearance = statusBar_Panels_UltraStatusPanel2_Appearance;
            statusBar_Panels_UltraStatusPanel2.Enabled = false;
            statusBar_Panels_UltraStatusPanel2.Key = "Estop";
            statusBar_Panels_UltraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel2.Text = "EStop";
            statusBar_Panels_UltraStatusPanel2.Width = 50;
            statusBar_Panels_UltraStatusPanel3_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel3_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel3.Appearance = statusBar_Panels_UltraStatusPanel3_Appearance;
            statusBar_Panels_UltraStatusPanel3.Enabled = false;
            statusBar_Panels_UltraStatusPanel3.Key = "Safety";
            statusBar_Panels_UltraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel3.Text = "Safety";
            statusBar_Panels_UltraStatusPanel3.Width = 50;
            statusBar_Panels_UltraStatusPanel4_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel4_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel4.Appearance = statusBar_Panels_UltraStatusPanel4_Appearance;
            statusBar_Panels_UltraStatusPanel4.Enabled = false;
            statusBar_Panels_UltraStatusPanel4.Key = "Error";
            statusBar_Panels_UltraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel4.Text = "Error";
            statusBar_Panels_UltraStatusPanel4.Width = 50;
            statusBar_Panels_UltraStatusPanel5_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel5_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel5.Appearance = statusBar_Panels_UltraStatusPanel5_Appearance;
            statusBar_Panels_UltraStatusPanel5.Enabled = false;
            statusBar_Panels_UltraStatusPanel5.Key = "Warning";
            statusBar_Panels_UltraStatusPanel5.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel5.Text = "Warning";
            statusBar_Panels_UltraStatusPanel5.Width = 50;
            statusBar_Panels_UltraStatusPanel6_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel6_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel6.Appearance = statusBar_Panels_UltraStatusPanel6_Appearance;
            statusBar_Panels_UltraStatusPanel6.Key = "Robot";
            statusBar_Panels_UltraStatusPanel6.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel6.Text = "No Robot";
            statusBar_Panels_UltraStatusPanel7_Appearance.ForeColor = System.Drawing.Color.Blue;
            statusBar_Panels_UltraStatusPanel7_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel7_Appearance.TextVAlignAsString = "Middle";
            statusBar_Panels_UltraStatusPanel7.Appearance = statusBar_Panels_UltraStatusPanel7_Appearance;
            statusBar_Panels_UltraStatusPanel7.Enabled = false;
            statusBar_Panels_UltraStatusPanel7.Key = "Tasks";
            statusBar_Panels_UltraStatusPanel7.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel7.Text = "Tasks Running";
            statusBar_Panels_UltraStatusPanel8_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel8.Appearance = statusBar_Panels_UltraStatusPanel8_Appearance;
            statusBar_Panels_UltraStatusPanel8.Key = "LineCol";
            statusBar_Panels_UltraStatusPanel8.MinWidth = 90;
            statusBar_Panels_UltraStatusPanel8.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            statusBar_Panels_UltraStatusPanel9_Appearance.TextHAlignAsString = "Center";
            statusBar_Panels_UltraStatusPanel9.Appearance = statusBar_Panels_UltraStatusPanel9_Appearance;
            statusBar_Panels_UltraStatusPanel9.Key = "Keystate";
            statusBar_Panels_UltraStatusPanel9.MinWidth = 40;
            statusBar_Panels_UltraStatusPanel9.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            this.statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            statusBar_Panels_UltraStatusPanel0,
            statusBar_Panels_UltraStatusPanel1,
            statusBar_Panels_UltraStatusPanel2,
            statusBar_Panels_UltraStatusPanel3,
            statusBar_Panels_UltraStatusPanel4,
            statusBar_Panels_UltraStatusPanel5,
            statusBar_Panels_UltraStatusPanel6,
            statusBar_Panels_UltraStatusPanel7,
            statusBar_Panels_UltraStatusPanel8,
            statusBar_Panels_UltraStatusPanel9});
            this.statusBar.Size = new System.Drawing.Size(835, 23);
            this.statusBar.TabIndex = 19;
            // 
            // dgDummyPreloadGrid
            // 
            gridAppearance.BackColor = System.Drawing.SystemColors.Window;
            gridAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgDummyPreloadGrid.DisplayLayout.Appearance = gridAppearance;
            this.dgDummyPreloadGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgDummyPreloadGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            groupByBoxAppearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
            groupByBoxAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
            groupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            groupByBoxAppearance.BorderColor = System.Drawing.SystemColors.Window;
            this.dgDummyPreloadGrid.DisplayLayout.GroupByBox.Appearance = groupByBoxAppearance;
            bandLabelAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgDummyPreloadGrid.DisplayLayout.GroupByBox.BandLabelAppearance = bandLabelAppearance;
            this.dgDummyPreloadGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            promptAppearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            promptAppearance.BackColor2 = System.Drawing.SystemColors.Control;
            promptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            promptAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgDummyPreloadGrid.DisplayLayout.GroupByBox.PromptAppearance = promptAppearance;
            activeCellAppearance.BackColor = System.Drawing.SystemColors.Window;
            activeCellAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDummyPreloadGrid.DisplayLayout.Override.ActiveCellAppearance = activeCellAppearance;
            activeRowAppearance.BackColor = System.Drawing.SystemColors.Highlight;
            activeRowAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgDummyPreloadGrid.DisplayLayout.Override.ActiveRowAppearance = activeRowAppearance;
            this.dgDummyPreloadGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgDummyPreloadGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            cardAreaAppearance.BackColor = System.Drawing.SystemColors.Window;
            this.dgDummyPreloadGrid.DisplayLayout.Override.CardAreaAppearance = cardAreaAppearance;
            cellAppearance.BorderColor = System.Drawing.Color.Silver;
            cellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgDummyPreloadGrid.DisplayLayout.Override.CellAppearance = cellAppearance;
            this.dgDummyPreloadGrid.DisplayLayout.Override.CellPadding = 0;
            groupByRowAppearance.BackColor = System.Drawing.SystemColors.Control;
            groupByRowAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
            groupByRowAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            groupByRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            groupByRowAppearance.BorderColor = System.Drawing.SystemColors.Window;
            this.dgDummyPreloadGrid.DisplayLayout.Override.GroupByRowAppearance = groupByRowAppearance;
            headerAppearance.TextHAlignAsString = "Left";
            this.dgDummyPreloadGrid.DisplayLayout.Override.HeaderAppearance = headerAppearance;
            this.dgDummyPreloadGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            rowAppearance.BackColor = System.Drawing.SystemColors.Window;
            rowAppearance.BorderColor = System.Drawing.Color.Silver;
            this.dgDummyPreloadGrid.DisplayLayout.Override.RowAppearance = rowAppearance;
            templateAddRowAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgDummyPreloadGrid.DisplayLayout.Override.TemplateAddRowAppearance = templateAddRowAppearance;
            this.dgDummyPreloadGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgDummyPreloadGrid.Location = new System.Drawing.Point(156, 60);
            this.dgDummyPreloadGrid.Name = "dgDummyPreloadGrid";
            this.dgDummyPreloadGrid.Size = new System.Drawing.Size(44, 32);
            this.dgDummyPreloadGrid.TabIndex = 21;
            this.dgDummyPreloadGrid.Text = "ultraGrid2";
            this.dgDummyPreloadGrid.Visible = false;
            // 
            // tmrOpenProject
            // 
            this.tmrOpenProject.Tick += new EventHandler(this.tmrOpenProject_Tick);
            // 
            // tmrCommand
            // 
            this.tmrCommand.Interval = 10;
            this.tmrCommand.Tick += new EventHandler(this.tmrCommand_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(835, 515);
            this.Controls.Add(this._frmMainAutoHideControl);
            this.Controls.Add(this.dgDummyPreloadGrid);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._frmMainUnpinnedTabAreaTop);
            this.Controls.Add(this._frmMainUnpinnedTabAreaBottom);
            this.Controls.Add(this._frmMainUnpinnedTabAreaLeft);
            this.Controls.Add(this._frmMainUnpinnedTabAreaRight);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.statusBar);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "MIVOLIX RC+ 7.0";
            this.Activated += new EventHandler(this.frmMain_Activated);
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new EventHandler(this.frmMain_Load);
            this.SizeChanged += new EventHandler(this.frmMain_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.frmMain_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.frmMain_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarMgrMain)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDummyPreloadGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

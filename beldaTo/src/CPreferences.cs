/*
 * Holds the settings for the command window, editor, GUI builder, run window, workspace, language,
 * robot manager, start-up, printing and simulator, with each area in its own nested class. The
 * parameterless Load and Save methods use the registry: per-user values, plus machine values for
 * start-up and the default language. The overloads that take a CWBCommon use "Section/Name" keys
 * in a preferences file. CPreferences creates every section, gives a back-reference to the
 * sections that borrow the editor's default font, and calls Load, LoadFromFile and SaveToFile on
 * the sections in a fixed order. Editor must load before the command window, run window and
 * printing sections, because their fallback font is copied from Editor.DefaultFont.
 */
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    class CPreferences
    {

        /// <summary>
        /// Passed to the preferences form by both ShowDialog overloads; nothing else in this class
        /// reads it.
        /// </summary>
        public ecCore AppMain;

        public CCmdWindowPrefs CmdWindow;
        public CEditorPrefs Editor;
        public CGUIBuilderPrefs GUIBuilder;
        public CRunWindowPrefs RunWindow;
        public CWorkspacePrefs Workspace;
        public CLanguagePrefs Language;
        public CRobotMgrPrefs RobotMgr;
        public CStartupPrefs Startup;
        public CPrintingPrefs Printing;
        public CSimulatorPrefs Simulator;

        /// <summary>
        /// Creates every section once, so the section fields are never null after construction.
        /// Only CmdWindow, Editor, RunWindow and Printing get the back-reference. CmdWindow,
        /// RunWindow and Printing follow it to Preferences.Editor.DefaultFont when the registry has
        /// no font name, and without it that fallback would throw NullReferenceException.
        /// </summary>
        public CPreferences()
        {
            CmdWindow = new CCmdWindowPrefs();
            CmdWindow.Preferences = this;
            Editor = new CEditorPrefs();
            Editor.Preferences = this;
            GUIBuilder = new CGUIBuilderPrefs();
            RunWindow = new CRunWindowPrefs();
            RunWindow.Preferences = this;
            Workspace = new CWorkspacePrefs();
            Language = new CLanguagePrefs();
            RobotMgr = new CRobotMgrPrefs();
            Startup = new CStartupPrefs();
            Printing = new CPrintingPrefs();
            Printing.Preferences = this;
            Simulator = new CSimulatorPrefs();
        }

        /// <summary>
        /// Reads every section except Language from the registry. Editor comes first because its
        /// Load fills DefaultFont, and RunWindow, CmdWindow and Printing copy it when their own
        /// font name is empty. If Editor were moved later, those sections would copy DefaultFont
        /// before it holds the language-dependent name and size.
        /// </summary>
        public void Load()
        {
            Editor.Load();
            RunWindow.Load();
            CmdWindow.Load();
            RobotMgr.Load();
            Workspace.Load();
            Startup.Load();
            Printing.Load();
            GUIBuilder.Load();
            Simulator.Load();
        }

        /// <summary>
        /// Returns true only when the file opens and its FileType entry equals "User Preferences".
        /// The flag starts true and is set false once the sections have been read, and the check
        /// after closing returns true in that case. An open failure or any other file type falls
        /// through to the message box and returns false. For example, a file whose FileType is
        /// "Project" opens, no section is read, the flag stays true, the file is closed, the
        /// message is shown and the method returns false.
        /// </summary>
        public bool LoadFromFile(string path)
        {
            CWBCommon WB;
            string data = null;
            bool success = true;

            WB = new CWBCommon();
            if (WB.EnvOpenFile(path))
            {
                // data starts null and is filled through the ref parameter, with an empty default
                // when the key is absent.
                WB.EnvGetValue("FileType", "", ref data);
                if (data == "User Preferences")
                {
                    // Same section order as Load; Language and Startup are not read from a file.
                    Editor.Load(WB);
                    RunWindow.Load(WB);
                    CmdWindow.Load(WB);
                    RobotMgr.Load(WB);
                    Workspace.Load(WB);
                    Printing.Load(WB);
                    GUIBuilder.Load(WB);
                    Simulator.Load(WB);
                    success = false;
                }
                // The file is closed before either outcome is reported, so a failed type check
                // does not leave it open.
                WB.EnvCloseFile();
                if (!success)
                {
                    return true;
                }
            }

            // The message is the caption text for ID 1461 with the path put in by string.Format,
            // shown with the hand icon.
            Utils.MsgBox(string.Format(CCaptions.GetCaption(1461), path), MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Writes only the editor section to the registry; the other sections reach the registry
        /// only when their own Save is called.
        /// </summary>
        public void Save()
        {
            Editor.Save();
        }

        /// <summary>
        /// Writes the FileType marker that LoadFromFile checks, so a file written here is accepted
        /// there, followed by the same eight sections that LoadFromFile reads. The file is flushed
        /// before it is closed. If EnvOpenFile fails, nothing is written and the caller is not
        /// told.
        /// </summary>
        public void SaveToFile(string path)
        {
            CWBCommon WB = new CWBCommon();
            if (WB.EnvOpenFile(path))
            {
                WB.EnvSetValue("FileType", "User Preferences");
                Editor.Save(WB);
                RunWindow.Save(WB);
                CmdWindow.Save(WB);
                RobotMgr.Save(WB);
                Workspace.Save(WB);
                Printing.Save(WB);
                GUIBuilder.Save(WB);
                Simulator.Save(WB);
                WB.EnvFlushFile();
                WB.EnvCloseFile();
            }
        }

        /// <summary>
        /// Shows the preferences form modally, passing AppMain and the name of the tree item the
        /// form should start on.
        /// </summary>
        public void ShowDialog(string initTreeItem)
        {
            frmPreferences frm = new frmPreferences();
            frm.AppMain = this.AppMain;
            frm.InitialTreeItem = initTreeItem;
            frm.ShowDialog();
        }

        /// <summary>
        /// Same as the other overload but with no starting tree item, so InitialTreeItem is null.
        /// </summary>
        public void ShowDialog()
        {
            frmPreferences frm = new frmPreferences();
            frm.AppMain = this.AppMain;
            frm.InitialTreeItem = null;
            frm.ShowDialog();
        }

        /// <summary>
        /// What a session opens at start: Workspace.SessionStartMode holds one of these.
        /// </summary>
        public enum ESessionStartMode
        {
            NoProject = 0,
            LastProgramFiles = 1,
            LastAllFiles = 2
        }

        /////////////////////////////////////////////
        // Preference Classes
        /////////////////////////////////////////////

        public class SOprProgram
        {
            public string Name;
            public bool Enabled;
        }

        public class CCmdWindowPrefs
        {

            /// <summary>
            /// Back-reference set by the CPreferences constructor; Load() needs it to reach
            /// Editor.DefaultFont.
            /// </summary>
            public CPreferences Preferences;
            public bool PreserveContents;
            public CMyFont Font;

            public CCmdWindowPrefs()
            {
                Font = new CMyFont();
                PreserveContents = true;
            }

            /// <summary>
            /// The file's font name defaults to empty here, and unlike the registry Load there is
            /// no fallback to the editor's default font.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "CmdWindow/";
                PreserveContents = wb.EnvGetValue(key + "PreserveContents", true);
                wb.EnvGetValue(key + "FontName", "", ref Font.Name);
                Font.Size = wb.EnvGetValue(key + "FontSize", 10.0f);
                Font.Bold = wb.EnvGetValue(key + "FontBold", false);
            }

            /// <summary>
            /// When FontName is missing or empty, the three font fields are copied one by one from
            /// Editor.DefaultFont, so this font stays a separate value from DefaultFont. Save is
            /// then called so the registry holds a name and the next Load takes the else branch.
            /// Editor.Load must already have run.
            /// </summary>
            public void Load()
            {
                CMyFont font;
                string fontName;

                PreserveContents = Utils.GetUserRegistryValue("CmdWindow", "PreserveContents", true);
                fontName = Utils.GetUserRegistryValue("CmdWindow", "FontName", "");
                if (fontName == "")
                {
                    font = Preferences.Editor.DefaultFont;
                    Font.Bold = font.Bold;
                    Font.Name = font.Name;
                    Font.Size = font.Size;
                    Save();
                }
                else
                {
                    Font.Name = fontName;
                    Font.Size = Utils.GetUserRegistryValue("CmdWindow", "FontSize", 10.0f);
                    Font.Bold = Utils.GetUserRegistryValue("CmdWindow", "FontBold", false);
                }
            }

            /// <summary>
            /// Writes the same four values that Load(CWBCommon) reads, under the "CmdWindow/"
            /// prefix.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                string key = "CmdWindow/";

                wb.EnvSetValue(key + "PreserveContents", PreserveContents);
                wb.EnvSetValue(key + "FontName", Font.Name);
                wb.EnvSetValue(key + "FontSize", Font.Size);
                wb.EnvSetValue(key + "FontBold", Font.Bold);
            }

            /// <summary>
            /// Registry counterpart of Save(CWBCommon), using the "CmdWindow" section and the same
            /// value names that Load() reads.
            /// </summary>
            public void Save()
            {
                Utils.SetUserRegistryValue("CmdWindow", "PreserveContents", PreserveContents);
                Utils.SetUserRegistryValue("CmdWindow", "FontName", Font.Name);
                Utils.SetUserRegistryValue("CmdWindow", "FontSize", Font.Size);
                Utils.SetUserRegistryValue("CmdWindow", "FontBold", Font.Bold);
            }
        }

        /// <summary>
        /// Holds the editor settings and the language-dependent DefaultFont that other sections
        /// fall back on.
        /// </summary>
        public class CEditorPrefs
        {

            public CPreferences Preferences;
            public bool AutoIndent;
            public bool AutoEndConstruct;
            /// <summary>
            /// Filled only by Load(); Load(CWBCommon) leaves it unchanged. CmdWindow, RunWindow and
            /// Printing copy from it.
            /// </summary>
            public CMyFont DefaultFont;
            public CMyFont Font;
            public bool MarginIndicators;
            public bool FunctionSeparators;
            public bool SyntaxHelp;
            public bool SyntaxHelpBelowLine;
            /// <summary>
            /// Both loaders default to 4; after construction it stays 0 until a Load runs.
            /// </summary>
            public int TabStops;

            /// <summary>
            /// Sets four of the flags to true; SyntaxHelp, SyntaxHelpBelowLine and TabStops keep
            /// their type defaults until a Load runs.
            /// </summary>
            public CEditorPrefs()
            {
                Font = new CMyFont();
                DefaultFont = new CMyFont();
                AutoIndent = true;
                AutoEndConstruct = true;
                MarginIndicators = true;
                FunctionSeparators = true;
            }

            /// <summary>
            /// Here the font name defaults to "Courier New". The registry Load instead falls back
            /// to DefaultFont, which for LangID 1 comes from captions.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "Editor/";
                AutoIndent = wb.EnvGetValue(key + "AutoIndent", true);
                AutoEndConstruct = wb.EnvGetValue(key + "AutoEndConstruct", true);
                MarginIndicators = wb.EnvGetValue(key + "MarginIndicators", true);
                FunctionSeparators = wb.EnvGetValue(key + "FunctionSeparators", true);
                SyntaxHelp = wb.EnvGetValue(key + "SyntaxHelp", true);
                SyntaxHelpBelowLine = wb.EnvGetValue(key + "SyntaxHelpBelowLine", false);
                TabStops = wb.EnvGetValue(key + "TabStops", 4);
                wb.EnvGetValue(key + "FontName", "Courier New", ref Font.Name);
                Font.Size = wb.EnvGetValue(key + "FontSize", 10.0f);
                Font.Bold = wb.EnvGetValue(key + "FontBold", false);
            }

            /// <summary>
            /// Reads the flags, builds DefaultFont from the current language, and then takes the
            /// font from the registry or, when no name is stored, from DefaultFont.
            /// </summary>
            public void Load()
            {
                CMyFont font;
                string fontName;

                AutoIndent = Utils.GetUserRegistryValue("Editor", "AutoIndent", true);
                AutoEndConstruct =
                    Utils.GetUserRegistryValue("Editor", "AutoEndConstruct", true);
                MarginIndicators =
                    Utils.GetUserRegistryValue("Editor", "MarginIndicators", true);
                FunctionSeparators =
                    Utils.GetUserRegistryValue("Editor", "FunctionSeparators", true);
                SyntaxHelp = Utils.GetUserRegistryValue("Editor", "SyntaxHelp", true);
                SyntaxHelpBelowLine =
                    Utils.GetUserRegistryValue("Editor", "SyntaxHelpBelowLine", false);
                TabStops = Utils.GetUserRegistryValue("Editor", "TabStops", 4);

                // For LangID 1 the name and size come from caption texts 1646 and 1647.
                // float.Parse uses the current culture and throws FormatException if the size text
                // is not a number. Bold is set to false only in this branch; the other branch
                // leaves DefaultFont.Bold as it was.
                if (ecCore.LangID == 1)
                {
                    DefaultFont.Name = CCaptions.GetCaption(1646);
                    DefaultFont.Size = float.Parse(CCaptions.GetCaption(1647));
                    DefaultFont.Bold = false;
                }
                else
                {
                    DefaultFont.Name = "Courier New";
                    DefaultFont.Size = 10.0f;
                }

                fontName = Utils.GetUserRegistryValue("Editor", "FontName", "");
                // With no stored name, Font copies DefaultFont. Unlike the other sections, nothing
                // is written back here, so the registry still has no editor font name until Save
                // is called.
                if (fontName == "")
                {
                    font = DefaultFont;
                    Font.Bold = font.Bold;
                    Font.Name = font.Name;
                    Font.Size = font.Size;
                }
                else
                {
                    Font.Name = fontName;
                    Font.Size = Utils.GetUserRegistryValue("Editor", "FontSize", 10.0f);
                    Font.Bold = Utils.GetUserRegistryValue("Editor", "FontBold", false);
                }
            }

            /// <summary>
            /// Writes the same ten values that Load(CWBCommon) reads, under the "Editor/" prefix.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                string key = "Editor/";

                wb.EnvSetValue(key + "AutoIndent", AutoIndent);
                wb.EnvSetValue(key + "AutoEndConstruct", AutoEndConstruct);
                wb.EnvSetValue(key + "MarginIndicators", MarginIndicators);
                wb.EnvSetValue(key + "FunctionSeparators", FunctionSeparators);
                wb.EnvSetValue(key + "SyntaxHelp", SyntaxHelp);
                wb.EnvSetValue(key + "SyntaxHelpBelowLine", SyntaxHelpBelowLine);
                wb.EnvSetValue(key + "TabStops", TabStops);
                wb.EnvSetValue(key + "FontName", Font.Name);
                wb.EnvSetValue(key + "FontSize", Font.Size);
                wb.EnvSetValue(key + "FontBold", Font.Bold);
            }

            /// <summary>
            /// Registry counterpart of Save(CWBCommon); CPreferences.Save calls only this method.
            /// </summary>
            public void Save()
            {
                Utils.SetUserRegistryValue("Editor", "AutoIndent", AutoIndent);
                Utils.SetUserRegistryValue("Editor", "AutoEndConstruct", AutoEndConstruct);
                Utils.SetUserRegistryValue("Editor", "MarginIndicators", MarginIndicators);
                Utils.SetUserRegistryValue("Editor", "FunctionSeparators", FunctionSeparators);
                Utils.SetUserRegistryValue("Editor", "SyntaxHelp", SyntaxHelp);
                Utils.SetUserRegistryValue("Editor", "SyntaxHelpBelowLine", SyntaxHelpBelowLine);
                Utils.SetUserRegistryValue("Editor", "TabStops", TabStops);
                Utils.SetUserRegistryValue("Editor", "FontName", Font.Name);
                Utils.SetUserRegistryValue("Editor", "FontSize", Font.Size);
                Utils.SetUserRegistryValue("Editor", "FontBold", Font.Bold);
            }

        }

        /// <summary>
        /// Grid and snap settings. Both loaders default to an 8 by 8 grid with snapping on. This
        /// section needs no back-reference.
        /// </summary>
        public class CGUIBuilderPrefs
        {

            public bool SnapToLines;
            public int GridHeight;
            public int GridWidth;

            public void Load(CWBCommon wb)
            {
                string key = "GUIBuilder/";
                SnapToLines = wb.EnvGetValue(key + "SnapToLines", true);
                GridHeight = wb.EnvGetValue(key + "GridHeight", 8);
                GridWidth = wb.EnvGetValue(key + "GridWidth", 8);
            }

            public void Load()
            {
                SnapToLines = Utils.GetUserRegistryValue("GUIBuilder", "SnapToLines", true);
                GridHeight = Utils.GetUserRegistryValue("GUIBuilder", "GridHeight", 8);
                GridWidth = Utils.GetUserRegistryValue("GUIBuilder", "GridWidth", 8);
            }

            public void Save(CWBCommon wb)
            {
                string key = "GUIBuilder/";

                wb.EnvSetValue(key + "SnapToLines", SnapToLines);
                wb.EnvSetValue(key + "GridHeight", GridHeight);
                wb.EnvSetValue(key + "GridWidth", GridWidth);
            }

            public void Save()
            {
                Utils.SetUserRegistryValue("GUIBuilder", "SnapToLines", SnapToLines);
                Utils.SetUserRegistryValue("GUIBuilder", "GridHeight", GridHeight);
                Utils.SetUserRegistryValue("GUIBuilder", "GridWidth", GridWidth);
            }
        }

        /// <summary>
        /// LangID uses -1 in both loaders to mean "not stored"; DefaultLangID comes from the
        /// machine registry.
        /// </summary>
        public class CLanguagePrefs
        {
            public int LangID;
            public int DefaultLangID;

            /// <summary>
            /// DefaultLangID is read from the machine registry (0 if absent), and LangID from the
            /// file. When the file has no LangID, the default is used and written to the user
            /// registry, not to the file. For example, with a machine default of 2 and no file
            /// entry, LangID becomes 2 and the user registry gets LangID = 2.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "Language/";
                this.DefaultLangID =
                    Utils.GetMachineRegistryValue("Language", "DefaultLangID", 0);
                int langID = wb.EnvGetValue(key + "LangID", -1);
                this.LangID = langID;
                if (langID == -1)
                {
                    int temp = this.DefaultLangID;
                    this.LangID = temp;
                    Utils.SetUserRegistryValue("Language", "LangID", temp);
                }
            }

            /// <summary>
            /// Same as the file overload, but LangID comes from the user registry. Writing the
            /// default back means the next Load finds a value. A stored -1 is treated the same as a
            /// missing one.
            /// </summary>
            public void Load()
            {
                this.DefaultLangID =
                    Utils.GetMachineRegistryValue("Language", "DefaultLangID", 0);
                int langID = Utils.GetUserRegistryValue("Language", "LangID", -1);
                this.LangID = langID;
                if (langID == -1)
                {
                    int temp = this.DefaultLangID;
                    this.LangID = temp;
                    Utils.SetUserRegistryValue("Language", "LangID", temp);
                }
            }

            /// <summary>
            /// Writes only LangID; DefaultLangID is not written.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                string key = "Language/";

                wb.EnvSetValue(key + "LangID", LangID);
            }

            public void Save()
            {
                Utils.SetUserRegistryValue("Language", "LangID", LangID);
            }
        }

        /// <summary>
        /// Printing font. Its registry Load falls back to Editor.DefaultFont through the
        /// back-reference.
        /// </summary>
        public class CPrintingPrefs
        {
            public CPreferences Preferences;
            public CMyFont Font;

            public CPrintingPrefs()
            {
                Font = new CMyFont();
            }

            /// <summary>
            /// The font name defaults to empty, with no fallback to the editor font.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "Printing/";
                wb.EnvGetValue(key + "FontName", "", ref Font.Name);
                Font.Size = wb.EnvGetValue(key + "FontSize", 10.0f);
                Font.Bold = wb.EnvGetValue(key + "FontBold", false);
            }

            /// <summary>
            /// With no stored name, the editor's DefaultFont is copied field by field and saved at
            /// once, so later loads read the stored name.
            /// </summary>
            public void Load()
            {
                CMyFont font;
                string fontName;

                fontName = Utils.GetUserRegistryValue("Printing", "FontName", "");
                if (fontName == "")
                {
                    font = Preferences.Editor.DefaultFont;
                    Font.Bold = font.Bold;
                    Font.Name = font.Name;
                    Font.Size = font.Size;
                    Save();
                }
                else
                {
                    Font.Name = fontName;
                    Font.Size = Utils.GetUserRegistryValue("Printing", "FontSize", 10.0f);
                    Font.Bold = Utils.GetUserRegistryValue("Printing", "FontBold", false);
                }
            }

            public void Save(CWBCommon wb)
            {
                string key = "Printing/";

                wb.EnvSetValue(key + "FontName", Font.Name);
                wb.EnvSetValue(key + "FontSize", Font.Size);
                wb.EnvSetValue(key + "FontBold", Font.Bold);
            }

            public void Save()
            {
                Utils.SetUserRegistryValue("Printing", "FontName", Font.Name);
                Utils.SetUserRegistryValue("Printing", "FontSize", Font.Size);
                Utils.SetUserRegistryValue("Printing", "FontBold", Font.Bold);
            }
        }

        /// <summary>
        /// Robot manager flags plus 16 jog button orientation values, stored under the
        /// "RobotManager" section.
        /// </summary>
        public class CRobotMgrPrefs
        {
            public int DisplayMode;
            public bool DialogOnly;
            /// <summary>
            /// Always 16 elements from the constructor; the elements map to the keys
            /// JogButtonOrientation0 through JogButtonOrientation15.
            /// </summary>
            public int[] m_jogButtonOrientation;
            public bool ConfirmTeach;
            public bool EnableMotionCommands;
            public bool PromptNewPointInfo;

            public CRobotMgrPrefs()
            {
                m_jogButtonOrientation = new int[16];
            }

            /// <summary>
            /// IndexerName makes this indexer appear to other .NET languages under the name
            /// JogButtonOrientation. The index is 1-based: index 1 reads element 0 and index 16
            /// reads element 15, while 0 or 17 throw IndexOutOfRangeException.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("JogButtonOrientation")]
            public int this[int index]
            {
                get
                {
                    return m_jogButtonOrientation[index - 1];
                }
                set
                {
                    m_jogButtonOrientation[index - 1] = value;
                }
            }

            /// <summary>
            /// Each key is built by appending the number, for example
            /// "RobotManager/JogButtonOrientation0" up to "...15", with a default of 0. DisplayMode
            /// is not read from the file.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                int i;
                string key = "RobotManager/";

                ConfirmTeach = wb.EnvGetValue(key + "ConfirmTeach", true);
                EnableMotionCommands = wb.EnvGetValue(key + "EnableMotionCommands", true);
                PromptNewPointInfo = wb.EnvGetValue(key + "PromptNewPointInfo", true);
                for (i = 0; i < 16; i++)
                {
                    m_jogButtonOrientation[i] =
                        wb.EnvGetValue(key + "JogButtonOrientation" + i, 0);
                }
            }

            /// <summary>
            /// DialogOnly is reset to false on every load and is not stored in either the registry
            /// or the file. DisplayMode defaults to 0.
            /// </summary>
            public void Load()
            {
                int i;

                DisplayMode = Utils.GetUserRegistryValue("RobotManager", "DisplayMode", 0);
                DialogOnly = false;
                ConfirmTeach = Utils.GetUserRegistryValue("RobotManager", "ConfirmTeach",
                        true);
                EnableMotionCommands =
                    Utils.GetUserRegistryValue("RobotManager", "EnableMotionCommands", true);
                PromptNewPointInfo =
                    Utils.GetUserRegistryValue("RobotManager", "PromptNewPointInfo", true);

                for (i = 0; i < 16; i++)
                {
                    m_jogButtonOrientation[i] = Utils.GetUserRegistryValue("RobotManager",
                            "JogButtonOrientation" + i, 0);
                }
            }

            /// <summary>
            /// Writes DisplayMode, two of the three flags and all 16 orientations;
            /// PromptNewPointInfo is not written.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                int i;
                string key = "RobotManager/";

                wb.EnvSetValue(key + "DisplayMode", DisplayMode);
                wb.EnvSetValue(key + "ConfirmTeach", ConfirmTeach);
                wb.EnvSetValue(key + "EnableMotionCommands", EnableMotionCommands);

                for (i = 0; i < 16; i++)
                {
                    wb.EnvSetValue(key + "JogButtonOrientation" + i, m_jogButtonOrientation[i]);
                }
            }

            /// <summary>
            /// Registry counterpart of Save(CWBCommon), with the same values and key names.
            /// </summary>
            public void Save()
            {
                int i;

                Utils.SetUserRegistryValue("RobotManager", "DisplayMode", DisplayMode);
                Utils.SetUserRegistryValue("RobotManager", "ConfirmTeach", ConfirmTeach);
                Utils.SetUserRegistryValue("RobotManager", "EnableMotionCommands",
                        EnableMotionCommands);

                for (i = 0; i < 16; i++)
                {
                    Utils.SetUserRegistryValue("RobotManager", "JogButtonOrientation" + i,
                            m_jogButtonOrientation[i]);
                }
            }
        }

        /// <summary>
        /// Run window options and font. Its registry Load falls back to Editor.DefaultFont.
        /// </summary>
        public class CRunWindowPrefs
        {
            public CPreferences Preferences;
            public bool AllowMultipleStarts;
            public bool ConfirmStart;
            public bool ClearOnStart;
            public bool DisplayVision;
            public bool ShowForms;
            /// <summary>
            /// Initialised to 0.75 by the constructor, which is also the default used by both
            /// loaders.
            /// </summary>
            public double VideoScale;
            public CMyFont Font;

            /// <summary>
            /// These starting values match the defaults the loaders use, so an object that has not
            /// been loaded behaves like one loaded from an empty store.
            /// </summary>
            public CRunWindowPrefs()
            {
                Font = new CMyFont();
                AllowMultipleStarts = false;
                ConfirmStart = true;
                ClearOnStart = true;
                ShowForms = true;
                DisplayVision = false;
                VideoScale = 0.75;
            }

            /// <summary>
            /// AllowMultipleStarts is not read from the file and keeps its current value. The font
            /// name defaults to empty, with no editor fallback.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "RunWindow/";
                ConfirmStart = wb.EnvGetValue(key + "ConfirmStart", true);
                ClearOnStart = wb.EnvGetValue(key + "ClearOnStart", true);
                DisplayVision = wb.EnvGetValue(key + "DisplayVision", false);
                ShowForms = wb.EnvGetValue(key + "ShowForms", true);
                VideoScale = wb.EnvGetValue(key + "VideoScale", 0.75);
                wb.EnvGetValue(key + "FontName", "", ref Font.Name);
                Font.Size = wb.EnvGetValue(key + "FontSize", 10.0f);
                Font.Bold = wb.EnvGetValue(key + "FontBold", false);
            }

            /// <summary>
            /// Reads every option, including AllowMultipleStarts. With no stored font name, it
            /// copies Editor.DefaultFont and saves at once.
            /// </summary>
            public void Load()
            {
                CMyFont font;
                string fontName;

                AllowMultipleStarts =
                    Utils.GetUserRegistryValue("RunWindow", "AllowMultipleStarts", false);
                ConfirmStart = Utils.GetUserRegistryValue("RunWindow", "ConfirmStart", true);
                ClearOnStart = Utils.GetUserRegistryValue("RunWindow", "ClearOnStart", true);
                DisplayVision = Utils.GetUserRegistryValue("RunWindow", "DisplayVision", false);
                ShowForms = Utils.GetUserRegistryValue("RunWindow", "ShowForms", true);
                VideoScale = Utils.GetUserRegistryValue("RunWindow", "VideoScale", 0.75);
                fontName = Utils.GetUserRegistryValue("RunWindow", "FontName", "");
                if (fontName == "")
                {
                    font = Preferences.Editor.DefaultFont;
                    Font.Bold = font.Bold;
                    Font.Name = font.Name;
                    Font.Size = font.Size;
                    Save();
                }
                else
                {
                    Font.Name = fontName;
                    Font.Size = Utils.GetUserRegistryValue("RunWindow", "FontSize", 10.0f);
                    Font.Bold = Utils.GetUserRegistryValue("RunWindow", "FontBold", false);
                }
            }

            /// <summary>
            /// AllowMultipleStarts is not written to the file.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                string key = "RunWindow/";

                wb.EnvSetValue(key + "ConfirmStart", ConfirmStart);
                wb.EnvSetValue(key + "ClearOnStart", ClearOnStart);
                wb.EnvSetValue(key + "DisplayVision", DisplayVision);
                wb.EnvSetValue(key + "ShowForms", ShowForms);
                wb.EnvSetValue(key + "VideoScale", VideoScale);
                wb.EnvSetValue(key + "FontName", Font.Name);
                wb.EnvSetValue(key + "FontSize", Font.Size);
                wb.EnvSetValue(key + "FontBold", Font.Bold);
            }

            public void Save()
            {
                Utils.SetUserRegistryValue("RunWindow", "AllowMultipleStarts",
                        AllowMultipleStarts);
                Utils.SetUserRegistryValue("RunWindow", "ConfirmStart", ConfirmStart);
                Utils.SetUserRegistryValue("RunWindow", "ClearOnStart", ClearOnStart);
                Utils.SetUserRegistryValue("RunWindow", "DisplayVision", DisplayVision);
                Utils.SetUserRegistryValue("RunWindow", "ShowForms", ShowForms);
                // VideoScale is narrowed to float for the registry. 0.75 is exact in float, but a
                // value such as 0.1 loses precision in the narrowing.
                Utils.SetUserRegistryValue("RunWindow", "VideoScale", (float)VideoScale);
                Utils.SetUserRegistryValue("RunWindow", "FontName", Font.Name);
                Utils.SetUserRegistryValue("RunWindow", "FontSize", Font.Size);
                Utils.SetUserRegistryValue("RunWindow", "FontBold", Font.Bold);
            }
        }

        /// <summary>
        /// One display-mode integer, 0 by default in the constructor and in both loaders.
        /// </summary>
        public class CSimulatorPrefs
        {
            public int DisplayMode;

            public CSimulatorPrefs()
            {
                DisplayMode = 0;
            }

            public void Load(CWBCommon wb)
            {
                string key = "Simulator/";
                DisplayMode = wb.EnvGetValue(key + "DisplayMode", 0);
            }

            public void Load()
            {
                DisplayMode = Utils.GetUserRegistryValue("Simulator", "DisplayMode", 0);
            }

            public void Save(CWBCommon wb)
            {
                string key = "Simulator/";

                wb.EnvSetValue(key + "DisplayMode", DisplayMode);
            }

            public void Save()
            {
                Utils.SetUserRegistryValue("Simulator", "DisplayMode", DisplayMode);
            }
        }

        /// <summary>
        /// Start-up settings kept in the machine registry, with setters that record whether the
        /// auto-start or login values changed since the last Load or Save.
        /// </summary>
        public class CStartupPrefs
        {
            public beldaNor.EGUIMode GUIMode;
            public beldaNor.EStartMode StartMode;
            public string Password;
            bool m_autoStart;
            bool m_autoStartProgram;
            int m_autoStartDelay;
            /// <summary>
            /// Set by the AutoStart and CommandLine setters when a value differs; cleared by Load
            /// and Save.
            /// </summary>
            bool m_autoStartChanged;
            string m_commandLine;
            /// <summary>
            /// Holds EnableWindowsLogin as it was at the last Load or Save, so callers can compare
            /// it with the current value.
            /// </summary>
            bool m_prevEnableLogin;
            /// <summary>
            /// Set by the four login setters when a value differs; cleared by Load and Save.
            /// </summary>
            bool m_loginChanged;
            bool m_enableWindowsLogin;
            string m_winLoginName;
            string m_winLoginPassword;
            string m_winLoginDomain;

            public CStartupPrefs()
            {
                m_prevEnableLogin = false;
                m_autoStartChanged = false;
                m_loginChanged = false;
            }

            /// <summary>
            /// The flag is raised only when the new value differs, and it stays raised until Load
            /// or Save clears it, even if the value is later set back.
            /// </summary>
            public bool AutoStart
            {
                get
                {
                    return m_autoStart;
                }
                set
                {
                    if (m_autoStart != value)
                    {
                        m_autoStartChanged = true;
                    }
                    m_autoStart = value;
                }
            }
            /// <summary>
            /// Plain storage with no change tracking, unlike AutoStart and CommandLine.
            /// </summary>
            public int AutoStartDelay
            {
                get
                {
                    return m_autoStartDelay;
                }
                set
                {
                    m_autoStartDelay = value;
                }
            }
            public bool AutoStartProgram
            {
                get
                {
                    return m_autoStartProgram;
                }
                set
                {
                    m_autoStartProgram = value;
                }
            }
            /// <summary>
            /// Strings compare by value, so setting "" over null counts as a change.
            /// </summary>
            public string CommandLine
            {
                get
                {
                    return m_commandLine;
                }
                set
                {
                    if (m_commandLine != value)
                    {
                        m_autoStartChanged = true;
                    }
                    m_commandLine = value;
                }
            }
            /// <summary>
            /// Changing this, or any of the three login strings below, raises m_loginChanged.
            /// </summary>
            public bool EnableWindowsLogin
            {
                get
                {
                    return m_enableWindowsLogin;
                }
                set
                {
                    if (m_enableWindowsLogin != value)
                    {
                        m_loginChanged = true;
                    }
                    m_enableWindowsLogin = value;
                }
            }
            public string WinLoginName
            {
                get
                {
                    return m_winLoginName;
                }
                set
                {
                    if (m_winLoginName != value)
                    {
                        m_loginChanged = true;
                    }
                    m_winLoginName = value;
                }
            }
            public string WinLoginPassword
            {
                get
                {
                    return m_winLoginPassword;
                }
                set
                {
                    if (m_winLoginPassword != value)
                    {
                        m_loginChanged = true;
                    }
                    m_winLoginPassword = value;
                }
            }
            public string WinLoginDomain
            {
                get
                {
                    return m_winLoginDomain;
                }
                set
                {
                    if (m_winLoginDomain != value)
                    {
                        m_loginChanged = true;
                    }
                    m_winLoginDomain = value;
                }
            }

            /// <summary>
            /// GUIMode and StartMode are cast from stored integers with no range check. Each
            /// property setter raises its flag as loaded values replace the current ones, so both
            /// flags are cleared at the end, leaving nothing marked as changed right after a load.
            /// AutoStartDelay defaults to 10.
            /// </summary>
            public void Load()
            {
                this.GUIMode =
                    (EGUIMode)(Utils.GetMachineRegistryValue("Startup", "GUIMode", 0));
                this.StartMode =
                    (EStartMode)(Utils.GetMachineRegistryValue("Startup", "StartMode", 0));
                // AutoStart comes from whether the machine Run key holds a non-empty value under
                // that name, not from the Startup section.
                bool bValue = !string.IsNullOrEmpty(Utils.GetRegistryValue(
                        Microsoft.Win32.Registry.LocalMachine,
                        "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run",
                        "EPSONRC70", ""));
                this.AutoStart = bValue;
                this.AutoStartProgram =
                    Utils.GetMachineRegistryValue("Startup", "AutoStartProgram", false);
                this.AutoStartDelay =
                    Utils.GetMachineRegistryValue("Startup", "AutoStartDelay", 10);
                this.CommandLine = Utils.GetMachineRegistryValue("Startup", "CommandLine", "");
                this.Password = Utils.GetMachineRegistryValue("Startup", "Password", "");
                bool enableLogin = Utils.GetMachineRegistryValue("Startup",
                                    "EnableWindowsLogin", false);
                // Set before EnableWindowsLogin, so the baseline matches the loaded value.
                this.m_prevEnableLogin = enableLogin;
                this.EnableWindowsLogin = enableLogin;
                this.WinLoginName = Utils.GetMachineRegistryValue("Startup", "WinLoginName", "");
                this.WinLoginPassword =
                    Utils.GetMachineRegistryValue("Startup", "WinLoginPassword", "");
                this.WinLoginDomain =
                    Utils.GetMachineRegistryValue("Startup", "WinLoginDomain", "");
                this.m_autoStartChanged = false;
                this.m_loginChanged = false;
            }

            /// <summary>
            /// Writes the start-up settings back to the Startup section that Load reads.
            /// </summary>
            public bool Save()
            {
                // Null strings are written as "" through ??. AutoStart is not written here, and
                // the method returns true whenever it completes.
                Utils.SetMachineRegistryValue("Startup", "GUIMode", (int)this.GUIMode);
                Utils.SetMachineRegistryValue("Startup", "StartMode", (int)this.StartMode);
                Utils.SetMachineRegistryValue("Startup", "AutoStartProgram", this.AutoStartProgram);
                Utils.SetMachineRegistryValue("Startup", "AutoStartDelay", this.AutoStartDelay);
                Utils.SetMachineRegistryValue("Startup", "CommandLine", this.CommandLine ?? "");
                Utils.SetMachineRegistryValue("Startup", "Password", this.Password ?? "");
                Utils.SetMachineRegistryValue("Startup", "EnableWindowsLogin", this.EnableWindowsLogin);
                Utils.SetMachineRegistryValue("Startup", "WinLoginName", this.WinLoginName ?? "");
                Utils.SetMachineRegistryValue("Startup", "WinLoginPassword", this.WinLoginPassword ?? "");
                Utils.SetMachineRegistryValue("Startup", "WinLoginDomain", this.WinLoginDomain ?? "");
                // After writing, the current login state becomes the new baseline and both change
                // flags are cleared, matching the state after Load.
                this.m_prevEnableLogin = this.EnableWindowsLogin;
                this.m_autoStartChanged = false;
                this.m_loginChanged = false;
                return true;
            }
        }

        /// <summary>
        /// Workspace options, all stored under the "Workspace" section.
        /// </summary>
        public class CWorkspacePrefs
        {
            public bool AutoFileSave;
            public bool ShowConnectionToolbarButtons;
            public bool ShowShutdownDialog;
            public bool ShowTipOfDay;
            public bool StopCompileAfterOneError;
            /// <summary>
            /// Holds an ESessionStartMode value as an int; both loaders default to 2, which is
            /// LastAllFiles.
            /// </summary>
            public int SessionStartMode;

            /// <summary>
            /// Reads the six workspace values from "Workspace/" keys. Here
            /// ShowConnectionToolbarButtons defaults to false.
            /// </summary>
            public void Load(CWBCommon wb)
            {
                string key = "Workspace/";
                SessionStartMode = wb.EnvGetValue(key + "SessionStartMode", 2);
                AutoFileSave = wb.EnvGetValue(key + "AutoFileSave", true);
                ShowShutdownDialog = wb.EnvGetValue(key + "ShowShutdownDialog", false);
                ShowTipOfDay = wb.EnvGetValue(key + "ShowTipOfDay", true);
                StopCompileAfterOneError = wb.EnvGetValue(key + "StopCompileAfterOneError",
                        true);
                ShowConnectionToolbarButtons = wb.EnvGetValue(key +
                        "ShowConnectionToolbarButtons", false);
            }

            /// <summary>
            /// Reads the same six values from the registry. Here ShowConnectionToolbarButtons
            /// defaults to true.
            /// </summary>
            public void Load()
            {
                SessionStartMode = Utils.GetUserRegistryValue("Workspace", "SessionStartMode",
                        2);
                AutoFileSave = Utils.GetUserRegistryValue("Workspace", "AutoFileSave", true);
                ShowShutdownDialog = Utils.GetUserRegistryValue("Workspace", "ShowShutdownDialog",
                                false);
                ShowTipOfDay = Utils.GetUserRegistryValue("Workspace", "ShowTipOfDay", true);
                StopCompileAfterOneError = Utils.GetUserRegistryValue("Workspace",
                                        "StopCompileAfterOneError", true);
                ShowConnectionToolbarButtons =
                    Utils.GetUserRegistryValue("Workspace", "ShowConnectionToolbarButtons", true);
            }

            /// <summary>
            /// Writes all six values that Load(CWBCommon) reads.
            /// </summary>
            public void Save(CWBCommon wb)
            {
                string key = "Workspace/";

                wb.EnvSetValue(key + "SessionStartMode", SessionStartMode);
                wb.EnvSetValue(key + "AutoFileSave", AutoFileSave);
                wb.EnvSetValue(key + "ShowShutdownDialog", ShowShutdownDialog);
                wb.EnvSetValue(key + "ShowTipOfDay", ShowTipOfDay);
                wb.EnvSetValue(key + "StopCompileAfterOneError", StopCompileAfterOneError);
                wb.EnvSetValue(key + "ShowConnectionToolbarButtons",
                        ShowConnectionToolbarButtons);
            }

            /// <summary>
            /// Registry counterpart of Save(CWBCommon), using the same value names.
            /// </summary>
            public void Save()
            {
                Utils.SetUserRegistryValue("Workspace", "SessionStartMode", SessionStartMode);
                Utils.SetUserRegistryValue("Workspace", "AutoFileSave", AutoFileSave);
                Utils.SetUserRegistryValue("Workspace", "ShowShutdownDialog", ShowShutdownDialog);
                Utils.SetUserRegistryValue("Workspace", "ShowTipOfDay", ShowTipOfDay);
                Utils.SetUserRegistryValue("Workspace", "StopCompileAfterOneError",
                        StopCompileAfterOneError);
                Utils.SetUserRegistryValue("Workspace", "ShowConnectionToolbarButtons",
                        ShowConnectionToolbarButtons);
            }
        }
    }
}

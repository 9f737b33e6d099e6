// Stands in for SpelParser70Lib.SpelParserClass, the SPEL robot language parser and compiler:
// a small working replacement that tokenises SPEL lines, normalises keyword case, colours lines
// with the program editor's "`cfN text`cf0 " markup, checks statements and block structure,
// compiles program files into object files and links the project's functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SpelParser70Lib
{
    public class SpelParserClass : IDisposable
    {
        // Colour numbers of the editor markup (see ProgEdit70.Colors).
        private const int CL_DEFAULT = 0;
        private const int CL_ERROR = 2;
        private const int CL_COMMENT = 3;
        private const int CL_KEYWORD = 4;
        private const int CL_STRING = 6;

        public const int ERR_SYNTAX = 3100;
        public const int ERR_STRING = 3101;
        public const int ERR_BLOCK = 3102;
        public const int ERR_DUPFUNC = 3103;
        public const int ERR_NOFUNC = 3104;
        public const int ERR_OUTSIDE = 3105;
        public const int ERR_PARENS = 3106;
        public const int ERR_FILE = 3107;

        private static readonly string[] s_keywords = {
            "Abs", "Accel", "AccelS", "Agl", "All", "And", "Arc", "Arc3", "Arm", "ArmSet", "As", "Atan", "Atan2",
            "Boolean", "Brake", "Byte", "ByRef", "Call", "Case", "Chr$", "Close", "CloseCom", "CloseNet",
            "Cont", "Cos", "CurPos", "CX", "CY", "CZ", "CU", "CV", "CW", "Date$", "Default", "Dist", "Do",
            "Double", "Else", "ElseIf", "EndIf", "Era", "Erase", "Erl", "Err", "ErrMsg$", "Error", "Ert",
            "Exit", "False", "Fend", "FGRun", "Fine", "Fix", "For", "Function", "Global", "Go", "GoSub", "GoTo",
            "Halt", "Here", "Hex$", "High", "Home", "If", "In", "Inertia", "Input", "Int", "Int32",
            "Int64", "Integer", "Jump", "JS", "LCase$", "Left$", "Len", "Limz", "Line", "LoadPoints", "Local",
            "Lof", "Long", "Loop", "Low", "LTrim$", "MemOff", "MemIn", "MemInW", "MemOn", "MemOut", "MemOutW", "MemSw", "Mid$", "Mod", "Motor",
            "Move", "Next", "Not", "Off", "On", "OnErr", "Open", "OpenCom", "OpenNet", "Or", "Oport",
            "Out", "Pallet", "Pass", "Pause", "PList", "Point", "Power", "Preserve", "Print", "Pulse",
            "Quit", "Read", "Real", "RealPos", "Redim", "Reset", "Resume", "Return", "Right$", "Robot", "RTrim$",
            "SavePoints", "Select", "Send", "Sense", "SFree", "Short", "Signal", "Sin", "SLock", "Speed",
            "SpeedS", "Sqr", "Stat", "Step", "Str$", "String", "Sw", "SyncLock", "SyncUnlock", "Tan",
            "TaskState", "TC", "TCLim", "TCSpeed", "Then", "Till", "Time$", "TLSet", "Tmr", "TmReset", "To", "Tool", "Trap",
            "Trim$", "True", "TW", "UByte", "UCase$", "UInt32", "UInt64", "Until", "UShort", "Val", "VGet",
            "VRun", "VSet", "Wait", "WaitNet", "Weight", "Wend", "While", "Write", "Xor", "Xqt", "XY", "ZeroFlg"
        };

        // Statement keywords that may start a line.
        private static readonly string[] s_statements = {
            "Accel", "AccelS", "Arc", "Arc3", "Arm", "ArmSet", "Boolean", "Brake", "Byte", "Call", "Case",
            "Close", "CloseCom", "CloseNet", "Cont", "Default", "Do", "Double", "Else", "ElseIf", "EndIf",
            "Erase", "Error", "Exit", "Fend", "FGRun", "Fine", "For", "Function", "Global", "Go", "GoSub", "GoTo",
            "Halt", "Here", "Home", "If", "Inertia", "Input", "Int32", "Int64", "Integer", "Jump", "Limz",
            "Line", "LoadPoints", "Local", "Long", "Loop", "MemOff", "MemOn", "MemOut", "MemOutW", "Motor", "Move", "Next",
            "Off", "On", "OnErr", "Open", "OpenCom", "OpenNet", "Oport", "Out", "Pallet", "Pass", "Pause",
            "Power", "Print", "Pulse", "Quit", "Read", "Real", "Redim", "Reset", "Resume", "Return", "Robot",
            "SavePoints", "Select", "Send", "SFree", "Short", "Signal", "SLock", "Speed", "SpeedS",
            "String", "SyncLock", "SyncUnlock", "TC", "TCLim", "TCSpeed", "TLSet", "TmReset", "Tool", "Trap", "UByte", "UInt32",
            "UInt64", "UShort", "VGet", "VRun", "VSet", "Wait", "WaitNet", "Weight", "Wend", "While",
            "Write", "Xqt"
        };

        private static readonly string[] s_types = {
            "Boolean", "Byte", "Double", "Int32", "Int64", "Integer", "Long", "Real", "Short", "String",
            "UByte", "UInt32", "UInt64", "UShort"
        };

        private static readonly string[] s_versions = { "7.0.0", "7.1.0", "7.2.0", "7.3.0", "7.4.0" };

        private static readonly Dictionary<string, string> s_keywordCase = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> s_statementSet = new HashSet<string>(s_statements, StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> s_typeSet = new HashSet<string>(s_types, StringComparer.OrdinalIgnoreCase);

        static SpelParserClass()
        {
            foreach (string k in s_keywords)
            {
                s_keywordCase[k] = k;
            }
        }

        private class SFunc
        {
            public int Index;
            public string Name;
            public string FileName;
            public int StartLine;
            public int EndLine;
            public string Params;
        }

        private class SError
        {
            public int Number;
            public int Line;
            public string FileName;
            public string Message;
        }

        private class SToken
        {
            public char Kind;     // 'w' word, 'n' number, 's' string, 'c' comment, 'o' operator, ' ' blank, '#' directive
            public string Text;
        }

        private Dictionary<string, List<SFunc>> m_fileFuncs = new Dictionary<string, List<SFunc>>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, List<string>> m_fileGlobals = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, List<string[]>> m_fileCalls = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
        private List<SFunc> m_funcs = new List<SFunc>();
        private List<SError> m_errors = new List<SError>();
        private string[] m_programFiles = new string[0];
        private string[] m_includeFiles = new string[0];
        private string[] m_pointLabels = new string[0];

        /// <summary>Folder of the project files, ending with a backslash.</summary>
        public string ProjectDir = "";
        /// <summary>Language version the compiler emulates; empty for the current one.</summary>
        public string EmulatedVersion2 = "";
        /// <summary>The project's user error label file.</summary>
        public string ErrLabelFile = "";

        public string[] EmulatedVersions
        {
            get { return (string[])s_versions.Clone(); }
        }

        public int ErrorCount
        {
            get { return this.m_errors.Count; }
        }

        public void Dispose()
        {
            this.m_funcs.Clear();
            this.m_fileFuncs.Clear();
        }

        // ---------------------------------------------------------------- project

        public void SetProgramFiles(string[] fileNames)
        {
            this.m_programFiles = fileNames ?? new string[0];
            foreach (string key in new List<string>(this.m_fileFuncs.Keys))
            {
                if (Array.FindIndex(this.m_programFiles, f => string.Compare(f, key, true) == 0) < 0 &&
                    Array.FindIndex(this.m_includeFiles, f => string.Compare(f, key, true) == 0) < 0)
                {
                    this.m_fileFuncs.Remove(key);
                    this.m_fileGlobals.Remove(key);
                    this.m_fileCalls.Remove(key);
                }
            }
        }

        public void SetIncludeFiles(string[] fileNames)
        {
            this.m_includeFiles = fileNames ?? new string[0];
            foreach (string inc in this.m_includeFiles)
            {
                this.Scan(inc, true, false);
            }
        }

        public void SetPointLabels(string[] labels)
        {
            this.m_pointLabels = labels ?? new string[0];
        }

        /// <summary>
        /// Reads the functions and globals of a program file without compiling it, so names are
        /// known before the first build.
        /// </summary>
        public void ScanFile(string fileName)
        {
            this.Scan(fileName, false, false);
            this.Link(false);
        }

        public void ClearErrors()
        {
            this.m_errors.Clear();
        }

        public void GetError(int index, ref int errNumber, ref int lineNumber, ref string fileName, ref string message)
        {
            SError e = this.m_errors[index];
            errNumber = e.Number;
            lineNumber = e.Line;
            fileName = e.FileName;
            message = e.Message;
        }

        /// <summary>
        /// Compiles one program file of the project into its object file (name.obj). Returns true
        /// when the file compiled without errors; errors are kept for GetError.
        /// </summary>
        public bool Compile(string fileName)
        {
            int before = this.m_errors.Count;
            List<string> source = this.Scan(fileName, false, true);
            if (source == null)
            {
                return false;
            }
            if (this.m_errors.Count > before)
            {
                return false;
            }
            StringBuilder obj = new StringBuilder();
            obj.Append("SPEL70OBJ ").Append(string.IsNullOrEmpty(this.EmulatedVersion2) ? s_versions[s_versions.Length - 1] : this.EmulatedVersion2).Append("\r\n");
            obj.Append("FILE ").Append(fileName).Append("\r\n");
            foreach (SFunc f in this.m_fileFuncs[fileName])
            {
                obj.AppendFormat("FUNC {0} {1} {2} {3}\r\n", f.Name, f.StartLine, f.EndLine, f.Params);
            }
            obj.Append("SOURCE\r\n");
            foreach (string line in source)
            {
                obj.Append(line).Append("\r\n");
            }
            string objPath = this.ProjectDir + Path.ChangeExtension(fileName, ".obj");
            File.WriteAllText(objPath, obj.ToString(), Encoding.Default);
            return true;
        }

        /// <summary>
        /// Links the functions of all compiled files: numbers them in project order and reports
        /// functions defined twice and calls to functions that are not defined.
        /// </summary>
        public bool Link()
        {
            return this.Link(true);
        }

        private bool Link(bool report)
        {
            int before = this.m_errors.Count;
            this.m_funcs.Clear();
            Dictionary<string, SFunc> byName = new Dictionary<string, SFunc>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in this.m_programFiles)
            {
                List<SFunc> funcs;
                if (!this.m_fileFuncs.TryGetValue(file, out funcs))
                {
                    continue;
                }
                foreach (SFunc f in funcs)
                {
                    if (byName.ContainsKey(f.Name))
                    {
                        if (report)
                        {
                            this.AddError(ERR_DUPFUNC, f.StartLine, file, "Function " + f.Name + " is already defined in " + byName[f.Name].FileName + ".");
                        }
                        continue;
                    }
                    f.Index = this.m_funcs.Count + 1;
                    byName[f.Name] = f;
                    this.m_funcs.Add(f);
                }
            }
            if (report)
            {
                foreach (string file in this.m_programFiles)
                {
                    List<string[]> calls;
                    if (!this.m_fileCalls.TryGetValue(file, out calls))
                    {
                        continue;
                    }
                    foreach (string[] call in calls)
                    {
                        if (!byName.ContainsKey(call[0]))
                        {
                            this.AddError(ERR_NOFUNC, int.Parse(call[1]), file, "Function " + call[0] + " is not defined.");
                        }
                    }
                }
            }
            return this.m_errors.Count == before;
        }

        // ---------------------------------------------------------------- lines

        /// <summary>
        /// Checks one program line. lineOut gets the line with keywords in their proper case,
        /// fLineOut the coloured form. Returns 0 or the error number.
        /// </summary>
        public int CheckSyntax(string lineIn, string fileName, int lineNumber, ref string lineOut, ref string fLineOut)
        {
            return this.CheckLine(lineIn, false, ref lineOut, ref fLineOut);
        }

        /// <summary>Checks one line of an include file (directives, globals and comments).</summary>
        public int CheckIncSyntax(string lineIn, string fileName, int lineNumber, ref string lineOut, ref string fLineOut)
        {
            return this.CheckLine(lineIn, true, ref lineOut, ref fLineOut);
        }

        /// <summary>
        /// Checks condition expressions, one a line. lines and fLines get the normalised and
        /// coloured lines joined by CR LF; haveError tells whether any line is wrong.
        /// </summary>
        public int CheckConditionSyntax(string text, ref string lines, ref string fLines, ref bool haveError)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder fsb = new StringBuilder();
            int result = 0;
            haveError = false;
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                List<SToken> tokens = Tokenise(raw);
                string err = null;
                int depth = 0;
                bool any = false;
                foreach (SToken t in tokens)
                {
                    if (t.Kind == 's' && (t.Text.Length < 2 || !t.Text.EndsWith("\""))) err = "string";
                    if (t.Text == "(") depth++;
                    if (t.Text == ")") depth--;
                    if (depth < 0) err = "parens";
                    if (t.Kind != ' ' && t.Kind != 'c') any = true;
                }
                if (depth != 0) err = "parens";
                if (err != null && any)
                {
                    haveError = true;
                    result = (err == "string") ? ERR_STRING : ERR_PARENS;
                }
                string norm = Normalise(tokens);
                if (sb.Length > 0)
                {
                    sb.Append("\r\n");
                    fsb.Append("\r\n");
                }
                sb.Append(norm);
                fsb.Append((err != null && any) ? Colour(CL_ERROR, norm) : Format(tokens));
            }
            lines = sb.ToString();
            fLines = fsb.ToString();
            return result;
        }

        // ---------------------------------------------------------------- lookups

        /// <summary>
        /// Lists the point labels that start with listName (all when it is empty); sorted when
        /// asked.
        /// </summary>
        public void GetEnumPointLabel(string listName, bool sorted, ref int count, ref object list)
        {
            List<string> result = new List<string>();
            foreach (string label in this.m_pointLabels)
            {
                if (string.IsNullOrEmpty(listName) || label.StartsWith(listName, StringComparison.OrdinalIgnoreCase))
                {
                    result.Add(label);
                }
            }
            if (sorted)
            {
                result.Sort(StringComparer.OrdinalIgnoreCase);
            }
            count = result.Count;
            list = result.ToArray();
        }

        /// <summary>
        /// Looks a function up by name. funcData gets the file name. Returns 0, or ERR_NOFUNC when
        /// the function is not known.
        /// </summary>
        public int GetFunctionNameInfo(string name, ref int funcIndex, ref string funcName, ref int startLine, ref int endLine, ref object funcData)
        {
            SFunc f = this.FindFunc(name);
            if (f == null)
            {
                return ERR_NOFUNC;
            }
            funcIndex = f.Index;
            funcName = f.Name;
            startLine = f.StartLine;
            endLine = f.EndLine;
            funcData = f.FileName;
            return 0;
        }

        /// <summary>Looks a function up by its link number.</summary>
        public bool GetFunctionIndexInfo(int funcIndex, ref string funcName, ref string fileName)
        {
            foreach (SFunc f in this.m_funcs)
            {
                if (f.Index == funcIndex)
                {
                    funcName = f.Name;
                    fileName = f.FileName;
                    return true;
                }
            }
            return false;
        }

        public string[] GetFunctionNames()
        {
            List<string> names = new List<string>();
            foreach (SFunc f in this.m_funcs)
            {
                names.Add(f.Name);
            }
            return names.ToArray();
        }

        /// <summary>The parameter list of a function as written, without parentheses.</summary>
        public string GetFunctionParams(string name)
        {
            SFunc f = this.FindFunc(name);
            return (f == null) ? "" : f.Params;
        }

        public string GetFunctionFile(string name)
        {
            SFunc f = this.FindFunc(name);
            return (f == null) ? "" : f.FileName;
        }

        public string[] GetGlobalVarNames()
        {
            List<string> names = new List<string>();
            foreach (string file in this.m_includeFiles)
            {
                AddGlobals(names, file);
            }
            foreach (string file in this.m_programFiles)
            {
                AddGlobals(names, file);
            }
            return names.ToArray();
        }

        /// <summary>Help topic of a SPEL keyword, 0 when the word is not a keyword.</summary>
        public int GetKeywordHelpID(string word)
        {
            int i = Array.FindIndex(s_keywords, k => string.Compare(k, word, true) == 0);
            return (i < 0) ? 0 : 20000 + i;
        }

        /// <summary>Short syntax help for a statement keyword or a project function.</summary>
        public string GetSyntaxHelp(string word)
        {
            SFunc f = this.FindFunc(word);
            if (f != null)
            {
                return f.Name + "(" + f.Params + ")";
            }
            string k;
            if (s_keywordCase.TryGetValue(word, out k) && s_statementSet.Contains(k))
            {
                return k;
            }
            return "";
        }

        // ---------------------------------------------------------------- internals

        private void AddGlobals(List<string> names, string file)
        {
            List<string> globals;
            if (this.m_fileGlobals.TryGetValue(file, out globals))
            {
                foreach (string g in globals)
                {
                    if (!names.Contains(g)) names.Add(g);
                }
            }
        }

        private SFunc FindFunc(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (SFunc f in this.m_funcs)
            {
                if (string.Compare(f.Name, name, true) == 0) return f;
            }
            foreach (List<SFunc> list in this.m_fileFuncs.Values)
            {
                foreach (SFunc f in list)
                {
                    if (string.Compare(f.Name, name, true) == 0) return f;
                }
            }
            return null;
        }

        private void AddError(int number, int line, string fileName, string message)
        {
            SError e = new SError();
            e.Number = number;
            e.Line = line;
            e.FileName = fileName;
            e.Message = message;
            this.m_errors.Add(e);
        }

        /// <summary>
        /// Reads a file, records its functions, globals and calls, and (when report is set) its
        /// errors. Returns the normalised lines, or null when the file cannot be read.
        /// </summary>
        private List<string> Scan(string fileName, bool include, bool report)
        {
            string path = this.ProjectDir + fileName;
            string[] lines;
            try
            {
                lines = File.ReadAllText(path, Encoding.Default).Replace("\r\n", "\n").Split('\n');
            }
            catch (Exception ex)
            {
                if (report)
                {
                    this.AddError(ERR_FILE, 0, fileName, ex.Message);
                }
                return null;
            }
            if (lines.Length > 0 && lines[lines.Length - 1].Length == 0)
            {
                Array.Resize(ref lines, lines.Length - 1);
            }
            List<SFunc> funcs = new List<SFunc>();
            List<string> globals = new List<string>();
            List<string[]> calls = new List<string[]>();
            List<string> output = new List<string>();
            Stack<KeyValuePair<string, int>> blocks = new Stack<KeyValuePair<string, int>>();
            SFunc current = null;
            for (int i = 0; i < lines.Length; i++)
            {
                int lineNumber = i + 1;
                List<SToken> tokens = Tokenise(lines[i]);
                output.Add(Normalise(tokens));
                string err = CheckTokens(tokens, include);
                if (err != null)
                {
                    if (report) this.AddError(err == "string" ? ERR_STRING : (err == "parens" ? ERR_PARENS : ERR_SYNTAX), lineNumber, fileName, "Syntax error: " + lines[i].Trim());
                    continue;
                }
                List<SToken> words = Significant(tokens);
                if (words.Count == 0)
                {
                    continue;
                }
                string first = words[0].Text;
                if (current == null && !include && !IsAllowedOutside(first))
                {
                    if (report) this.AddError(ERR_OUTSIDE, lineNumber, fileName, "Statement outside of a function: " + lines[i].Trim());
                    continue;
                }
                if (Eq(first, "Global"))
                {
                    for (int w = 1; w < words.Count; w++)
                    {
                        if (words[w].Kind == 'w' && !s_typeSet.Contains(words[w].Text) && !Eq(words[w].Text, "Preserve") &&
                            (w + 1 >= words.Count || words[w + 1].Text == "," || words[w + 1].Text == "("))
                        {
                            globals.Add(words[w].Text);
                        }
                    }
                    continue;
                }
                if (Eq(first, "Function"))
                {
                    if (current != null)
                    {
                        if (report) this.AddError(ERR_BLOCK, lineNumber, fileName, "Fend expected before Function.");
                    }
                    current = new SFunc();
                    current.Name = (words.Count > 1) ? words[1].Text : "";
                    current.FileName = fileName;
                    current.StartLine = lineNumber;
                    current.Params = ParamText(lines[i]);
                    funcs.Add(current);
                    blocks.Clear();
                    continue;
                }
                if (Eq(first, "Fend"))
                {
                    if (current == null)
                    {
                        if (report) this.AddError(ERR_BLOCK, lineNumber, fileName, "Fend without Function.");
                        continue;
                    }
                    if (blocks.Count > 0 && report)
                    {
                        KeyValuePair<string, int> open = blocks.Peek();
                        this.AddError(ERR_BLOCK, open.Value, fileName, open.Key + " is not closed.");
                    }
                    current.EndLine = lineNumber;
                    current = null;
                    blocks.Clear();
                    continue;
                }
                if ((Eq(first, "Call") || Eq(first, "Xqt")) && words.Count > 1)
                {
                    // "Call f(...)", "Xqt f" or "Xqt 2, f": the first name after the keyword.
                    SToken target = words.Find(t => t != words[0] && t.Kind == 'w');
                    if (target != null)
                    {
                        calls.Add(new string[] { target.Text, lineNumber.ToString() });
                    }
                }
                string blockErr = Block(words, blocks, lineNumber);
                if (blockErr != null && report)
                {
                    this.AddError(ERR_BLOCK, lineNumber, fileName, blockErr);
                }
            }
            if (current != null && report)
            {
                this.AddError(ERR_BLOCK, current.StartLine, fileName, "Function " + current.Name + " has no Fend.");
                current.EndLine = lines.Length;
            }
            this.m_fileFuncs[fileName] = include ? new List<SFunc>() : funcs;
            this.m_fileGlobals[fileName] = globals;
            this.m_fileCalls[fileName] = calls;
            return output;
        }

        private static bool IsAllowedOutside(string first)
        {
            return Eq(first, "Global") || Eq(first, "Function") || first.StartsWith("#");
        }

        /// <summary>Keeps the stack of open blocks; returns an error text for a bad close.</summary>
        private static string Block(List<SToken> words, Stack<KeyValuePair<string, int>> blocks, int lineNumber)
        {
            string first = words[0].Text;
            string opener = null;
            string[] closes = null;
            if (Eq(first, "If"))
            {
                int then = words.FindIndex(t => Eq(t.Text, "Then"));
                // "If c Then stmt" on one line needs no EndIf.
                if (then < 0 || then == words.Count - 1) opener = "If";
            }
            else if (Eq(first, "For")) opener = "For";
            else if (Eq(first, "Do")) opener = "Do";
            else if (Eq(first, "While")) opener = "While";
            else if (Eq(first, "Select")) opener = "Select";
            else if (Eq(first, "EndIf")) closes = new string[] { "If" };
            else if (Eq(first, "Else") || Eq(first, "ElseIf"))
            {
                if (blocks.Count == 0 || blocks.Peek().Key != "If") return first + " without If.";
                return null;
            }
            else if (Eq(first, "Next")) closes = new string[] { "For" };
            else if (Eq(first, "Loop")) closes = new string[] { "Do" };
            else if (Eq(first, "Wend")) closes = new string[] { "While" };
            else if (Eq(first, "Send")) closes = new string[] { "Select" };
            if (opener != null)
            {
                blocks.Push(new KeyValuePair<string, int>(opener, lineNumber));
                return null;
            }
            if (closes != null)
            {
                if (blocks.Count == 0 || blocks.Peek().Key != closes[0])
                {
                    return first + " without " + closes[0] + ".";
                }
                blocks.Pop();
            }
            return null;
        }

        /// <summary>Checks the tokens of one line; returns null or "syntax", "string", "parens".</summary>
        private static string CheckTokens(List<SToken> tokens, bool include)
        {
            int depth = 0;
            foreach (SToken t in tokens)
            {
                if (t.Kind == 's' && (t.Text.Length < 2 || !t.Text.EndsWith("\""))) return "string";
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                if (depth < 0) return "parens";
            }
            if (depth != 0) return "parens";
            List<SToken> words = Significant(tokens);
            if (words.Count == 0) return null;
            SToken first = words[0];
            if (first.Kind == '#') return null;
            if (include)
            {
                return Eq(first.Text, "Global") ? null : "syntax";
            }
            if (first.Kind != 'w') return "syntax";
            if (s_statementSet.Contains(first.Text)) return null;
            if (words.Count >= 2)
            {
                // Label "name:", assignment "x = ...", element "a(i) = ...".
                if (words[1].Text == ":" && words.Count == 2) return null;
                if (words[1].Text == "=") return null;
                if (words[1].Text == "(")
                {
                    int d = 0;
                    for (int i = 1; i < words.Count; i++)
                    {
                        if (words[i].Text == "(") d++;
                        if (words[i].Text == ")") d--;
                        if (d == 0) return (i + 1 < words.Count && words[i + 1].Text == "=") ? null : "syntax";
                    }
                }
            }
            return "syntax";
        }

        private int CheckLine(string lineIn, bool include, ref string lineOut, ref string fLineOut)
        {
            List<SToken> tokens = Tokenise(lineIn ?? "");
            lineOut = Normalise(tokens);
            string err = CheckTokens(tokens, include);
            if (err != null)
            {
                fLineOut = Colour(CL_ERROR, lineOut);
                return (err == "string") ? ERR_STRING : ((err == "parens") ? ERR_PARENS : ERR_SYNTAX);
            }
            fLineOut = Format(tokens);
            return 0;
        }

        private static bool Eq(string a, string b)
        {
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static string ParamText(string line)
        {
            int open = line.IndexOf('(');
            int close = line.LastIndexOf(')');
            int comment = line.IndexOf('\'');
            if (open < 0 || close < open || (comment >= 0 && comment < open)) return "";
            return line.Substring(open + 1, close - open - 1).Trim();
        }

        private static List<SToken> Significant(List<SToken> tokens)
        {
            return tokens.FindAll(t => t.Kind != ' ' && t.Kind != 'c');
        }

        private static List<SToken> Tokenise(string line)
        {
            List<SToken> tokens = new List<SToken>();
            int i = 0;
            while (i < line.Length)
            {
                char c = line[i];
                int start = i;
                char kind;
                if (c == ' ' || c == '\t')
                {
                    while (i < line.Length && (line[i] == ' ' || line[i] == '\t')) i++;
                    kind = ' ';
                }
                else if (c == '\'')
                {
                    i = line.Length;
                    kind = 'c';
                }
                else if (c == '"')
                {
                    i++;
                    while (i < line.Length && line[i] != '"') i++;
                    if (i < line.Length) i++;
                    kind = 's';
                }
                else if (c == '#' && tokens.TrueForAll(t => t.Kind == ' '))
                {
                    i++;
                    while (i < line.Length && char.IsLetter(line[i])) i++;
                    kind = '#';
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < line.Length && (char.IsLetterOrDigit(line[i]) || line[i] == '_')) i++;
                    if (i < line.Length && line[i] == '$') i++;
                    kind = 'w';
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < line.Length && char.IsDigit(line[i + 1])) || (c == '&' && i + 1 < line.Length && char.ToUpper(line[i + 1]) == 'H'))
                {
                    i++;
                    while (i < line.Length && (char.IsLetterOrDigit(line[i]) || line[i] == '.')) i++;
                    kind = 'n';
                }
                else
                {
                    i++;
                    if (i < line.Length && ((c == '<' && (line[i] == '=' || line[i] == '>')) || (c == '>' && line[i] == '='))) i++;
                    kind = 'o';
                }
                SToken t = new SToken();
                t.Kind = kind;
                t.Text = line.Substring(start, i - start);
                tokens.Add(t);
            }
            return tokens;
        }

        private static string Normalise(List<SToken> tokens)
        {
            StringBuilder sb = new StringBuilder();
            foreach (SToken t in tokens)
            {
                string k;
                if (t.Kind == 'w' && s_keywordCase.TryGetValue(t.Text, out k))
                {
                    t.Text = k;
                }
                sb.Append(t.Text);
            }
            return sb.ToString();
        }

        private static string Colour(int colour, string text)
        {
            return string.Format("`cf{0:d} {1}`cf0 ", colour, text);
        }

        private static string Format(List<SToken> tokens)
        {
            StringBuilder sb = new StringBuilder();
            foreach (SToken t in tokens)
            {
                if (t.Kind == 'c') sb.Append(Colour(CL_COMMENT, t.Text));
                else if (t.Kind == 's') sb.Append(Colour(CL_STRING, t.Text));
                else if (t.Kind == '#' || (t.Kind == 'w' && s_keywordCase.ContainsKey(t.Text))) sb.Append(Colour(CL_KEYWORD, t.Text));
                else sb.Append(t.Text);
            }
            return sb.ToString();
        }
    }
}

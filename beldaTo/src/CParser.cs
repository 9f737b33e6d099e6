using System;
using System.Collections.Generic;

using beldaNor;
using SpelParser70Lib;

namespace beldaTo
{
    /// <summary>
    /// Holds the SPEL parser of the application and answers the questions the windows ask about
    /// the project's functions and globals through it.
    /// </summary>
    internal class CParser
    {
        public ecCore AppMain;
        public SpelParserClass SpelParser;
        /// <summary>
        /// Colour number (ProgEdit70.Colors) used for error messages in editor windows.
        /// </summary>
        public int ErrorColor = (int)ProgEdit70.Colors.red;

        public CParser(ecCore appMain)
        {
            this.AppMain = appMain;
            this.SpelParser = new SpelParserClass();
        }

        /// <summary>
        /// Returns the name and the program file of the function with link number funcID.
        /// </summary>
        public bool GetFuncInfo(int funcID, ref string funcName, ref string moduleName)
        {
            return this.SpelParser.GetFunctionIndexInfo(funcID, ref funcName, ref moduleName);
        }

        /// <summary>
        /// The parameter list of a function, as written in its Function statement.
        /// </summary>
        public string GetFuncParams(string funcName)
        {
            return this.SpelParser.GetFunctionParams(funcName);
        }

        /// <summary>
        /// The parameters of a function, e.g. "ByRef a() As Integer, b As Real" gives a (by
        /// reference, array, Integer) and b (Real).
        /// </summary>
        public SFuncParamInfo[] GetFuncParamsInfo(string funcName)
        {
            List<SFuncParamInfo> list = new List<SFuncParamInfo>();
            string text = this.SpelParser.GetFunctionParams(funcName);
            if (text.Length == 0)
            {
                return list.ToArray();
            }
            foreach (string param in text.Split(','))
            {
                string[] words = param.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                bool byRef = false;
                string name = "";
                EDataType type = EDataType.Integer;
                for (int i = 0; i < words.Length; i++)
                {
                    if (string.Compare(words[i], "ByRef", true) == 0)
                    {
                        byRef = true;
                    }
                    else if (string.Compare(words[i], "As", true) == 0 && i + 1 < words.Length)
                    {
                        try
                        {
                            type = (EDataType)Enum.Parse(typeof(EDataType), words[i + 1], true);
                        }
                        catch (ArgumentException)
                        {
                        }
                        i++;
                    }
                    else if (name.Length == 0)
                    {
                        name = words[i];
                    }
                }
                bool isArray = name.EndsWith("()");
                if (isArray)
                {
                    name = name.Substring(0, name.Length - 2);
                }
                if (name.EndsWith("$"))
                {
                    type = EDataType.String;
                }
                list.Add(new SFuncParamInfo(name, type, isArray, false, byRef));
            }
            return list.ToArray();
        }

        public string[] GetGlobalVarNames()
        {
            return this.SpelParser.GetGlobalVarNames();
        }

        /// <summary>
        /// The help topic of the keyword at the caret of an editor; false when it is no keyword.
        /// </summary>
        public bool GetHelpID(AxProgEdit70.AxProgedit editor, ref EHelpID helpID)
        {
            int id = this.SpelParser.GetKeywordHelpID(editor.GetWordAtCaret());
            if (id == 0)
            {
                return false;
            }
            helpID = (EHelpID)id;
            return true;
        }

        public void GetEmulatedVersions(ref string[] versions)
        {
            versions = this.SpelParser.EmulatedVersions;
        }

        /// <summary>
        /// The program file that defines a function, or an empty string.
        /// </summary>
        public string GetFileName(string funcName)
        {
            return this.SpelParser.GetFunctionFile(funcName);
        }
    }
}

using System;
using System.Windows.Forms;
using System.EnterpriseServices;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Microsoft.VisualC;
using System.Text.RegularExpressions;

namespace beldaTo
{
    internal class SIOLabel
    {
        public int Index;
        public string Label;
        public string Description;
    }

    internal class SWindow
    {
        public bool Opened;
        public int Left;
        public int Top;
        public int Width;
        public int Height;
        public FormWindowState WinState;

        /// <summary>
        /// All zeros with Opened false means no saved position, and a window state of Normal is
        /// assumed until one is loaded.
        /// </summary>
        public SWindow()
        {
            this.Height = 0;
            this.Width = 0;
            this.Top = 0;
            this.Left = 0;
            this.Opened = false;
            this.WinState = FormWindowState.Normal;
        }
    }

    #region CMyFont

    internal class CMyFont
    {
        public bool Bold;
        public string Name;
        public float Size;

        /// <summary>
        /// ** CMyFont:CMyFont **
        /// 
        /// Use this class to save a font for later
        /// comparison. It is also useful for 
        /// saving current fonts in an INI file.
        /// </summary>
        public CMyFont()
        {
        }

        /// <summary>
        /// ** CMyFont:Copy **
        /// 
        /// sets the attributs of this object with the 
        /// same attributes as the CMyFont object that's
        /// passed as parameter.
        /// </summary>
        /// <param name="src">CMyFont object with attributes</param>
        public void Copy(CMyFont src)
        {
            this.Bold = src.Bold;
            this.Name = src.Name;
            this.Size = src.Size;
        }

        /// <summary>
        /// ** CMyFont:HasSameValues **
        /// 
        /// Compares the attributes of this object with the
        /// ones that are passed as parameter. This checks to
        /// see whether the objects have the same values.
        /// </summary>
        /// <param name="src">CMyFont object with attributes</param>
        /// <returns>true if same</returns>
        public bool HasSameValues(CMyFont src)
        {
            // Name is compared by string value, so two objects with null names count as equal. The
            // sizes are compared exactly as floats, with no tolerance.
            return (this.Bold == src.Bold &&	this.Name == src.Name && this.Size == src.Size);
        }
    }
    #endregion

    //*****************************************************************************

    #region Csv

    /// <summary>
    /// ** Csv:Csv **
    /// 
    /// Used to read the contents of CSV file
    /// </summary>
    internal class Csv
    {
        public static string[] LineToArray(string line)
        {
            // Splits only on commas that are followed by an even number of double quotes, so a
            // comma inside a quoted field stays in that field. For example, a,"b,c",d gives a,
            // "b,c" and d. The quote characters are kept in the fields.
            Regex CSVParser = new Regex(",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");

            // An empty line gives one empty element, and a line with no commas comes back whole as
            // a single element.
            return CSVParser.Split(line);
        }
    }
    #endregion
}

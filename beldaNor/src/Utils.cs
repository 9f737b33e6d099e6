/*
 * Shared static helpers for settings, dialogs, display scaling, paths, IPv4 checks and colours.
 * Settings are read from a fixed key in the machine or user hive, with the section appended. Every
 * reader returns its default when the key or value is missing, unreadable or unparsable, and every
 * writer stores text. The static constructor reads the CV mode flags and then calls Initialize for
 * the remaining settings, so the first use of any member loads them. Display sizes scale against
 * 96 dpi, IPv4 text is packed into 32-bit numbers for the address checks, and RGB and HSV colours
 * are packed into one int.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace beldaNor
{
    /// <summary>
    /// Helpers shared by every program of the suite: settings in the registry, message boxes,
    /// display scaling, cursors, paths, IP addresses, colours and the run mode of the process.
    /// Settings live under SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\section, in
    /// HKEY_LOCAL_MACHINE (machine) or HKEY_CURRENT_USER (user), stored as text.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// Which controller generation the running program works with. CVMonitor sets the value 3,
        /// the process server RCPLUS_70.
        /// </summary>
        public enum ERCMode
        {
            RCPLUS_50 = 1,
            RCPLUS_60 = 2,
            RCPLUS_70 = 3,
        };

        public enum EEOLTerminatorTypes
        {
            etCR = 0,
            etLF = 1,
            etCR_LF = 2,
        };

        /// <summary>Window slot of the owner window, for SetWindowLong.</summary>
        public const int GWL_HWNDPARENT = -8;

        // Error codes of the IP address checks, shown through the error message file.
        public const int ERR_IP_ADDRESS = 7750;
        public const int ERR_IP_MASK = 7751;
        public const int ERR_IP_GATEWAY = 7752;
        public const int ERR_IP_DNS = 7753;

        /// <summary>
        /// Caption of every message box shown here.
        /// </summary>
        private const string PRODUCT_NAME = "MIVOLIX RC+ 7.0";
        /// <summary>
        /// Both hives use the same path below the hive root; a section name is appended after a
        /// backslash.
        /// </summary>
        private const string MACHINE_KEY = @"SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0";
        private const string USER_KEY = @"Software\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0";
        private const string CV_SECTION = "CV";

        /// <summary>
        /// Stays at the newest generation unless a program sets RCMode.
        /// </summary>
        private static ERCMode m_rcMode = ERCMode.RCPLUS_70;
        private static EStartMode m_startMode;
        private static bool m_cvMode;
        private static bool m_cvSlave;
        private static bool m_cvOnPC;
        private static bool m_cvDev;
        private static string m_cvModel = "";
        private static string m_cvSerial = "";
        private static string m_cvVersion = "";
        private static string m_cvVersionSuffix = "";
        /// <summary>
        /// The static constructor runs Initialize before any member can be read, so callers never
        /// see -1.
        /// </summary>
        private static int m_defaultLangID = -1;
        private static bool m_noScaling = false;
        /// <summary>
        /// 0 means not yet read; the first ScaleFactorX or ScaleFactorY read fills both.
        /// </summary>
        private static float m_scaleFactorX = 0;
        private static float m_scaleFactorY = 0;
        private static Color[] m_customColors = new Color[0];

        /// <summary>
        /// The CV mode flags come from the machine settings; a program that knows its mode sets
        /// them itself before Initialize.
        /// </summary>
        static Utils()
        {
            // Runs once, before the first use of Utils. The two mode flags are read here and not
            // in Initialize, so rerunning Initialize keeps any values a program has set.
            m_cvMode = GetMachineRegistryValue(CV_SECTION, "CVMode", false);
            m_cvSlave = GetMachineRegistryValue(CV_SECTION, "CVSlave", false);
            Initialize();
        }

        /// <summary>
        /// Reads the settings the mode properties expose: default language and the compact vision
        /// model, serial number, firmware version and development flags.
        /// </summary>
        public static void Initialize()
        {
            // Can be called again to reread these settings; a missing language setting gives 0.
            m_defaultLangID = GetMachineRegistryValue("Language", "DefaultLangID", 0);
            m_cvModel = GetMachineRegistryValue(CV_SECTION, "Model", "");
            m_cvSerial = GetMachineRegistryValue(CV_SECTION, "Serial", "");
            m_cvVersion = GetMachineRegistryValue(CV_SECTION, "Version", "");
            m_cvVersionSuffix = GetMachineRegistryValue(CV_SECTION, "VersionSuffix", "");
            m_cvOnPC = GetMachineRegistryValue(CV_SECTION, "OnPC", false);
            m_cvDev = GetMachineRegistryValue(CV_SECTION, "Dev", false);
        }

        //------------------------------------------------------------------
        // Run mode
        //------------------------------------------------------------------

        public static ERCMode RCMode
        {
            get { return m_rcMode; }
            set { m_rcMode = value; }
        }

        public static EStartMode StartMode
        {
            get { return m_startMode; }
            set { m_startMode = value; }
        }

        /// <summary>Number formats of the controller: a point as decimal mark whatever the user's locale.</summary>
        public static CultureInfo RCCulture
        {
            // A new object on each call. useUserOverride false ignores any user changes to the
            // en-US formats, so "0.5" always formats and parses with a point.
            get { return new CultureInfo("en-US", false); }
        }

        public static bool CVMode
        {
            get { return m_cvMode; }
            set { m_cvMode = value; }
        }

        public static bool CVSlave
        {
            get { return m_cvSlave; }
            set { m_cvSlave = value; }
        }

        public static bool CVOnPC
        {
            get { return m_cvOnPC; }
        }

        public static bool CVDev
        {
            get { return m_cvDev; }
        }

        public static string CVModel
        {
            get { return m_cvModel; }
        }

        public static string CVSerial
        {
            get { return m_cvSerial; }
        }

        public static string CVVersion
        {
            get { return m_cvVersion; }
        }

        public static string CVVersionSuffix
        {
            get { return m_cvVersionSuffix; }
        }

        public static int DefaultLangID
        {
            get { return m_defaultLangID; }
        }

        /// <summary>
        /// Code page of the default language, as CCaptions.LangID chooses it: 932 Japanese,
        /// 950 and 936 Chinese, 1252 otherwise.
        /// </summary>
        public static Encoding GetDefaultLangEncoding()
        {
            // Any other id, including the default 0, gives code page 1252, where every character
            // is one byte.
            switch (DefaultLangID)
            {
                case 1:
                    return Encoding.GetEncoding(932);
                case 4:
                    return Encoding.GetEncoding(950);
                case 5:
                    return Encoding.GetEncoding(936);
                default:
                    return Encoding.GetEncoding(1252);
            }
        }

        /// <summary>
        /// Counts bytes in the default language's code page; in 1252, "abc" gives 3.
        /// </summary>
        public static int GetNumOfBytesInString(string text)
        {
            return GetDefaultLangEncoding().GetByteCount(text);
        }

        public static StreamReader GetNewEncStreamReader(string path)
        {
            // The caller owns the reader and must dispose it.
            return new StreamReader(path, GetDefaultLangEncoding());
        }

        //------------------------------------------------------------------
        // Registry
        //------------------------------------------------------------------

        public static int GetMachineRegistryValue(string section, string name, int defValue)
        {
            // A DWORD value arrives as an int and is used as is. Text is parsed with the invariant
            // culture, so "50004" gives 50004, while "abc" or a missing value gives the default.
            return ToInt(ReadValue(Registry.LocalMachine, MACHINE_KEY, section, name), defValue);
        }

        public static string GetMachineRegistryValue(string section, string name, string defValue)
        {
            object value = ReadValue(Registry.LocalMachine, MACHINE_KEY, section, name);
            // Any stored value is turned into text; only a missing value gives the default, so a
            // stored empty string comes back as "".
            return value == null ? defValue : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static bool GetMachineRegistryValue(string section, string name, bool defValue)
        {
            // Accepts a DWORD (non-zero is true), "True"/"false" text, or number text such as "1".
            return ToBool(ReadValue(Registry.LocalMachine, MACHINE_KEY, section, name), defValue);
        }

        public static double GetMachineRegistryValue(string section, string name, double defValue)
        {
            // Parsed with the invariant culture, so a point is the decimal mark whatever the
            // locale; the float overloads narrow the same result.
            return ToDouble(ReadValue(Registry.LocalMachine, MACHINE_KEY, section, name), defValue);
        }

        public static float GetMachineRegistryValue(string section, string name, float defValue)
        {
            return (float)ToDouble(ReadValue(Registry.LocalMachine, MACHINE_KEY, section, name), defValue);
        }

        public static int GetUserRegistryValue(string section, string name, int defValue)
        {
            return ToInt(ReadValue(Registry.CurrentUser, USER_KEY, section, name), defValue);
        }

        public static string GetUserRegistryValue(string section, string name, string defValue)
        {
            object value = ReadValue(Registry.CurrentUser, USER_KEY, section, name);
            return value == null ? defValue : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static bool GetUserRegistryValue(string section, string name, bool defValue)
        {
            return ToBool(ReadValue(Registry.CurrentUser, USER_KEY, section, name), defValue);
        }

        public static double GetUserRegistryValue(string section, string name, double defValue)
        {
            return ToDouble(ReadValue(Registry.CurrentUser, USER_KEY, section, name), defValue);
        }

        public static float GetUserRegistryValue(string section, string name, float defValue)
        {
            return (float)ToDouble(ReadValue(Registry.CurrentUser, USER_KEY, section, name), defValue);
        }

        /// <summary>Values are stored as text; an enum is stored as its number.</summary>
        public static void SetMachineRegistryValue(string section, string name, object value)
        {
            WriteValue(Registry.LocalMachine, MACHINE_KEY, section, name, value);
        }

        public static void SetUserRegistryValue(string section, string name, object value)
        {
            WriteValue(Registry.CurrentUser, USER_KEY, section, name, value);
        }

        public static void DeleteUserRegistryKey(string section)
        {
            // Removes the section with all its subkeys; a missing section is no error.
            Registry.CurrentUser.DeleteSubKeyTree(USER_KEY + @"\" + section, false);
        }

        public static void DeleteMachineRegistryValue(string section, string name)
        {
            // Opened for writing; a missing section or value is ignored.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(MACHINE_KEY + @"\" + section, true))
            {
                if (key != null)
                    key.DeleteValue(name, false);
            }
        }

        /// <summary>Any key of any root, e.g. the Windows Run key.</summary>
        public static string GetRegistryValue(RegistryKey root, string subKey, string name, string defValue)
        {
            // Works outside the suite's key. Unlike ReadValue it catches nothing, and a DWORD
            // comes back as decimal text.
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defValue : value.ToString();
            }
        }

        private static object ReadValue(RegistryKey root, string baseKey, string section, string name)
        {
            // A null or empty section reads the base key itself. Any exception, such as denied
            // access, becomes null, so callers fall back to their defaults.
            string path = string.IsNullOrEmpty(section) ? baseKey : baseKey + @"\" + section;
            try
            {
                using (RegistryKey key = root.OpenSubKey(path))
                {
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void WriteValue(RegistryKey root, string baseKey, string section, string name, object value)
        {
            string path = string.IsNullOrEmpty(section) ? baseKey : baseKey + @"\" + section;
            // An enum is stored as its number, so a value of 2 is written as "2" rather than its
            // name. Every value is written as a string, null as "", and CreateSubKey creates a
            // missing path. Exceptions are not caught here.
            if (value is Enum)
                value = Convert.ToInt64(value);
            using (RegistryKey key = root.CreateSubKey(path))
            {
                key.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? "", RegistryValueKind.String);
            }
        }

        private static int ToInt(object value, int defValue)
        {
            int result;
            // A DWORD comes back boxed as an int.
            if (value is int)
                return (int)value;
            if (value != null && int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return defValue;
        }

        private static bool ToBool(object value, bool defValue)
        {
            bool result;
            int number;
            if (value == null)
                return defValue;
            if (value is int)
                return (int)value != 0;
            // bool.TryParse takes "true" or "False" in any case. The number parse that follows
            // uses the current culture.
            if (bool.TryParse(value.ToString(), out result))
                return result;
            if (int.TryParse(value.ToString(), out number))
                return number != 0;
            return defValue;
        }

        private static double ToDouble(object value, double defValue)
        {
            double result;
            if (value is int)
                return (int)value;
            if (value != null && double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return result;
            return defValue;
        }

        //------------------------------------------------------------------
        // Message boxes
        //------------------------------------------------------------------

        public static DialogResult MsgBox(string text)
        {
            return MessageBox.Show(text, PRODUCT_NAME, MessageBoxButtons.OK);
        }

        public static DialogResult MsgBox(string text, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, PRODUCT_NAME, MessageBoxButtons.OK, icon);
        }

        public static DialogResult MsgBox(string text, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, PRODUCT_NAME, buttons);
        }

        public static DialogResult MsgBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, PRODUCT_NAME, buttons, icon);
        }

        public static DialogResult MsgBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxOptions options)
        {
            // The first button is the default.
            return MessageBox.Show(text, PRODUCT_NAME, buttons, icon, MessageBoxDefaultButton.Button1, options);
        }

        public static DialogResult AskYesNo(string text)
        {
            return MessageBox.Show(text, PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult AskYesNoCancel(string text)
        {
            return MessageBox.Show(text, PRODUCT_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult AskRetryCancel(string text)
        {
            return MessageBox.Show(text, PRODUCT_NAME, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
        }

        /// <summary>Captions write a line break as the two characters \n.</summary>
        public static string ParseNewline(string text)
        {
            // "Line1\\nLine2" (a backslash and n) becomes two lines.
            return text.Replace("\\n", "\n");
        }

        //------------------------------------------------------------------
        // Display scaling: designs are laid out for 96 dpi
        //------------------------------------------------------------------

        public static bool NoScaling
        {
            get { return m_noScaling; }
            set { m_noScaling = value; }
        }

        public static float ScaleFactorX
        {
            get
            {
                // Read once, on first use; one ReadScreenDpi call fills both factors.
                if (m_scaleFactorX == 0)
                    ReadScreenDpi();
                return m_scaleFactorX;
            }
        }

        public static float ScaleFactorY
        {
            get
            {
                if (m_scaleFactorY == 0)
                    ReadScreenDpi();
                return m_scaleFactorY;
            }
        }

        private static void ReadScreenDpi()
        {
            // Set to 1 first, so a failed read leaves 1. That is non-zero, so the read is not
            // retried on every access.
            m_scaleFactorX = 1f;
            m_scaleFactorY = 1f;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // 96 dpi gives 1.0; 144 dpi gives 1.5.
                    m_scaleFactorX = g.DpiX / 96f;
                    m_scaleFactorY = g.DpiY / 96f;
                }
            }
            catch (Exception)
            {
                // No display: designs stay at their own size.
            }
        }

        public static int ScaleX(int x)
        {
            if (m_noScaling)
                return x;
            // At 1.5, x = 3 gives 4.5, which rounds away from zero to 5.
            return (int)Math.Round(x * ScaleFactorX, MidpointRounding.AwayFromZero);
        }

        public static int ScaleY(int y)
        {
            if (m_noScaling)
                return y;
            return (int)Math.Round(y * ScaleFactorY, MidpointRounding.AwayFromZero);
        }

        public static Point ScalePoint(int x, int y)
        {
            return new Point(ScaleX(x), ScaleY(y));
        }

        public static Point ScalePoint(Point pt)
        {
            return ScalePoint(pt.X, pt.Y);
        }

        public static Size ScaleSize(int width, int height)
        {
            return new Size(ScaleX(width), ScaleY(height));
        }

        public static Size ScaleSize(Size size)
        {
            return ScaleSize(size.Width, size.Height);
        }

        /// <summary>Back from display pixels to design pixels.</summary>
        public static Size ReverseScaleSize(int width, int height)
        {
            if (m_noScaling)
                return new Size(width, height);
            // At 1.5, a width of 150 gives back 100.
            return new Size((int)Math.Round(width / ScaleFactorX, MidpointRounding.AwayFromZero),
                (int)Math.Round(height / ScaleFactorY, MidpointRounding.AwayFromZero));
        }

        /// <summary>Scales a form or control laid out at 96 dpi to the screen, unless NoScaling is set.</summary>
        public static void MyPerformScaling(Control control)
        {
            // Control.Scale scales the control's location, size and children. At 96 dpi nothing is
            // done.
            if (m_noScaling || (ScaleFactorX == 1f && ScaleFactorY == 1f))
                return;
            control.Scale(new SizeF(ScaleFactorX, ScaleFactorY));
        }

        public static void CenterOnScreen(Form form)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            // Centres the form in the working area of the screen it is on, using integer halves. A
            // form larger than the area starts before the area's edge.
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
        }

        public static bool IsPointInConnectedDisplay(Point pt)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(pt))
                    return true;
            }
            return false;
        }

        public static bool IsThemeActive()
        {
            return Application.RenderWithVisualStyles;
        }

        public static void LoadPictureBoxImage(PictureBox picture, string path)
        {
            // Read through a copy so the file stays free.
            if (File.Exists(path))
            {
                using (Image image = Image.FromFile(path))
                {
                    picture.Image = new Bitmap(image);
                }
            }
            else
            {
                // A missing file clears the picture.
                picture.Image = null;
            }
        }

        //------------------------------------------------------------------
        // Windows, cursor, events
        //------------------------------------------------------------------

        public static void SetCursor(Cursor cursor)
        {
            Cursor.Current = cursor;
        }

        public static Cursor GetCursor()
        {
            return Cursor.Current;
        }

        public static void MyDoEvents()
        {
            Application.DoEvents();
        }

        /// <summary>Waits the given milliseconds while windows keep being served.</summary>
        public static void Delay(int milliseconds)
        {
            // Waits in 10 ms sleeps by the wall clock, handling window messages between them, so
            // input can run other handlers while it waits. Zero or a negative value returns at
            // once.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                MyDoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Only the owner-window slot is used: the window gets the other window as its owner, so it
        /// stays above it. Returns the previous owner's handle.
        /// </summary>
        public static int SetWindowLong(int hWnd, int index, int newLong)
        {
            // Only handles of forms in this process count. Any other handle or index returns 0 and
            // changes nothing. A newLong that is not a form sets the owner to null, removing the
            // owner.
            Form form = Control.FromHandle(new IntPtr(hWnd)) as Form;
            if (form == null || index != GWL_HWNDPARENT)
                return 0;
            int previous = form.Owner == null ? 0 : form.Owner.Handle.ToInt32();
            form.Owner = Control.FromHandle(new IntPtr(newLong)) as Form;
            return previous;
        }

        public static bool SetForegroundWindow(int hWnd)
        {
            // Only forms of this process can be activated; any other handle gives false.
            Form form = Control.FromHandle(new IntPtr(hWnd)) as Form;
            if (form == null)
                return false;
            form.Activate();
            return true;
        }

        public static int GetCurrentThreadId()
        {
            // This is the managed thread id, not the operating system's thread id.
            return Thread.CurrentThread.ManagedThreadId;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "SetDllDirectoryW")]
        private static extern bool NativeSetDllDirectory(string path);

        /// <summary>
        /// Native libraries are then found in the given folder. Mono finds them beside the program
        /// and on LD_LIBRARY_PATH, so there is nothing to do there.
        /// </summary>
        public static bool SetDllDirectory(string path)
        {
            // Off Windows, this returns true without calling into kernel32, so that import is
            // never resolved there.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return true;
            return NativeSetDllDirectory(path);
        }

        // No help viewer is installed with the suite: the help calls show nothing.
        public static void HtmlHelpDisplayContents(string helpFile)
        {
        }

        public static void HtmlHelpDisplayIndex(string helpFile)
        {
        }

        public static void HtmlHelpDisplayContext(string helpFile, int topicID)
        {
        }

        // Stand-in: the suite never restarts or shuts down the machine it runs on; the caller
        // closes the program afterwards as it does after a real request.
        public static void RebootWindows()
        {
        }

        public static void ShutdownWindows()
        {
        }

        //------------------------------------------------------------------
        // Text and paths
        //------------------------------------------------------------------

        public static bool IsAlpha(int c)
        {
            // ASCII letters only; accented letters give false.
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        public static bool IsAlphaNumeric(int c)
        {
            return IsAlpha(c) || (c >= '0' && c <= '9');
        }

        public static bool ParseBool(string text)
        {
            int number;
            // "1" and "-3" give true, "0" gives false, "TRUE" gives true and "yes" gives false.
            text = text.Trim();
            if (int.TryParse(text, out number))
                return number != 0;
            return string.Compare(text, "true", true) == 0;
        }

        public static bool StringContainsWholeWord(string text, string word, bool matchCase)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(word))
                return false;
            RegexOptions options = matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            // Word characters may not touch the match on either side: "cam" is found in "cam 1"
            // but not in "camera". Escaping makes dots and other signs in the word literal.
            return Regex.IsMatch(text, @"(?<!\w)" + Regex.Escape(word) + @"(?!\w)", options);
        }

        /// <summary>Compares dotted versions part by part: -1, 0 or 1.</summary>
        public static int CompareVersions(string version1, string version2)
        {
            // Null counts as empty, and a missing or non-numeric part counts as 0. "1.2" equals
            // "1.2.0", and "1.10" is greater than "1.9".
            string[] parts1 = (version1 ?? "").Split('.');
            string[] parts2 = (version2 ?? "").Split('.');
            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                int n1 = 0, n2 = 0;
                if (i < parts1.Length)
                    int.TryParse(parts1[i].Trim(), out n1);
                if (i < parts2.Length)
                    int.TryParse(parts2[i].Trim(), out n2);
                if (n1 != n2)
                    return n1 < n2 ? -1 : 1;
            }
            return 0;
        }

        public static void AdjustAngleRange180(ref double angle)
        {
            // Brings the angle into (-180, 180]: 190 becomes -170, -180 becomes 180, and 540
            // becomes 180.
            while (angle > 180)
                angle -= 360;
            while (angle <= -180)
                angle += 360;
        }

        /// <summary>"C:\dir\sub\name.ext" gives "C:", "\dir\sub\" and "name.ext".</summary>
        public static void SplitPath(string fullPath, ref string drive, ref string folder, ref string fileName)
        {
            int pos;
            // A drive is split off only when the second character is a colon. With no separator,
            // pos is -1, so the folder is "" and the rest is the name: "C:name.ext" gives "C:", ""
            // and "name.ext". Both slash kinds count.
            string rest = fullPath ?? "";
            drive = "";
            if (rest.Length >= 2 && rest[1] == ':')
            {
                drive = rest.Substring(0, 2);
                rest = rest.Substring(2);
            }
            pos = Math.Max(rest.LastIndexOf('\\'), rest.LastIndexOf('/'));
            folder = rest.Substring(0, pos + 1);
            fileName = rest.Substring(pos + 1);
        }

        public static string ExtractFileName(string path)
        {
            string drive = null, folder = null, fileName = null;
            SplitPath(path, ref drive, ref folder, ref fileName);
            return fileName;
        }

        /// <summary>The extension without its dot, or "" when the name has none.</summary>
        public static string ExtractFileExtension(string path)
        {
            string name = ExtractFileName(path);
            // Only the file name is searched, so dots in folders do not count. "a.tar.gz" gives
            // "gz", and ".ext" gives "ext".
            int pos = name.LastIndexOf('.');
            return pos < 0 ? "" : name.Substring(pos + 1);
        }

        public static string AppendBackslash(string path)
        {
            if (path.EndsWith("\\"))
                return path;
            return path + "\\";
        }

        public static string RemoveBackslash(string path)
        {
            // Removes one trailing backslash only.
            if (path.Length > 0 && path.EndsWith("\\"))
                return path.Substring(0, path.Length - 1);
            return path;
        }

        public static bool IsDriveReady(string path)
        {
            try
            {
                // A relative path is resolved against the current folder. An invalid path gives
                // false.
                string root = Path.GetPathRoot(Path.GetFullPath(path));
                return !string.IsNullOrEmpty(root) && Directory.Exists(root);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The first removable drive that is ready, as "E:", or null.</summary>
        public static string GetUSBDrive()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    return drive.Name.TrimEnd('\\', '/');
            }
            return null;
        }

        //------------------------------------------------------------------
        // IP addresses
        //------------------------------------------------------------------

        private static bool ParseIPv4(string text, out uint value)
        {
            value = 0;
            if (string.IsNullOrEmpty(text))
                return false;
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string part in parts)
            {
                int octet;
                if (part.Length == 0 || !int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out octet) || octet > 255)
                    return false;
                value = (value << 8) | (uint)octet;
            }
            return true;
        }

        /// <summary>0 for a usable host address: four octets, not 0.x.x.x, loopback, multicast or broadcast.</summary>
        public static int CheckIPAddress(string address)
        {
            uint value;
            if (!ParseIPv4(address, out value))
                return ERR_IP_ADDRESS;
            uint first = value >> 24;
            if (first == 0 || first == 127 || first >= 224)
                return ERR_IP_ADDRESS;
            return 0;
        }

        /// <summary>0 for a mask of contiguous ones.</summary>
        public static int CheckIPMask(string mask)
        {
            uint value;
            if (!ParseIPv4(mask, out value) || value == 0)
                return ERR_IP_MASK;
            uint inverted = ~value;
            if ((inverted & (inverted + 1)) != 0)
                return ERR_IP_MASK;
            return 0;
        }

        /// <summary>An empty DNS address is allowed.</summary>
        public static int CheckIPDNS(string address)
        {
            if (string.IsNullOrEmpty(address) || address.Trim().Length == 0)
                return 0;
            // A non-empty entry must pass the host address check but is reported with the DNS
            // code.
            return CheckIPAddress(address) == 0 ? 0 : ERR_IP_DNS;
        }

        /// <summary>Address, mask and gateway: the gateway may be empty or 0.0.0.0, else it must lie in the address's subnet.</summary>
        public static int VerifyIPSettings(string address, string mask, string gateway)
        {
            int err = CheckIPAddress(address);
            if (err != 0)
                return err;
            err = CheckIPMask(mask);
            if (err != 0)
                return err;
            uint addr, msk, gw;
            ParseIPv4(address, out addr);
            ParseIPv4(mask, out msk);
            if ((addr & ~msk) == 0 || (addr & ~msk) == ~msk)
                return ERR_IP_ADDRESS;
            if (string.IsNullOrEmpty(gateway) || gateway.Trim().Length == 0)
                return 0;
            if (!ParseIPv4(gateway, out gw))
                return ERR_IP_GATEWAY;
            if (gw != 0 && ((gw & msk) != (addr & msk) || gw == addr))
                return ERR_IP_GATEWAY;
            return 0;
        }

        public static bool AreIPAddressesInSameSubnet(string address1, string mask1, string address2, string mask2)
        {
            uint a1, m1, a2, m2;
            if (!ParseIPv4(address1, out a1) || !ParseIPv4(mask1, out m1) || !ParseIPv4(address2, out a2) || !ParseIPv4(mask2, out m2))
                return false;
            return (a1 & m1) == (a2 & m2) && (a1 & m2) == (a2 & m1);
        }

        /// <summary>Address, mask, gateway and first DNS server of this machine's first active network.</summary>
        public static void GetNetParams(ref string address, ref string subnet, ref string gateway, ref string dns1)
        {
            // All four stay empty when no adapter is found. The first adapter that is up, is not
            // loopback and has an IPv4 address supplies the values; the method returns after that
            // first address. Gateway and DNS stay empty when the adapter has none.
            address = subnet = gateway = dns1 = "";
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                IPInterfaceProperties props = nic.GetIPProperties();
                foreach (UnicastIPAddressInformation info in props.UnicastAddresses)
                {
                    if (info.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    address = info.Address.ToString();
                    subnet = info.IPv4Mask == null ? "" : info.IPv4Mask.ToString();
                    foreach (GatewayIPAddressInformation gw in props.GatewayAddresses)
                    {
                        if (gw.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            gateway = gw.Address.ToString();
                            break;
                        }
                    }
                    foreach (IPAddress dns in props.DnsAddresses)
                    {
                        if (dns.AddressFamily == AddressFamily.InterNetwork)
                        {
                            dns1 = dns.ToString();
                            break;
                        }
                    }
                    return;
                }
            }
        }

        //------------------------------------------------------------------
        // Colours
        //------------------------------------------------------------------

        /// <summary>Custom colours the user added in a colour picker, kept for the next picker.</summary>
        public static Color[] CustomColors
        {
            get { return m_customColors; }
            set { m_customColors = value; }
        }

        /// <summary>A colour by its name ("Red") or by the ARGB hex digits a nameless colour's Name gives.</summary>
        public static Color ParseColorName(string name)
        {
            int argb;
            if (string.IsNullOrEmpty(name))
                return Color.Empty;
            name = name.Trim();
            // Only exactly eight hex digits count as ARGB: "FFFF0000" parses as a negative int and
            // gives opaque red. Other text, such as "FF0000", goes to Color.FromName.
            if (int.TryParse(name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb) && name.Length == 8)
                return Color.FromArgb(argb);
            return Color.FromName(name);
        }

        /// <summary>The text a property grid shows for a colour: its name, else "R, G, B".</summary>
        public static string GetGUIColorName(Color color)
        {
            if (color.IsNamedColor)
                return color.Name;
            // Alpha is left out of the text.
            return string.Format("{0}, {1}, {2}", color.R, color.G, color.B);
        }

        public static Color GetDarkColor(Color color)
        {
            return ControlPaint.Dark(color);
        }

        /// <summary>A packed colour value: red in bits 16-23, green 8-15, blue 0-7.</summary>
        public static Color ColorFromRGB(int value)
        {
            // Alpha is always 255: 0x00FF8000 gives 255, 128, 0.
            return Color.FromArgb((value >> 16) & 0xff, (value >> 8) & 0xff, value & 0xff);
        }

        /// <summary>A packed HSV value: hue 0-359 in bits 16-27, saturation 8-15 and value 0-7 (0-255).</summary>
        public static Color ColorFromHSV(int value)
        {
            // The hue is taken modulo 360, and its 60-degree sector picks how c and x are placed.
            // Hue 120 with s and v at 255 gives c = 1, h = 2 and x = 0, so case 2 returns 0, 255,
            // 0.
            int hue = (value >> 16) & 0x0fff;
            double s = ((value >> 8) & 0xff) / 255.0;
            double v = (value & 0xff) / 255.0;
            double c = v * s;
            double h = (hue % 360) / 60.0;
            double x = c * (1 - Math.Abs(h % 2 - 1));
            double r = 0, g = 0, b = 0;
            switch ((int)h)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            double m = v - c;
            return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }

        /// <summary>"r,g,b" with each part 0-255, packed as for ColorFromRGB.</summary>
        public static bool ParseRGB(string text, ref int value)
        {
            int[] parts;
            if (!ParseTriple(text, 255, 255, out parts))
                return false;
            // "255,128,0" gives 0xFF8000.
            value = (parts[0] << 16) | (parts[1] << 8) | parts[2];
            return true;
        }

        /// <summary>"h,s,v" with hue 0-359 and the others 0-255, packed as for ColorFromHSV.</summary>
        public static bool ParseHSV(string text, ref int value)
        {
            int[] parts;
            if (!ParseTriple(text, 359, 255, out parts))
                return false;
            // A hue up to 359 fits above bit 16 without reaching the bits the unpacker masks off.
            value = (parts[0] << 16) | (parts[1] << 8) | parts[2];
            return true;
        }

        private static bool ParseTriple(string text, int max0, int max, out int[] parts)
        {
            parts = new int[3];
            if (string.IsNullOrEmpty(text))
                return false;
            // Needs exactly three comma parts. Each is trimmed and parsed with no sign allowed;
            // the first is checked against max0, the rest against max.
            string[] items = text.Split(',');
            if (items.Length != 3)
                return false;
            for (int i = 0; i < 3; i++)
            {
                if (!int.TryParse(items[i].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out parts[i]) || parts[i] > (i == 0 ? max0 : max))
                    return false;
            }
            return true;
        }
    }
}

/*
 * Keeps the program's users and groups in memory and logs each session to an audit database. The
 * users and groups are loaded from and saved to rcsam.dat in the security directory, with each
 * password stored as comma-separated hex Triple DES ciphertext. The constructor reads the enabled,
 * path and auto-login settings from the machine registry, then calls Load, which always places the
 * built-in admin and guest groups and users at list indices 0 and 1. Login picks the active user
 * and stamps the login time. LogAudit then inserts a session row in rcaudit.mdb, and later audit
 * calls update that row through the stored auditID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    internal class CSecurity
    {
        /// <summary>
        /// Owning core object; login and auditing read its project, main form, start mode, start
        /// credentials and guide objects through it.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// After Load, index 0 holds the built-in administrator and index 1 the built-in guest;
        /// Load and Save rely on those positions.
        /// </summary>
        private List<CSecurityUser> m_users;
        private List<CSecurityGroup> m_groups;

        /// <summary>
        /// auditID of the row inserted by the last LoggedIn audit entry; while it is 0,
        /// OpenedProject and all other non-login entries are skipped.
        /// </summary>
        private int m_auditSessionID;
        private bool m_autoLogin;
        /// <summary>
        /// Index into m_users, not a user ID; it is set by Login and read by UserHasRight and by
        /// the LoggedIn audit entry, and stays 0 until a login sets it.
        /// </summary>
        private int m_currUserIndex;
        private bool m_enabled;
        /// <summary>
        /// EncryptText and DecryptText use this key and IV, so they must stay the same as when
        /// rcsam.dat was written or stored passwords will not decrypt; the IV is eight bytes to
        /// match the Triple DES block size.
        /// </summary>
        private byte[] m_encryptKey;
        private byte[] m_encryptIV;
        /// <summary>
        /// Set at the end of the first Login, so auto-login, the startup guest default and the
        /// dialog's preselected login ID apply only once.
        /// </summary>
        private bool m_firstLoginDone;
        /// <summary>
        /// Kept as DateTime.ToString text in the current culture; the LoggedOut audit entry parses
        /// it back to compute the session length.
        /// </summary>
        private string m_loginTime;
        /// <summary>
        /// LoginProject compares against this to see when a different project file is opened.
        /// </summary>
        private string m_prevProjectFileName;

        private string m_securityPath;  // "\security\"
        /// <summary>
        /// Set only by auto-login, a credential match or the dialog; the startup guest default does
        /// not set it, so CurrLoginID stays empty in that case.
        /// </summary>
        private bool m_userLoggedIn;

        /// <summary>
        /// m_securityPath must be assigned before Load runs, because Load builds the rcsam.dat path
        /// from it.
        /// </summary>
        public CSecurity(ecCore appMain)
        {
            AppMain = appMain;

            m_auditSessionID = 0;
            m_firstLoginDone = false;
            m_userLoggedIn = false;

            m_users = new List<CSecurityUser>();
            m_groups = new List<CSecurityGroup>();
            // Each setting falls back to the given default when the registry value is absent; the
            // default path ends in a backslash because file names are appended directly.
            m_enabled = Utils.GetMachineRegistryValue("Security", "Enabled", false);
            m_securityPath = Utils.GetMachineRegistryValue("Security", "Path", ecCore.AppDriveAndPath + @"security\");
            m_autoLogin = Utils.GetMachineRegistryValue("Security", "AutoLogin", false);
            m_encryptKey = Encoding.ASCII.GetBytes("REPLACE_WITH_24_BYTE_KEY");
            m_encryptIV = new byte[] {
                                         0x41, 0x6E, 0x44, 0x1A, 0x45, 0xB2, 0xC8, 0xDB
                                     };

            Load();
        }

        /// <summary>
        /// Runs only when rcaudit.mdb is missing. If the security directory or the template is
        /// absent, it shows a message, shuts the application down and returns false. The template
        /// is always taken from the application's own security folder, even when m_securityPath
        /// points elsewhere.
        /// </summary>
        private bool CreateAuditDB()
        {
            if (!Directory.Exists(m_securityPath))
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption((int)EMsgID.NoSecurityDir), m_securityPath), MessageBoxIcon.Hand);
                AppMain.EndApplication();
                Application.Exit();
                return false;
            }

            var blankAuditFilePath = ecCore.AppDriveAndPath + @"security\" + "blankaudit.mdb";
            if (!File.Exists(blankAuditFilePath))
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption((int)EMsgID.NoBlankAuditDB), blankAuditFilePath), MessageBoxIcon.Hand);
                AppMain.EndApplication();
                Application.Exit();
                return false;
            }

            // copy template (blankaudit.mdb) to rcaudit.mdb
            var auditFilePath = m_securityPath + "rcaudit.mdb";
            // File.Copy without overwrite throws if the target exists; LogAudit calls this only
            // after finding that the file is absent.
            File.Copy(blankAuditFilePath, auditFilePath);

            return true;
        }

        /// <summary>
        /// Setting this, Enabled or SecurityPath writes the machine registry at once; changing the
        /// path does not reload users, so it affects only later file access.
        /// </summary>
        public bool AutoLogin
        {
            get => m_autoLogin;
            set
            {
                m_autoLogin = value;
                Utils.SetMachineRegistryValue("Security", "AutoLogin", value);
            }
        }

        public int CurrAuditSessionID => m_auditSessionID;

        /// <summary>
        /// Empty string while no user is marked logged in, so callers can test for "".
        /// </summary>
        public string CurrLoginID => m_userLoggedIn ? m_users[m_currUserIndex].LoginID : "";

        public bool Enabled
        {
            get => m_enabled;
            set
            {
                m_enabled = value;
                Utils.SetMachineRegistryValue("Security", "Enabled", value);
            }
        }

        public List<CSecurityGroup> Groups => m_groups;

        public string SecurityPath
        {
            get => m_securityPath;
            set
            {
                m_securityPath = value;
                Utils.SetMachineRegistryValue("Security", "Path", value);
            }
        }

        public List<CSecurityUser> Users => m_users;

        public bool UserLoggedIn => m_userLoggedIn;

        /// <summary>
        /// For ESecurityGroup.New, picks the lowest free ID at or above Rapid. The scan starts at
        /// the list index equal to the Guest value, and each collision bumps the ID and restarts
        /// the scan, because the loop's i++ brings i back to that start. For example, if Rapid and
        /// Rapid+1 are both taken, the result is Rapid+2 whatever their order. IDs passed
        /// explicitly are added as given, without a duplicate check.
        /// </summary>
        public void AddGroup(int ID, string groupName, int rights)
        {
            if (ID == (int)ESecurityGroup.New)
            {
                ID = (int)ESecurityGroup.Rapid;
                for (int i = (int)ESecurityGroup.Guest; i < m_groups.Count; i++)
                {
                    if (ID == m_groups[i].ID)
                    {
                        ID += 1;
                        i = (int)ESecurityGroup.Guest - 1;
                    }
                }
            }

            var newGroup = new CSecurityGroup()
            {
                ID = ID,
                Name = groupName,
                Rights = rights
            };

            m_groups.Add(newGroup);
        }

        /// <summary>
        /// New user IDs are chosen the same way as in AddGroup, starting at ESecurityUser.Rapid.
        /// </summary>
        public void AddUser(int ID, string userName, string loginID, string password, int groupID)
        {
            if (ID == (int)ESecurityUser.New)
            {
                ID = (int)ESecurityUser.Rapid;
                for (int i = (int)ESecurityUser.Guest; i < m_users.Count; i++)
                {
                    if (ID == m_users[i].ID)
                    {
                        ID += 1;
                        i = (int)ESecurityUser.Guest - 1;
                    }
                }
            }

            // Linear search for the group; when the ID is not found, or the group list is empty,
            // groupIndex ends at Count and the user is put in the Guest group instead.
            var groupIndex = 0;
            if (groupIndex < m_groups.Count)
            {
                while (groupID != m_groups[groupIndex].ID)
                {
                    if (++groupIndex >= m_groups.Count)
                        break;
                }
            }
            // we end up here only if a wrong group ID is passed in
            if (groupIndex >= m_groups.Count)
                groupID = (int)ESecurityGroup.Guest;

            var newUser = new CSecurityUser()
            {
                ID = ID,
                Name = userName,
                LoginID = loginID,
                Password = password,
                GroupID = groupID
            };

            m_users.Add(newUser);
        }

        /// <summary>
        /// Copies the fields into a new record, so ID New is renumbered and an unknown group
        /// becomes Guest, just as in the five-argument overload.
        /// </summary>
        public void AddUser(CSecurityUser newUser)
        {
            AddUser(newUser.ID, newUser.Name, newUser.LoginID, newUser.Password, newUser.GroupID);
        }

        // Only check if the user login is defined correctly, but does not set the active user
        public int CheckUserLogin(string loginID, string password, bool showMsg, ref int userID)
        {
            if (!AppMain.Security.m_enabled)
                return (int)EMsgID.MEM_SEC_DISABLED;

            userID = -1;
            for (var i = 0; i < m_users.Count; i++)
            {
                if (string.Compare(m_users[i].LoginID, loginID, true) == 0)
                {
                    if (m_users[i].Password == password)
                    {
                        userID = i;
                        return (int)EMsgID.MEM_NOERR;
                    }

                    if (showMsg)
                        Utils.MsgBox(CCaptions.GetCaption((int)EMsgID.InvalidPassword), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return (int)EMsgID.MEM_SEC_WRONG_PASSWORD;
                }
            }

            if (showMsg)
                Utils.MsgBox(CCaptions.GetCaption((int)EMsgID.InvalidLoginID), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (int)EMsgID.MEM_SEC_WRONG_LOGINID;
        }

        /// <summary>
        /// Reverses EncryptText: it splits on commas, parses each field as a hex byte, decrypts
        /// with Triple DES and decodes the result as UTF-8.
        /// </summary>
        public string DecryptText(string inputString)
        {
            var utf8 = new UTF8Encoding();

            if (string.IsNullOrEmpty(inputString))
                return "";

            var separator = new char[] { ',' };
            var hexStrings = inputString.Split(separator);
            // Text with fewer than two fields is returned unchanged. Real ciphertext is at least
            // one eight-byte block, so it always has eight or more fields; for example "41" comes
            // back as "41".
            var charCount = hexStrings.Length;
            if (charCount < 2)
                return inputString;

            var inputData = new byte[charCount];
            // A field that is not valid hex throws FormatException; in Load that lands in its
            // catch block.
            for (var i = 0; i < charCount; i++)
                inputData[i] = Convert.ToByte(hexStrings[i], 16);

            var cryptoAlgorithm = new TripleDESCryptoServiceProvider();
            var decryptor = cryptoAlgorithm.CreateDecryptor(m_encryptKey, m_encryptIV);
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);

            cs.Write(inputData, 0, inputData.Length);
            // FlushFinalBlock processes the last block and strips its padding; a key or IV
            // mismatch typically surfaces here as a CryptographicException.
            cs.FlushFinalBlock();

            // The stream is rewound before reading, because writing left its position at the end.
            ms.Position = 0L;
            var decryptedBytes = new byte[ms.Length];
            ms.Read(decryptedBytes, 0, (int)ms.Length);
            cs.Close();

            return utf8.GetString(decryptedBytes);
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with the fixed key and IV, so the same password always yields
        /// the same text. Empty input gives "", which DecryptText also maps back to "", so blank
        /// passwords survive a save and load.
        /// </summary>
        public string EncryptText(string plainText)
        {
            // use the Triple DES cryptography, output as comma separated hex bytes
            if (string.IsNullOrEmpty(plainText))
                return "";

            var utf8Encoder = new UTF8Encoding();
            var inputData = utf8Encoder.GetBytes(plainText);
            var cryptoAlgorithm = new TripleDESCryptoServiceProvider();
            var encryptor = cryptoAlgorithm.CreateEncryptor(m_encryptKey, m_encryptIV);
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            cs.Write(inputData, 0, inputData.Length);
            // Padding rounds the output up to whole eight-byte blocks; for example, a five-byte
            // ASCII password becomes one block, written as eight "X2" pairs with seven commas, 23
            // characters in all.
            cs.FlushFinalBlock();

            ms.Position = 0L;
            var cipherData = new byte[ms.Length];
            ms.Read(cipherData, 0, (int)ms.Length);

            var encryptedText = "";
            for (var i = 0; i < cipherData.Length; i++)
            {
                encryptedText += cipherData[i].ToString("X2");
                if (i < (cipherData.Length - 1))
                    encryptedText += ",";
            }

            cs.Close();

            return encryptedText;
        }

        /// <summary>
        /// Compares group display names case-insensitively.
        /// </summary>
        public bool GroupExists(string groupName)
        {
            for (int i = 0; i < m_groups.Count; i++)
            {
                if (string.Compare(groupName, m_groups[i].Name, true) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds both lists from scratch. The built-in admin and guest entries are added first,
        /// so a missing directory, a missing file or an unopenable file leaves just those four
        /// entries with empty passwords.
        /// </summary>
        public void Load()
        {
            try
            {
                var fileName = m_securityPath + "rcsam.dat";

                m_users.Clear();
                m_groups.Clear();

                // add the default administrator group
                AddGroup((int)ESecurityGroup.Admin, "Administrators", ~0);

                // add the default guest group
                AddGroup((int)ESecurityGroup.Guest, "Guests", 0);

                // add the default administrator
                AddUser((int)ESecurityUser.Admin, "Administrator", "Admin", "", (int)ESecurityGroup.Admin);

                // add the default guest
                var guestName = "Guest";
                AddUser((int)ESecurityUser.Guest, guestName, guestName, "", (int)ESecurityGroup.Guest);

                if (!Directory.Exists(m_securityPath))
                {
                    Utils.MsgBox(CCaptions.GetCaption((int)EMsgID.SecurityPathNotFound), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!File.Exists(fileName))
                {
                    return;
                }

                var file = new CWBCommon();
                if (!file.EnvOpenFile(fileName))
                    return;

                // read all the groups
                var nGroups = file.EnvGetValue("NumberOfGroups", 0);
                for (var i = 3; i <= nGroups; i++)
                {
                    var path = "Group" + i + "/";
                    var groupInfo = new CSecurityGroup();
                    file.EnvGetValue(path + "Name", "noname", ref groupInfo.Name);
                    // Groups are added directly rather than through AddGroup, so a missing ID
                    // stays ESecurityGroup.New without renumbering.
                    groupInfo.ID = file.EnvGetValue(path + "ID", (int)ESecurityGroup.New);
                    groupInfo.Rights = file.EnvGetValue(path + "Rights", 0);
                    m_groups.Add(groupInfo);
                }

                // read all the users
                var nUsers = file.EnvGetValue("NumberOfUsers", 0);
                // Users 1 and 2 are the built-in administrator and guest at indices 0 and 1; only
                // their login ID and password come from the file, while name, ID and group stay as
                // set above.
                for (var i = 1; i <= nUsers; i++)
                {
                    var path = "User" + i + "/";
                    string encryptedPW = null;
                    // The stored value is ciphertext; the variable holds plain text after the
                    // DecryptText call on the next line.
                    file.EnvGetValue(path + "Password", "", ref encryptedPW);
                    encryptedPW = DecryptText(encryptedPW);
                    if (i < 3)
                    {
                        var idx = i - 1;
                        file.EnvGetValue(path + "LoginID", "noname", ref m_users[idx].LoginID);
                        m_users[idx].Password = encryptedPW;
                    }
                    else
                    {
                        var userInfo = new CSecurityUser();
                        file.EnvGetValue(path + "Name", "noname", ref userInfo.Name);
                        userInfo.Password = encryptedPW;
                        file.EnvGetValue(path + "LoginID", "noname", ref userInfo.LoginID);
                        userInfo.ID = file.EnvGetValue(path + "ID", (int)ESecurityUser.New);
                        userInfo.GroupID = file.EnvGetValue(path + "GroupID", (int)ESecurityGroup.Guest);
                        // Other users go through AddUser, so a New ID is renumbered and a group ID
                        // missing from the list becomes Guest.
                        AddUser(userInfo);
                    }
                }

                file.EnvCloseFile();
            }
            catch (Exception E)
            {
                Utils.MsgBox(E.Message);
                ecCore.LogGUIError(E);
            }
        }

        /// <summary>
        /// Does nothing while security is off. It creates the audit database from the template when
        /// missing, builds the entry text from the action's caption, with data filled into the
        /// caption's placeholder when given, and then applies it to the audit table according to
        /// the action.
        /// </summary>
        public void LogAudit(EAuditActions action, string data)
        {
            if (!m_enabled)
                return;

            try
            {
                var auditFilePath = m_securityPath + "rcaudit.mdb";

                if (!Directory.Exists(m_securityPath) ||
                    (!File.Exists(auditFilePath) && !CreateAuditDB()))
                    return;

                string logData;
                if (string.IsNullOrEmpty(data))
                    logData = CCaptions.GetCaption((int)action);
                else
                    logData = string.Format(CCaptions.GetCaption((int)action), data);

                var audit = new CMyDataTable(auditFilePath, "Audit");
                audit.AutoIncField = "auditID";
                switch (action)
                {
                    // Inserts the session row. After Update, the auto-increment auditID is read
                    // back and becomes the session ID that later entries update. It uses
                    // m_loginTime and the user at m_currUserIndex, so Login must set both first.
                    case EAuditActions.LoggedIn:
                        audit.Open();
                        var newRow = audit.NewRow();
                        newRow["logInTime"] = m_loginTime;
                        newRow["userName"] = m_users[m_currUserIndex].Name;
                        newRow["computerName"] = Environment.MachineName;
                        newRow["project"] = "";
                        newRow["projectPath"] = "";
                        newRow["actions"] = "";
                        audit.Rows.Add(newRow);
                        audit.Update();
                        m_auditSessionID = (int)newRow["auditID"];
                        audit.Close();
                        break;

                    // Writes the current project name and file into the session row and resets its
                    // action list; LoginProject calls this after any session switch.
                    case EAuditActions.OpenedProject:
                        var sessionID = m_auditSessionID;
                        if (sessionID > 0)
                        {
                            audit.SelectSql = string.Format("SELECT * FROM Audit WHERE AuditID={0}", sessionID);
                            audit.Open();
                            if (audit.Rows.Count > 0)
                            {
                                var row = audit.Rows[0];
                                row["project"] = AppMain.Project.Name;
                                row["projectPath"] = AppMain.Project.ProjectFile;
                                row["actions"] = "";
                                audit.Update();
                            }
                            audit.Close();
                        }
                        break;

                    default:
                        var sID = m_auditSessionID;
                        if (sID > 0)
                        {
                            audit.SelectSql = string.Format("SELECT * FROM Audit WHERE AuditID={0}", sID);
                            audit.Open();

                            if (audit.Rows.Count > 0)
                            {
                                var RW = audit.Rows[0];

                                string actions;
                                if (string.IsNullOrEmpty((string)RW["actions"]))
                                    actions = "";
                                else
                                    actions = (string)RW["actions"];

                                var modified = false;
                                // A logout stamps the logout time and fills sessionTime from the
                                // Hours, Minutes and Seconds of the difference; for example, a
                                // session of 1 h 5 min 9 s is stored as "01:05:09". Both times are
                                // parsed back from text, so fractions of a second are lost.
                                if (action == EAuditActions.LoggedOut)
                                {
                                    DateTime logoutTime = DateTime.Now;
                                    string saveLogoutTime = logoutTime.ToString();
                                    RW["logOutTime"] = saveLogoutTime;
                                    modified = true;

                                    DateTime loginTime;
                                    var isDTloginTime = DateTime.TryParse(m_loginTime, out loginTime);

                                    DateTime savedLogoutTime;
                                    var isDTsaveLogoutTime = DateTime.TryParse(saveLogoutTime, out savedLogoutTime);

                                    if (isDTloginTime && isDTsaveLogoutTime)
                                    {
                                        var tn = savedLogoutTime.Subtract(loginTime);
                                        RW["sessionTime"] = string.Format("{0:00}:{1:00}:{2:00}", tn.Hours, tn.Minutes, tn.Seconds);
                                    }
                                }
                                else
                                if (actions.IndexOf(logData) < 0)
                                {
                                    if (!string.IsNullOrEmpty(actions))
                                        actions += "\r\n";

                                    actions += logData;
                                    RW["actions"] = actions;
                                    modified = true;
                                }

                                if (modified)
                                    audit.Update();
                            }

                            audit.Close();
                        }
                        break;
                }
            }
            catch (Exception E)
            {
                Utils.MsgBox(E.Message);
                ecCore.LogGUIError(E);
            }
        }

        public void LogAudit(EAuditActions action)
        {
            LogAudit(action, "");
        }

        // show login dialog box
        public int Login(string loginID, string password)
        {
            var returnValue = (int)EMsgID.MEM_NOERR;
            frmLogin loginForm;
            if (!m_enabled)
                return returnValue;

            var userID = 0;
            var loggedIn = false;

            // if security auto login enabled try to login the current user 
            if (m_autoLogin && !m_firstLoginDone)
            {
                var windowsUserName = ecCore.GetLoggedInUser();
                for (var i = 0; i < m_users.Count; i++)
                {
                    if (string.Compare(m_users[i].LoginID, windowsUserName, true) == 0)
                    {
                        userID = m_users[i].ID;
                        loginID = m_users[i].LoginID;
                        m_currUserIndex = i;
                        m_userLoggedIn = true;
                        loggedIn = true;
                        break;
                    }
                }
            }

            // Login as the default user at system start
            if (!loggedIn && loginID == "")
            {
                // At the very first login, with the main form still hidden, the guest user becomes
                // current without a password, except when started through the API with a start
                // login ID, which is then used below.
                if (!m_firstLoginDone && !AppMain.MainForm.Visible)
                {
                    var app = AppMain;
                    if ((app.StartMode != EStartMode.API) || (app.StartLoginID == ""))
                    {
                        m_currUserIndex = GetUserIndex((int)ESecurityUser.Guest);
                        loggedIn = true;
                    }
                }

                if (!loggedIn && AppMain.StartLoginID != "")
                {
                    var app = AppMain;
                    loginID = app.StartLoginID;
                    password = app.StartLoginPassword;
                }
            }

            if (!loggedIn && loginID != "")
            {
                // check if user login and password are valid
                for (var i = 0; i < m_users.Count; i++)
                {
                    if (string.Compare(m_users[i].LoginID, loginID, true) == 0)
                    {
                        if (m_users[i].Password == password)
                        {
                            // valid login, now login as this user
                            userID = m_users[i].ID;
                            m_currUserIndex = i;
                            m_userLoggedIn = true;
                            loggedIn = true;
                            break;
                        }

                        return (int)EMsgID.MEM_SEC_WRONG_PASSWORD;
                    }
                }

                if (!loggedIn)
                    return (int)EMsgID.MEM_SEC_WRONG_LOGINID;
            }

            // Reached when no earlier step picked a user. The dialog preselects the login ID of
            // the user whose ID was saved as "LU" in the registry, or "Admin" when none was saved.
            // Cancelling ends the application.
            if (!loggedIn)
            {
                // show the login dialog box
                loginForm = new frmLogin();
                loginForm.AppMain = AppMain;

                // bring up the login dialog box
                var LU = Utils.GetMachineRegistryValue("Misc", "LU", -1);
                if (LU == -1)
                    loginID = "Admin";
                else
                {
                    for (var i = 0; i < m_users.Count; i++)
                    {
                        if (LU == m_users[i].ID)
                        {
                            loginID = m_users[i].LoginID;
                            break;
                        }
                    }
                }

                if (!m_firstLoginDone)
                    loginForm.LoginID = loginID;

                if (loginForm.ShowDialog() != DialogResult.OK)
                {
                    AppMain.EndApplication();
                    Application.Exit();
                    return (int)EMsgID.MEM_SEC_LOGIN_CANCEL;
                }

                loginID = loginForm.LoginID;
                // The dialog's UserIndex is used directly as an index into m_users, so it must
                // refer to an existing entry.
                var userIndex = loginForm.UserIndex;
                m_currUserIndex = userIndex;
                userID = m_users[userIndex].ID;
                m_userLoggedIn = true;
            }

            var Time_loginTime = DateTime.Now;
            m_loginTime = Time_loginTime.ToString();
            // The last user's ID is remembered only for a login with a login ID in normal program
            // start mode; the startup guest default leaves loginID empty and so is never
            // remembered.
            if (!string.IsNullOrEmpty(loginID) && AppMain.StartMode == EStartMode.Program)
            {
                Utils.SetMachineRegistryValue("Misc", "LU", userID);
            }

            AppMain.UpdateMainTitle();

            m_firstLoginDone = true;

            // Stamps the login time and inserts a new audit session row. The edit-denied flags are
            // then recomputed silently from the new user's rights.
            LogAudit(EAuditActions.LoggedIn, "");

            if (AppMain.VisionGuide.Enabled)
                AppMain.VisionGuide.Vision.EditDenied = !UserHasRight(EUserRights.EditVision, true);
            if (AppMain.ForceGuide.Enabled)
                AppMain.ForceGuide.Force.EditDenied = !UserHasRight(EUserRights.EditForce, true);

            AppMain.GUIBuilder.GUI.EditDenied = !UserHasRight(EUserRights.EditGUIBuilder, true);

            return (int)EMsgID.MEM_NOERR;
        }

        /// <summary>
        /// Empty credentials send Login down the default, start-login or dialog path.
        /// </summary>
        public int Login()
        {
            var emptyString = "";
            return Login(emptyString, emptyString);
        }

        /// <summary>
        /// Logs in with the guest's own stored credentials, so the credential check passes; it
        /// returns MEM_SEC_WRONG_LOGINID when no user has the guest ID.
        /// </summary>
        public int LoginAsGuest()
        {
            CSecurityUser guestInfo = null;
            for (var i = 0; i < m_users.Count; i++)
            {
                if (m_users[i].ID == (int)ESecurityUser.Guest)
                {
                    guestInfo = m_users[i];
                    break;
                }
            }

            var result = guestInfo != null ?
              Login(guestInfo.LoginID, guestInfo.Password) :
              (int)EMsgID.MEM_SEC_WRONG_LOGINID;
            return result;
        }

        public bool LoginExists(string userLogin)
        {
            for (var i = 0; i < m_users.Count; i++)
            {
                if (string.Compare(userLogin, m_users[i].LoginID, true) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// When the project file differs, case-insensitively, from the previous one, the current
        /// audit session is closed and a new one started with a fresh login time, so each project
        /// gets its own row. On the first call the previous name is null, so the comparison reports
        /// a difference and a new session starts.
        /// </summary>
        public void LoginProject()
        {
            if (string.Compare(AppMain.Project.ProjectFile, m_prevProjectFileName, true) != 0)
            {
                LogAudit(EAuditActions.LoggedOut, "");
                DateTime Time_loginTime = DateTime.Now;
                m_loginTime = Time_loginTime.ToString();
                LogAudit(EAuditActions.LoggedIn, "");
            }

            LogAudit(EAuditActions.OpenedProject, "");

            m_prevProjectFileName = AppMain.Project.ProjectFile;
        }

        /// <summary>
        /// Returns false when the user declines or the open project fails to save. The LoggedOut
        /// entry is written while the session ID is still set, and the start credentials are
        /// cleared so the next Login() does not reuse them. m_currUserIndex keeps its old value.
        /// </summary>
        public bool Logout()
        {
            if (Utils.AskYesNo(CCaptions.GetCaption((int)EDlgID.ConfirmLogout)) == DialogResult.No)
                return false;

            CProject project = AppMain.Project;
            if (project.IsOpen && !project.Save(false))
                return false;

            AppMain.Project.Close(false, true);
            AppMain.CommandWindow.Close();

            LogAudit(EAuditActions.LoggedOut, "");

            m_userLoggedIn = false;
            AppMain.StartLoginID = "";
            AppMain.StartLoginPassword = "";
            AppMain.UpdateMainTitle();
            return true;
        }

        /// <summary>
        /// Writes every group and user, the built-ins included as Group1/2 and User1/2, matching
        /// what Load skips or overlays. The old file is first copied to .bak, and the new content
        /// is written to a .tmp file and then copied over rcsam.dat. When a controller is
        /// connected, the saved file is also sent to it.
        /// </summary>
        public bool Save()
        {
            var result = true;
            try
            {
                var fileName = m_securityPath + "rcsam.dat";

                // delete previous file
                if (File.Exists(fileName))
                {
                    File.Copy(fileName, fileName + ".bak", true);
                    File.Delete(fileName);
                }

                var tempFile = fileName + ".tmp";
                var file = new CWBCommon();
                if (!file.EnvOpenFile(tempFile))
                    return false;

                file.EnvSetValue("NumberOfGroups", m_groups.Count);

                var i = 1;
                var index = 0;
                while (i <= m_groups.Count)
                {
                    var path = "Group" + i + "/";
                    file.EnvSetValue(path + "Name", m_groups[index].Name);
                    file.EnvSetValue(path + "ID", m_groups[index].ID);
                    file.EnvSetValue(path + "Rights", m_groups[index].Rights);
                    i++;
                    index++;
                }

                file.EnvSetValue("NumberOfUsers", m_users.Count);

                i = 1;
                index = 0;
                while (i <= m_users.Count)
                {
                    var path = "User" + i + "/";
                    file.EnvSetValue(path + "Name", m_users[index].Name);
                    file.EnvSetValue(path + "LoginID", m_users[index].LoginID);
                    // Passwords are encrypted here, and Load decrypts them.
                    file.EnvSetValue(path + "Password", EncryptText(m_users[index].Password));
                    file.EnvSetValue(path + "ID", m_users[index].ID);
                    file.EnvSetValue(path + "GroupID", m_users[index].GroupID);
                    i++;
                    index++;
                }

                file.EnvFlushFile();
                file.EnvCloseFile();
                File.Copy(tempFile, fileName, true);
                File.Delete(tempFile);

                // The file is sent only after the temporary file has replaced rcsam.dat, so the
                // controller receives the complete new content.
                if (AppMain.Controller.IsConnected)
                    AppMain.Project.SendOneFileToController("rcsam.dat", fileName, @"\Mounted Volume\PCSystem\" + "rcsam.dat", true, true, true);
            }
            catch (Exception E)
            {
                Utils.MsgBox(E.Message);
                ecCore.LogGUIError(E);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Opens the audit viewer only when the current user has the ViewAudit right; otherwise
        /// UserHasRight shows the privilege message.
        /// </summary>
        public void ShowAuditViewer()
        {
            if (UserHasRight(EUserRights.ViewAudit, false))
            {
                var auditViewer = new frmAuditViewer(AppMain);
                auditViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Matches display names, not login IDs, case-insensitively.
        /// </summary>
        public bool UserExists(string userName)
        {
            for (var i = 0; i < m_users.Count; i++)
            {
                if (string.Compare(userName, m_users[i].Name, true) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Always true while security is off. Otherwise the right's bit is tested against the
        /// rights mask of the current user's group: the built-in Administrators group (~0) has
        /// every bit set and Guests (0) has none. The privilege message is shown only when noMsg is
        /// false.
        /// </summary>
        public bool UserHasRight(EUserRights right, bool noMsg)
        {
            if (!m_enabled)
                return true;

            int groupID = m_users[m_currUserIndex].GroupID;
            var groupIndex = GetGroupIndex(groupID);
            if ((m_groups[groupIndex].Rights & (int)right) != 0)
                return true;

            if (!noMsg)
                Utils.MsgBox(CCaptions.GetCaption((int)EMsgID.UserPrivilege), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        public bool UserHasRight(EUserRights right)
        {
            return UserHasRight(right, false);
        }

        /// <summary>
        /// Returns index 0 when no group has the ID; GetUserIndex below does the same for users.
        /// </summary>
        private int GetGroupIndex(int groupID)
        {
            for (var i = 0; i < m_groups.Count; i++)
            {
                if (m_groups[i].ID == groupID)
                    return i;
            }

            return 0;
        }

        private int GetUserIndex(int userID)
        {
            for (var i = 0; i < m_users.Count; i++)
            {
                if (m_users[i].ID == userID)
                    return i;
            }

            return 0;
        }
    }
}

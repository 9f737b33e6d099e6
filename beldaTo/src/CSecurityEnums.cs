namespace beldaTo
{
    /// <summary>
    /// Results of CSecurity.Login and CheckUserLogin, and the captions of its messages. Login
    /// returns 0 on success, a positive error number the caller shows, or a negative number when
    /// the user cancelled.
    /// </summary>
    internal enum EMsgID
    {
        MEM_NOERR = 0,
        MEM_SEC_LOGIN_CANCEL = -1,
        MEM_SEC_DISABLED = 10901,
        MEM_SEC_WRONG_LOGINID = 10902,
        MEM_SEC_WRONG_PASSWORD = 10903,
        InvalidLoginID = 2766,
        InvalidPassword = 2767,
        UserPrivilege = 2768,
        SecurityPathNotFound = 2769,
        NoSecurityDir = 2770,
        NoBlankAuditDB = 2771
    }

    /// <summary>
    /// Captions of CSecurity's questions.
    /// </summary>
    internal enum EDlgID
    {
        ConfirmLogout = 2772
    }

    /// <summary>
    /// IDs of the built-in groups; user groups get IDs from Rapid upward. New asks AddGroup for
    /// the next free ID.
    /// </summary>
    internal enum ESecurityGroup
    {
        New = -1,
        Admin = 0,
        Guest = 1,
        Rapid = 2
    }

    /// <summary>
    /// IDs of the built-in users; other users get IDs from Rapid upward. New asks AddUser for the
    /// next free ID.
    /// </summary>
    internal enum ESecurityUser
    {
        New = -1,
        Admin = 0,
        Guest = 1,
        Rapid = 2
    }
}

using System;

namespace beldaNor
{
    /// <summary>
    /// Result codes shared by the parts; a call that succeeds returns ERROR_OK.
    /// </summary>
    public class CErrors
    {
        public const int ERROR_OK = 0;
    }
}

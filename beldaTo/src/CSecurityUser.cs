/*
 * Plain data record for one user, linked to a group by GroupID.
 */
namespace beldaTo
{
    internal class CSecurityUser
    {
        public int ID;
        public string Name;
        public string LoginID;
        public string Password;
        public int GroupID;
    }
}

/*
 * Holds one security group's ID, name, users and a Rights bit mask.
 */
namespace beldaTo
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal class CSecurityGroup
    {
        public int ID;
        public string Name;
        public int Rights;
        public List<CSecurityUser> Users;

        /// <summary>
        /// True when any bit of right is set in Rights.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasRight(EUserRights right) => 
            ((this.Rights & ((int) right)) != 0);

        public void SetRight(EUserRights right)
        {
            this.Rights |= (int) right;
        }
    }
}

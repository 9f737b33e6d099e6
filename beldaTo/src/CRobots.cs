/*
 * Keeps the robots of one controller in a list addressed by 1-based numbers. Add assigns each
 * robot the controller and its position as RobotNumber. Delete renumbers the rest, so numbers stay
 * equal to list position plus one after each Add and Delete. The indexer and CurrRobot convert
 * back to 0-based list indices, and CurrRobotNum selects the current robot, with 0 meaning none.
 */
namespace beldaTo
{
    using beldaNor;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class CRobots
    {
        public CController Controller;
        public int CurrRobotNum;
        private List<CRobot> m_robots;

        public CRobots()
        {
            this.CurrRobotNum = 0;
            this.m_robots = new List<CRobot>();
        }

        /// <summary>
        /// Controller is copied into the robot at this moment, so a robot added before Controller
        /// is set keeps whatever the field held then. Example: adding to a list of two robots gives
        /// RobotNumber 3.
        /// </summary>
        public void Add(CRobot newRobot)
        {
            this.m_robots.Add(newRobot);
            newRobot.Controller = this.Controller;
            newRobot.RobotNumber = this.m_robots.Count;
            newRobot.ResetDataRcvd();
        }

        /// <summary>
        /// Checks a proposed robot name and shows a message for the first problem found: an empty
        /// name, a character other than a letter, digit or underscore, or a case-insensitive clash
        /// with another robot's name. Returns true only when no message was shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckNewName(string newName, int excludeRobotNumber)
        {
            int caption;
            if (string.IsNullOrEmpty(newName))
            {
                caption = 650;
            }
            else
            {
                caption = 0;
                for (int index = 0; index < newName.Length; index++)
                {
                    char c = newName[index];
                    if (!char.IsLetterOrDigit(c) && (c != '_'))
                    {
                        caption = 0xe10;
                        break;
                    }
                }
                if (caption == 0)
                {
                    // excludeRobotNumber is 1-based. After the decrement, -1 (passed as 0)
                    // excludes nothing, and 2 becomes list index 1, so renaming robot 2 to its own
                    // name is not a clash.
                    excludeRobotNumber--;
                    for (int index = 0; index < this.m_robots.Count; index++)
                    {
                        if (((excludeRobotNumber == -1) || (excludeRobotNumber != index)) && (string.Compare(this.m_robots[index].Name, newName, true) == 0))
                        {
                            caption = 0x28b;
                            break;
                        }
                    }
                    if (caption == 0)
                    {
                        return true;
                    }
                }
            }
            Utils.MsgBox(CCaptions.GetCaption(caption), MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// index is 1-based and must be in 1..Count, or the list access throws. The robot is
        /// disposed if it implements IDisposable, and the later robots are renumbered: deleting
        /// robot 2 of 3 makes the old robot 3 number 2.
        /// </summary>
        public void Delete(int index)
        {
            index--;
            object rws = this.m_robots[index];
            IDisposable disposable = rws as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.m_robots.RemoveAt(index);
            int num = 0;
            if (0 < this.m_robots.Count)
            {
                do
                {
                    int num2 = num + 1;
                    this.m_robots[num].RobotNumber = num2;
                    num = num2;
                }
                while (num < this.m_robots.Count);
            }
        }

        /// <summary>
        /// Disposes every robot that implements IDisposable before clearing the list, then resets
        /// the current robot number to 0 (none).
        /// </summary>
        public void RemoveAll()
        {
            int index = 0;
            if (0 < this.m_robots.Count)
            {
                do
                {
                    object rws = this.m_robots[index];
                    IDisposable disposable = rws as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    index++;
                }
                while (index < this.m_robots.Count);
            }
            this.m_robots.Clear();
            this.CurrRobotNum = 0;
        }

        /// <summary>
        /// Looks up a robot by its 1-based number and returns null, rather than throwing, for 0,
        /// negative or past-the-end numbers.
        /// </summary>
        public CRobot this[int index]
        {
            get
            {
                if ((index > 0) && (index <= this.m_robots.Count))
                {
                    return this.m_robots[index - 1];
                }
                return null;
            }
        }

        public int Count =>
            this.m_robots.Count;

        /// <summary>
        /// Returns null when the list is empty or CurrRobotNum is 0; otherwise CurrRobotNum is used
        /// as a 1-based position.
        /// </summary>
        public CRobot CurrRobot
        {
            get
            {
                if (this.m_robots.Count != 0)
                {
                    int currRobotNum = this.CurrRobotNum;
                    if (currRobotNum != 0)
                    {
                        return this.m_robots[currRobotNum - 1];
                    }
                }
                return null;
            }
        }

        public bool Exist
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                (this.m_robots.Count > 0);
        }
    }
}

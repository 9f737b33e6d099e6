// Stand-in for erc70.exe, the product's native launcher of the IDE: it starts beldaTo's
// ecIF.RunGUI with the command line and does no more.
using System;

namespace erc70
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            beldaTo.ecIF.RunGUI(Environment.CommandLine);
        }
    }
}

/*
 * Prepares the machine and launches two programs. It ends any running erc70, erc70PServer and
 * CVMonitor processes. It then reads or completes the sysconfig.dat network settings under the opt
 * folder and applies them with netsh to the bridge and four channel adapters. Only when every
 * adapter is set does it start CVMonitor.exe and, once that process is seen, erc70.exe, both from
 * the exe folder under AppPath, which is read once from the registry and shared by the network and
 * start steps. The exit code is 0 on success, the failing netsh code, or -1 when a program could
 * not be started.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace CVStart
{
    class Program
    {
        // Install folder: the Misc\AppPath setting that the other programs read, else the product's own folder.
        private static readonly string AppPath = GetAppPath();

        /// <summary>
        /// Order matters: old instances are ended before the adapters are reassigned, and erc70 is
        /// launched only after CVMonitor.exe was started and its process was found.
        /// </summary>
        static int Main(string[] args)
        {
            int errCode = 0;

            // kill erc70 if already running
            if (IsProcessRunning("erc70")) {
                System.Console.WriteLine("Killing process erc70");
                // KillProcess's result is not checked, so startup goes on whether or not a process
                // outlived both of its passes.
                KillProcess("erc70");
            }

            // kill erc70PServer if already running
            if (IsProcessRunning("erc70PServer")) {
                System.Console.WriteLine("Killing process erc70PServer");
                KillProcess("erc70PServer");
            }

            // kill CVMonitor if already running
            if (IsProcessRunning("CVMonitor")) {
                System.Console.WriteLine("Killing process CVMonitor");
                KillProcess("CVMonitor");
            }

            // sets default network channels for cameras
            System.Console.WriteLine("Initializing network");
            // A nonzero code here is the netsh exit code of the adapter that still failed after
            // all retries, and nothing is started then.
            errCode = InitCVNetwork();
            if (errCode != 0) {
                System.Console.WriteLine("Startup aborted");
                return errCode;
            }

            // start Vision Guide if net init succeeded
            System.Console.WriteLine("Starting Vision Guide");
            // Yields 0 once a CVMonitor process is listed, or -1 if the launch threw or none
            // appeared within the polling window.
            errCode = StartProcess(Path.Combine(AppPath, "exe", "CVMonitor.exe"), "CVMonitor");
            
            // start erc70 if started cvm successfully
            if (errCode == 0) {
                // Waits 2 s after CVMonitor is seen before erc70 is launched.
                Thread.Sleep(2000);
                errCode = StartProcess(Path.Combine(AppPath, "exe", "erc70.exe"), "erc70");
            }

            return errCode;
        }
        private static bool AdjustChannelSubnet(string bridgeConfig, ref string channel)
        {
            int i;
            string bridgeAddress;
            string bridgeSubmask;
            string channelAddress;
            string channelSubmask;
            int[] BSubMask = new int[4];
            int[] BAddrSubnet = new int[4];
            int[] BAddrHost = new int[4];
            int[] CSubMask = new int[4];
            int[] CAddrSubnet = new int[4];
            int[] CAddrHost = new int[4];
            string[] BCadrs;

            // get current bridge and adjust cam network if conflict 
            // check by ANDing cam subnet mask with cam IP octets
            // and comparing with bridge subnet and bridge IP octets
            // if any differ then its ok, else must assign diff 3rd octet
            BCadrs = bridgeConfig.Split(' ');
            bridgeAddress = BCadrs[0];
            bridgeSubmask = BCadrs[1];
            string[] CAdrs = channel.Split(' ');
            channelAddress = CAdrs[0];
            channelSubmask = CAdrs[1];

            GetIPOctets(bridgeAddress, ref BAddrHost);
            GetIPOctets(bridgeSubmask, ref BSubMask);
            GetIPOctets(channelAddress, ref CAddrHost);
            GetIPOctets(channelSubmask, ref CSubMask);

            for (i=0; i < 4; i++) {
                BAddrSubnet[i] = BAddrHost[i] & BSubMask[i];
            }

            for (i=0; i < 4; i++)
            {
                CAddrSubnet[i] = CAddrHost[i] & CSubMask[i];
            }

            for (i = 0; i < 4; i++)
            {
                // Each side is masked with its own mask, and a single differing octet means no
                // overlap, so channel is left as it was.
                if (BAddrSubnet[i] != CAddrSubnet[i])
                {
                    return false;
                }
            }

            // Above 20 the octet drops by 20 (25 becomes 5), otherwise it rises by 20 (0 becomes
            // 20), which keeps a valid octet within 0 to 255; the new value is not compared with
            // the bridge again.
            if (CAddrHost[2] > 20)
            {
                CAddrHost[2] -= 20;
            }
            else
            {
                CAddrHost[2] += 20;
            }

            // Rebuilt from the parsed octets and the original mask text, so leading zeros and any
            // extra fields of the input are dropped.
            channel = string.Format("{0}.{1}.{2}.{3} {4}", CAddrHost[0], CAddrHost[1], CAddrHost[2], CAddrHost[3], channelSubmask);
            return true;
        }

        /// <summary>
        /// Runs a program with no window, with its output and error streams redirected, and returns
        /// its exit code. When showReplyIfError is set and the code is nonzero, standard output is
        /// printed, but standard error is not. Every caller here passes waitForExit true, so the
        /// code is final when it is read.
        /// </summary>
        private static int ExecShellCmd(string cmdFilePath, string cmdParams, bool waitForExit, bool showReplyIfError)
        {
            Process p = Process.Start(new ProcessStartInfo
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false,
                FileName = cmdFilePath,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                Arguments = cmdParams
            });
            if (waitForExit) p.WaitForExit();
            if (showReplyIfError && p.ExitCode != 0) System.Console.WriteLine(p.StandardOutput.ReadToEnd());
            return p.ExitCode;
        }

        /// <summary>
        /// Parses the first four dot-separated parts into octets, which the caller must size to at
        /// least four. Extra parts are ignored, while fewer than four parts or a non-numeric part
        /// throws.
        /// </summary>
        private static void GetIPOctets(string address, ref int[] octets)
        {
            int i;
            string[] oset;

            oset = address.Split('.');
            for (i = 0; i < 4; i++)
            {
                octets[i] = int.Parse(oset[i]);
            }
        }
        /// <summary>
        /// Loads the network settings from sysconfig.dat and fills in defaults. It moves channels
        /// off the bridge subnet and writes the file back only if something changed. It then
        /// applies the bridge and channels with netsh, retrying whole passes. Optional waits come
        /// before applying and after success. Returns 0, or the last netsh exit code after printing
        /// it and waiting for a key press.
        /// </summary>
        private static int InitCVNetwork()
        {

            int errCode = 0;
            // Times are in milliseconds, and each may be replaced from sysconfig.dat; a value of 0
            // or less skips that wait.
            int preNetDelay = 5000;
            int retryNetDelay = 3000;
            int postNetDelay = 15000;
            int retries = 0;
            int maxRetries = 10;
            bool changed = false;
            bool showDelays = false;
            // The opt folder sits beside the install folder, on its drive's root for D:\MivolixRC70.
            string optFolder = Path.Combine(Path.GetDirectoryName(AppPath) ?? AppPath, "opt");
            string fileName = Path.Combine(optFolder, "VG", "sysconfig.dat");
            string bridge = null;
            string chan1 = null;
            string chan2 = null;
            string chan3 = null;
            string chan4 = null;
            string model = "CV2A";
            string version = "3.0.0.0";
            string currentNetAdapter = "Network Bridge";
            string currentLine;
            string[] entries;
            char[] delimiters = new char[] { '=', '"' };

            // make sure there's a VG config folder
            if (!Directory.Exists(optFolder))
            {
                // Both folder levels must exist before the StreamWriter below can create
                // sysconfig.dat.
                Directory.CreateDirectory(optFolder);
            }
            if (!Directory.Exists(Path.Combine(optFolder, "VG")))
            {
                Directory.CreateDirectory(Path.Combine(optFolder, "VG"));
            }

            // check sysconfig.dat for current network settings
            // if changed, must restart CV
            if (File.Exists(fileName))
            {
                StreamReader sr = new StreamReader(fileName);
                // The first line is a header, written back as ENVT0100, and is skipped without
                // parsing.
                currentLine = sr.ReadLine();
                while ((currentLine = sr.ReadLine()) != null)
                {
                    entries = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    if (entries.Length > 1)
                    {
                        string name;
                        string value;
                        name = entries[0];
                        value = entries[1];
                        if (name == "sModel")
                        {
                            model = value;
                        }
                        else if (name == "sVersion")
                        {
                            version = value;
                        }
                        else if (name == "sBridge")
                        {
                            bridge = value;
                        }
                        else if (name == "sCH1")
                        {
                            chan1 = value;
                        }
                        else if (name == "sCH2")
                        {
                            chan2 = value;
                        }
                        else if (name == "sCH3")
                        {
                            chan3 = value;
                        }
                        else if (name == "sCH4")
                        {
                            chan4 = value;
                        }
                        else if (name == "nPreNetworkDelay")
                        {
                            // TryParse sets the variable to 0 on failure, so an invalid entry
                            // turns the wait off instead of keeping the default; the retry and
                            // post delays behave the same.
                            if (!int.TryParse(value, out preNetDelay))
                            {
                                System.Console.WriteLine("Invalid PreNetworkDelay in sysconfig.dat");
                            }
                        }
                        else if (name == "nRetryNetworkDelay")
                        {
                            if (!int.TryParse(value, out retryNetDelay))
                            {
                                System.Console.WriteLine("Invalid RetryNetworkDelay in sysconfig.dat");
                            }
                        }
                        else if (name == "nPostNetworkDelay")
                        {
                            if (!int.TryParse(value, out postNetDelay))
                            {
                                System.Console.WriteLine("Invalid PostNetworkDelay in sysconfig.dat");
                            }
                        }
                        else if (name == "bShowDelays")
                        {
                            // Any capitalisation of TRUE enables the delay messages, and anything
                            // else disables them.
                            showDelays = (value.ToUpper() == "TRUE");
                        }
                    }
                }
                sr.Close();
            }

            // check if there is any missing value, in case the file is incomplete
            if (bridge == null)
            {
                bridge = "192.168.0.3 255.255.255.0 0.0.0.0";
                changed = true;
            }
            if (chan1 == null)
            {
                chan1 = "192.168.11.1 255.255.255.0";
                changed = true;
            }
            // Each channel is checked only after its default is filled in, since
            // AdjustChannelSubnet needs both strings to be non-null.
            if (AdjustChannelSubnet(bridge, ref chan1))
            {
                changed = true;
            }
            if (chan2 == null)
            {
                chan2 = "192.168.12.1 255.255.255.0";
                changed = true;
            }
            if (AdjustChannelSubnet(bridge, ref chan2))
            {
                changed = true;
            }
            if (chan3 == null)
            {
                chan3 = "192.168.13.1 255.255.255.0";
                changed = true;
            }
            if (AdjustChannelSubnet(bridge, ref chan3))
            {
                changed = true;
            }
            if (chan4 == null)
            {
                chan4 = "192.168.14.1 255.255.255.0";
                changed = true;
            }
            if (AdjustChannelSubnet(bridge, ref chan4))
            {
                changed = true;
            }
            if (changed)
            {
                // complete the sysconfig.dat file
                StreamWriter sw = new StreamWriter(fileName);
                // Written in the same name="value" form the reader parses, with the header line
                // first because the reader skips it.
                sw.WriteLine("ENVT0100,");
                sw.WriteLine(string.Format("sModel=\"{0}\"", model));
                sw.WriteLine(string.Format("sVersion=\"{0}\"", version));
                sw.WriteLine(string.Format("sBridge=\"{0}\"", bridge));
                sw.WriteLine(string.Format("sCH1=\"{0}\"", chan1));
                sw.WriteLine(string.Format("sCH2=\"{0}\"", chan2));
                sw.WriteLine(string.Format("sCH3=\"{0}\"", chan3));
                sw.WriteLine(string.Format("sCH4=\"{0}\"", chan4));
                sw.Close();
            }

            // check if there should be a network initialization delay
            if (preNetDelay > 0)
            {
                if (showDelays)
                {
                    System.Console.WriteLine(string.Format("Wait pre network delay for {0} ms", preNetDelay));
                }
                // This wait runs whether or not the file was rewritten.
                Thread.Sleep(preNetDelay);
            }

            // There are occasions (during boot) where changing System IP results in error (0xEA)
            // "Element Not Found" because Net Bridge Driver cannot be found; overcome this by
            // retrying the network address setting with a small delay

            // set the network values 
            retries = 0;
            // The loop ends on success or after maxRetries failed passes, which the error branch
            // after it reports. Adapters are set in order bridge, CH1 to CH4, and a failure
            // restarts from the bridge.
            for (; ; )
            {
                // set to default value: easier to find what went wrong 
                currentNetAdapter = "Network Bridge";

                // show '0.0.0.0' as 'none'
                bridge = bridge.Replace("0.0.0.0", "none");
                errCode = ExecShellCmd("netsh", string.Format("interface ip set address \"{0}\" static {1}", "Network Bridge", bridge), true, true);

                if (errCode == 0)
                {
                    currentNetAdapter = "CH1";
                    // Unlike the bridge name, which contains a space, channel names go unquoted.
                    // Each step runs only if every earlier one returned 0.
                    errCode = ExecShellCmd("netsh", string.Format("interface ip set address {0} static {1}", "CH1", chan1), true, true);
                }
                if (errCode == 0)
                {
                    currentNetAdapter = "CH2";
                    errCode = ExecShellCmd("netsh", string.Format("interface ip set address {0} static {1}", "CH2", chan2), true, true);
                }
                if (errCode == 0)
                {
                    currentNetAdapter = "CH3";
                    errCode = ExecShellCmd("netsh", string.Format("interface ip set address {0} static {1}", "CH3", chan3), true, true);
                }
                if (errCode == 0)
                {
                    currentNetAdapter = "CH4";
                    errCode = ExecShellCmd("netsh", string.Format("interface ip set address {0} static {1}", "CH4", chan4), true, true);
                }
                if (errCode == 0)
                {
                    break;
                }

                // retry changing system IP?
                retries++;
                // currentNetAdapter is set just before each call, so it names the adapter whose
                // netsh call failed in this pass.
                System.Console.WriteLine(string.Format("Cannot set network address for interface '{0}', retry = {1}", currentNetAdapter, retries));
                // With maxRetries at 10 the loop makes at most 10 passes and sleeps between them,
                // not after the last.
                if (retries >= maxRetries)
                {
                    break;
                }
                if (retryNetDelay > 0)
                {
                    if (showDelays)
                    {
                        System.Console.WriteLine(string.Format("Wait retry network delay for {0} ms", retryNetDelay));
                    }
                    Thread.Sleep(retryNetDelay);
                }
            }

            // if something went wrong, exit and complain
            if (errCode != 0)
            {
                System.Console.WriteLine(string.Format("Cannot set network address for interface '{0}', errCode = {1}", currentNetAdapter, errCode));
                System.Console.WriteLine("Press a key");
                // Blocks until a key is pressed, so an unattended start halts here on failure.
                System.Console.ReadKey();
                return errCode;
            }
            else
            {
                System.Console.WriteLine(string.Format("Bridge = {0}", bridge));
                System.Console.WriteLine(string.Format("CH1 = {0}", chan1));
                System.Console.WriteLine(string.Format("CH2 = {0}", chan2));
                System.Console.WriteLine(string.Format("CH3 = {0}", chan3));
                System.Console.WriteLine(string.Format("CH4 = {0}", chan4));
            }

            // check if there should be a network init post delay
            // there may be a delay required for cams to start
            if (postNetDelay > 0)
            {
                if (showDelays)
                {
                    System.Console.WriteLine(string.Format("Wait post network delay for {0} ms", postNetDelay));
                }
                // Reached only after success, and Main starts the programs once this wait ends.
                Thread.Sleep(postNetDelay);
            }

            return 0;

        }

        /// <summary>
        /// Reads the AppPath string value under the product's Misc key in HKEY_LOCAL_MACHINE. A
        /// missing key or value, a non-string value and an empty string all give the built-in
        /// default folder.
        /// </summary>
        private static string GetAppPath()
        {
            string path = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\Misc", "AppPath", null) as string;
            return string.IsNullOrEmpty(path) ? "D:\\MivolixRC70" : path;
        }

        /// <summary>
        /// Under Mono a managed program runs as mono-sgen, so there the processes whose command
        /// line runs processName.exe are found too.
        /// </summary>
        private static Process[] GetProcessesByName(string processName)
        {
            Process[] found = Process.GetProcessesByName(processName);
            // A '\\' separator means Windows, where the direct lookup is returned as it is, even
            // when it is empty.
            if (found.Length > 0 || Path.DirectorySeparatorChar == '\\')
            {
                return found;
            }
            return Array.FindAll(Process.GetProcessesByName("mono-sgen"), p =>
            {
                try
                {
                    // In /proc cmdline the arguments are separated by NUL characters. Backslashes
                    // are turned into slashes so that a Windows-style path still yields its file
                    // name.
                    string[] cmdLine = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                    return Array.Exists(cmdLine, a => Path.GetFileName(a.Replace('\\', '/')) == processName + ".exe");
                }
                catch (IOException)
                {
                    // A process that ends before its cmdline can be read is skipped instead of
                    // failing the whole lookup.
                    return false;
                }
            });
        }

        private static bool IsProcessRunning(string processName)
        {
            return (GetProcessesByName(processName).Length > 0) ? true : false;
        }

        /// <summary>
        /// Makes at most two passes over the matching processes. The first asks each to close its
        /// main window and waits up to 3 s for it; the second kills any still listed and then waits
        /// 1 s. Returns true only if none were running at the start or none remained after the
        /// first pass, and false after a kill.
        /// </summary>
        private static bool KillProcess(string processName)
        {
            bool terminated = false;
            int retries = 0;
            do
            {
                Process[] controllerProcesses = GetProcessesByName(processName);
                if (controllerProcesses.Length == 0)
                {
                    terminated = true;
                    break;
                }
                foreach (Process p in controllerProcesses)
                {
                    if (retries == 0)
                    {
                        p.CloseMainWindow();
                        // WaitForExit's result is ignored, because the next pass looks up the name
                        // again to see what is left.
                        p.WaitForExit(3000);
                    }
                    else
                    {
                        p.Kill();
                    }
                }
                retries++;
                if (retries > 1)
                {
                    Thread.Sleep(1000);
                    break;
                }
            } while (true);
            return terminated;
        }

        /// <summary>
        /// Launches path, then checks every 10 ms, up to 1000 times (at least about 10 s), whether
        /// any process named processName is listed. Returns 0 as soon as one is, and -1 if the
        /// launch threw or none appeared; any process with that name counts.
        /// </summary>
        private static int StartProcess(string path, string processName)
        {
            int tmoSeconds;
            bool success = false;
            try
            {
                System.Diagnostics.Process.Start(path);
                tmoSeconds = 0;
                do
                {
                    Thread.Sleep(10);
                    if (GetProcessesByName(processName).Length > 0)
                    {
                        success = true;
                        break;
                    }
                    tmoSeconds++;
                } while (tmoSeconds < 1000);
            }
            catch
            {
                // Any exception from the launch, such as one for a missing file, ends up here.
                success = false;
            }
            if (!success)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}

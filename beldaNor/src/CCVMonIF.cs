/*
 * Talks to the box's monitor process over status channel 10. Each public call turns its arguments
 * into a text parameter, sends it with a numeric command ID through ExecIFCommand, and parses the
 * text reply into its outputs. Initialize opens the channel, and Shutdown closes it only if that
 * open succeeded. The open and every command run under one named mutex, so only one command is on
 * the channel at a time, even across processes that use the same name. A return of 0 means
 * success; any other value is an error code.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace beldaNor
{
    public partial class CCVMonIF
    {
        [DllImport("erc70PIF.dll", CharSet = CharSet.Unicode)]
        unsafe static extern int ExecCommand(int channel, int task, int projectNumber,
                                     int commandID,
                                     [MarshalAs(UnmanagedType.LPWStr)] string command,
                                     char** reply, int* replyLen, int* status,
                                     int timeout, bool processEvents);
        [DllImport("erc70PIF.dll")]
        static extern int OpenChannel(int channel);
        [DllImport("erc70PIF.dll")]
        static extern int CloseChannel(int channel);

        static private int MONITOR_IF_CHANNEL = 10;
        static private int STSCMD_GETHWSTATUS = 1;
        static private int STSCMD_GETTRIGGERSTS = 2;
        static private int STSCMD_SETERRORLED = 3;
        static private int STSCMD_SETSTATUSLED = 4;
        static private int STSCMD_GETSTATUS = 5;
        static private int STSCMD_GETTRIGBTNSTATUS = 6;
        static private int STSCMD_SETNETPARMS = 7;

        private System.Threading.Mutex m_ifMutex;
        private bool m_init;

        public CCVMonIF()
        {
            // The mutex is named, so every CCVMonIF instance, and any other process that opens
            // "CVMonIF", shares this one lock; it is created unowned.
            m_ifMutex = new System.Threading.Mutex(false, "CVMonIF");
            m_init = false;
        }

        public int Initialize()
        {
            m_ifMutex.WaitOne();
            // Success is judged by OpenChannel handing back the channel number it was asked for;
            // any other value makes Initialize release the lock and return -1.
            if (OpenChannel(MONITOR_IF_CHANNEL) == MONITOR_IF_CHANNEL)
            {
                m_init = true;
            }
            else
            {
                m_init = false;
                m_ifMutex.ReleaseMutex();
                return -1;
            }
            m_ifMutex.ReleaseMutex();
            return 0;
        }

        public int GetHardwareStatus(ref string reply)
        {
            // Hardware status waits at most 2000 ms, a tenth of the 20000 ms the other commands
            // allow, and its reply text is passed back unparsed.
            return ExecIFCommand(STSCMD_GETHWSTATUS, "", ref reply, 2000);
        }

        public int GetStatus(ref bool statusLEDOn, ref bool errorLEDOn,
                             ref bool shutdown, ref int hwErrCode, ref int exportStatus)
        {
            string[] tokens;
            char[] delimiters = new char[1];
            int status;

            string reply = null;

            // On success the reply holds five comma-separated fields: status LED, error LED,
            // shutdown, hardware error code and export status. For "1,0,1,12,3" the flags become
            // true, false and true, hwErrCode 12 and exportStatus 3; a flag is true only for the
            // exact text "1".
            status = ExecIFCommand(STSCMD_GETSTATUS, "", ref reply, 20000);
            if (status == 0)
            {
                delimiters[0] = ',';
                tokens = reply.Split(delimiters);

                statusLEDOn			= (tokens[0] == "1") ? true : false;

                errorLEDOn			= (tokens[1] == "1") ? true : false;

                shutdown			= (tokens[2] == "1") ? true : false;

                hwErrCode			= int.Parse(tokens[3]);
                exportStatus		= int.Parse(tokens[4]);
            }
            else
            {
                // On any error every output is reset, so callers never keep values from an earlier
                // call.
                statusLEDOn			= false;
                errorLEDOn			= false;
                shutdown			= false;
                hwErrCode			= 0;
                exportStatus		= 0;
            }
            return status;
        }

        public int GetTriggerBtnStatus(ref bool on)
        {
            int status;

            string reply = null;

            status = ExecIFCommand(STSCMD_GETTRIGBTNSTATUS, "", ref reply, 20000);
            if (status == 0)
            {
                // Only a reply of exactly "1" counts as pressed; any other text, or a failed
                // command, gives false.
                on		= (reply == "1") ? true : false;
            }
            else
            {
                on = false;
            }
            return status;
        }

        public int SetErrorLEDOn(bool on)
        {
            string param;

            param = on ? "1" : "0";

            string reply = null;

            return ExecIFCommand(STSCMD_SETERRORLED, param, ref reply, 20000);
        }

        public int SetStatusLEDOn(bool on)
        {
            string param;

            param = on ? "1" : "0";

            string reply = null;

            return ExecIFCommand(STSCMD_SETSTATUSLED, param, ref reply, 20000);
        }

        public int SetNetParams(string ipAddress, string ipMask, string ipGateway)
        {
            int status;
            string param;

            string reply = null;

            param = String.Format("{0},{1},{2}", ipAddress, ipMask, ipGateway);

            status = ExecIFCommand(STSCMD_SETNETPARMS, param, ref reply, 20000);
            if (status == 0)
            {
                // When the command itself succeeds, the value returned is the number in the
                // monitor's reply text, not the channel status.
                status = int.Parse(reply);
            }
            return status;
        }

        /// <summary>
        /// Sends one command with its parameter on the monitor channel and waits up to timeout ms
        /// for the answer. Returns the call's own error if it failed, else the monitor's status;
        /// reply gets the monitor's reply text.
        /// </summary>
        private int ExecIFCommand(int cmdID, string param, ref string reply, int timeout)
        {
            int result;
            int status = 0;
            int replyLen = 0;

            m_ifMutex.WaitOne();
            unsafe
            {
                // The reply buffer belongs to the channel and stays valid until its next command.
                char* replyBuf = null;
                result = ExecCommand(MONITOR_IF_CHANNEL, 0, 0, cmdID, param, &replyBuf, &replyLen, &status, timeout, false);
                // The reply is copied into a managed string before the lock is released, because
                // the channel reuses its buffer for the next command; a null buffer gives an empty
                // string.
                reply = (replyBuf != null) ? new string(replyBuf, 0, replyLen) : "";
            }
            m_ifMutex.ReleaseMutex();
            return (result != 0) ? result : status;
        }

        public void Shutdown()
        {
            if (m_init)
            {
                CloseChannel(MONITOR_IF_CHANNEL);
            }
        }
    }
}

/*
 * Contains two small classes: a command-queue holder exposing only its item count and the
 * SQueCommand record type, and CSpel, which creates one WBPControllerClass and passes each call
 * straight through to it. Every CSpel method returns the controller's int result unchanged.
 */
using beldaNor;
using System;
using System.Collections;
using System.Collections.Generic;
using WBProxy70Lib;

namespace ProcessServer
{
    class CVisCmdQue
    {

        /// <summary>
        /// Non-generic Queue, so items are stored as object.
        /// </summary>
        private Queue m_que;

        public CVisCmdQue()
        {
            m_que = new Queue();
        }

        public int Count
        {
            get { return m_que.Count; }
        }


        /// <summary>
        /// One queued command: its channel, type, ID, status, text, task and project number.
        /// </summary>
        public struct SQueCommand
        {
            public int Channel;
            public ECommandType CommandType;
            public Int32 CommandID;
            public Int32 Status;
            public string Command;
            public int SpelTask;
            public int ProjectNumber;
        }
    }

    class CSpel
    {

        private WBPControllerClass m_spelIF;
        public CSpel() 
        {
            m_spelIF = new WBPControllerClass();
        }

        public Boolean IsConnected
        {
            get
            {
                // The controller reports its state as an int; any nonzero value counts as
                // connected.
                if (m_spelIF != null && m_spelIF.IsConnected != 0) 
                {
                    return true;
                }
                else
                {
                    return false;
                }      
            }
        }

        public int ConnectETH(string ipAddress, int timeOut, int shareMode, int eventFlags, int portNumber,
                                string controllerName, string macAddress)
        {
            // controllerName and macAddress are by-value parameters here, so values the call
            // writes back through ref only change these local copies, not the caller's strings.
            return (m_spelIF.SpelConnectETH(ipAddress, timeOut, shareMode, eventFlags, portNumber, ref controllerName, ref macAddress));
        }

        public int ConnectUSB(int timeOut, int shareMode, int eventFlags, string controllerName, string macAddress)
        {
            return m_spelIF.SpelConnectUSB(timeOut, shareMode, eventFlags, ref controllerName, ref macAddress);
        }

        public void Disconnect()
        {
            m_spelIF.SpelDisconnect();
        }

        public int FSCmdComplete(int task, int cmdID, int errCode, string data)
        {
            return m_spelIF.SpelFSCmdComplete(task, cmdID, errCode, data);
        }

        public int FSThresholdReached(int sensorNumber, int reachedFlag)
        {
            return m_spelIF.SpelFSThresholdReached(sensorNumber, reachedFlag);
        }

        /// <summary>
        /// data is passed by ref so the controller can hand back the output bytes it reads.
        /// </summary>
        public int GetFBusOutData(Int32 boardNumber, Int32 dataByteCount, ref object data)
        {
            return m_spelIF.SpelGetFBusOutData(boardNumber, dataByteCount, ref data);
        }

        public int SetFBusInData(Int32 boardNumber, Int32 dataByteCount, object data)
        {
            return m_spelIF.SpelSetFBusInData(boardNumber, dataByteCount, data);
        }


        public int SetFBusIORes(Int32 task, Int32 eventID, Int32 errCode, Int32 byteCount, object data)
        {
            return m_spelIF.SpelSetFBusIORes(task, eventID, errCode, byteCount, data);
        }

        public int SetFBusStatData(int boardNumber, int dataByteCount, object data)
        {
            return m_spelIF.SpelSetFBusStatData(boardNumber, dataByteCount, data);
        }

        public int VGCmdComplete(int task, int cmdID, int errCode, string data)
        {
            return m_spelIF.SpelVGCmdComplete(task, cmdID, errCode, data);
        }
    }
}

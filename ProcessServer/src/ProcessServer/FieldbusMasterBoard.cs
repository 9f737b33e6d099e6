// Stand-in for the fieldbus master board and its driver behind FieldbusIF (no board can be had here).
// Its slaves are the lines "id,inputBytes,outputBytes" of the text file named by the machine setting
// Fieldbus Master\BoardFile, and its outputs are wired back to its inputs: bytes written to the outputs
// read back on the inputs, as do messages sent to a slave.
using System;
using System.Collections.Generic;
using System.IO;
using beldaNor;

namespace ProcessServer
{
	internal class FieldbusMasterBoard : FieldbusIF
	{
		private List<int[]> m_slaves = new List<int[]>();
		private byte[] m_inputs = new byte[0];
		private byte[] m_outputs = new byte[0];

		public int TotalInputBytes
		{
			get { return m_inputs.Length; }
		}

		public int TotalOutputBytes
		{
			get { return m_outputs.Length; }
		}

		public int GetBusStatus(ref int status)
		{
			status = m_slaves.Count > 0 ? 1 : 0;
			return 0;
		}

		/// <summary>
		/// "inputBytes,outputBytes\n", then "id,inputBytes,outputBytes\n" for each slave.
		/// </summary>
		public int GetConfigData(ref string data)
		{
			data = string.Format("{0},{1}\n", TotalInputBytes, TotalOutputBytes);
			foreach (int[] slave in m_slaves)
			{
				data += string.Format("{0},{1},{2}\n", slave[0], slave[1], slave[2]);
			}
			return 0;
		}

		public int GetDeviceStatus(int deviceID, ref int status)
		{
			status = m_slaves.Exists(slave => slave[0] == deviceID) ? 1 : 0;
			return 0;
		}

		public int GetInputBytes(byte[] inputBytes)
		{
			Buffer.BlockCopy(m_inputs, 0, inputBytes, 0, Math.Min(inputBytes.Length, m_inputs.Length));
			return 0;
		}

		/// <summary>
		/// Reads the slaves from the board file.
		/// </summary>
		public int Initialize()
		{
			int inputBytes = 0, outputBytes = 0;

			m_slaves.Clear();
			foreach (string line in File.ReadAllLines(Utils.GetMachineRegistryValue("Fieldbus Master", "BoardFile", "")))
			{
				string[] items = line.Split(',');
				if (items.Length == 3)
				{
					int[] slave = new int[] { int.Parse(items[0]), int.Parse(items[1]), int.Parse(items[2]) };
					m_slaves.Add(slave);
					inputBytes += slave[1];
					outputBytes += slave[2];
				}
			}
			m_inputs = new byte[inputBytes];
			m_outputs = new byte[outputBytes];
			return 0;
		}

		public int Reset()
		{
			Array.Clear(m_inputs, 0, m_inputs.Length);
			Array.Clear(m_outputs, 0, m_outputs.Length);
			return 0;
		}

		public int SendMsg(int deviceID, int msgParam, int numSendBytes, byte[] sendData, ref int numRecvBytes, ref byte[] recvData)
		{
			recvData = new byte[numSendBytes];
			Buffer.BlockCopy(sendData, 0, recvData, 0, numSendBytes);
			numRecvBytes = numSendBytes;
			return 0;
		}

		public int SetOutputBytes(byte[] outputBytes)
		{
			Buffer.BlockCopy(outputBytes, 0, m_outputs, 0, Math.Min(outputBytes.Length, m_outputs.Length));
			Buffer.BlockCopy(m_outputs, 0, m_inputs, 0, Math.Min(m_outputs.Length, m_inputs.Length));
			return 0;
		}

		public int Shutdown()
		{
			return 0;
		}
	}
}

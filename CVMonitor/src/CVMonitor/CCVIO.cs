using System;
using System.Runtime.InteropServices;

namespace CVMonitor
{
	/// <summary>
	/// Wraps the board's GPIO pins through the native Susi4 library; if initialization fails, every
	/// pin write is skipped and only the cached LED state changes.
	/// </summary>
	public class CCVIO
	{
		[DllImport("Susi4.dll")]
		private static extern int SusiLibInitialize();

		[DllImport("Susi4.dll")]
		private static extern int SusiLibUninitialize();

		[DllImport("Susi4.dll")]
		private static extern unsafe int SusiGPIOGetLevel(int ID, int bitMask, int* level);

		[DllImport("Susi4.dll")]
		private static extern int SusiGPIOSetLevel(int ID, int bitMask, int level);

		[DllImport("Susi4.dll")]
		private static extern int SusiGPIOSetDirection(int ID, int bitMask, int direction);

		[DllImport("Susi4.dll")]
		private static extern unsafe int SusiBoardGetValue(int Id, int* value);

		public CCVIO()
		{
			this.m_disabled = true;
			this.m_errorLEDOn = false;
			this.m_statusLEDOn = false;
			bool initialized;
			try
			{
				initialized = CCVIO.SusiLibInitialize() == 0;
			}
			catch (DllNotFoundException)
			{
				// A board without the library is treated like a failed initialization.
				initialized = false;
			}
			if (initialized)
			{
				// Direction 1 makes the reset button pin an input; direction 0 makes both LED pins
				// outputs. Bit mask 1 selects the single pin of each ID.
				CCVIO.SusiGPIOSetDirection(CCVIO.GPI_RST_BTN, 1, 1);
				CCVIO.SusiGPIOSetDirection(CCVIO.GPO_GRN_LED, 1, 0);
				CCVIO.SusiGPIOSetDirection(CCVIO.GPO_RED_LED, 1, 0);
				this.m_disabled = false;
			}
		}

		public bool StatusLEDOn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_statusLEDOn;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (!this.m_disabled)
				{
					// The LED is driven active-low: on writes level 0, off writes level 1.
					CCVIO.SusiGPIOSetLevel(CCVIO.GPO_GRN_LED, 1, !value ? 1 : 0);
				}
				// Cached even when the library is disabled, so the getter reports the requested
				// state, not the pin.
				this.m_statusLEDOn = value;
			}
		}

		public bool ErrorLEDOn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_errorLEDOn;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (!this.m_disabled)
				{
					CCVIO.SusiGPIOSetLevel(CCVIO.GPO_RED_LED, 1, !value ? 1 : 0);
				}
				this.m_errorLEDOn = value;
			}
		}

		public bool Disabled
		{
			get
			{
				return this.m_disabled;
			}
		}

		/// <summary>
		/// True while the reset/trigger button is pressed; the input is active-low like the LEDs.
		/// Always false when the library is disabled.
		/// </summary>
		public unsafe bool TriggerBtnOn
		{
			get
			{
				int level = 1;
				if (!this.m_disabled)
				{
					CCVIO.SusiGPIOGetLevel(CCVIO.GPI_RST_BTN, 1, &level);
				}
				return level == 0;
			}
		}

		/// <summary>
		/// Reads one of the board's hardware-monitor values; returns the library's status, 0 on
		/// success, or -1 when the library is disabled.
		/// </summary>
		public unsafe int GetBoardValue(int id, ref int value)
		{
			if (this.m_disabled)
			{
				return -1;
			}
			int boardValue = 0;
			int status = CCVIO.SusiBoardGetValue(id, &boardValue);
			value = boardValue;
			return status;
		}

		private static int GPI_RST_BTN = 9;

		private static int GPO_GRN_LED = 10;

		private static int GPO_RED_LED = 11;

		private bool m_disabled;

		private bool m_errorLEDOn;

		private bool m_statusLEDOn;
	}
}

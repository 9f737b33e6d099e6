namespace beldaNor
{
	using Microsoft.VisualC;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Shared;
	using System;
	using System.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;

	using System.Net.Sockets;
	using System.Net;

	/// <summary>
	/// Describes one controller connection. IPAddress is a plain string and nothing here parses or
	/// checks it.
	/// </summary>
	public class SCtrlrConnection 
	{
		public ECtrlrConnectType Type;	// Type of connection
		public String IPAddress;		// IP of device to connect to
		public String Name;	// Name to identify this connection
		
	}

}

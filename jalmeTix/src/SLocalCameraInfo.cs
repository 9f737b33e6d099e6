namespace jalmeTix
{
	/// <summary>
	/// What a grab library reports of one local camera: its model, ID (serial number), interface,
	/// network settings and the network card it is reached through.
	/// </summary>
	public class SLocalCameraInfo
	{
		public string ID;
		public string Model;
		public ECameraInterfaces Interface;
		public string IPAddress;
		public string IPMask;
		public string IPGateway;
		public string MACAddress;
		public string NIC_Name;
		public string NIC_IPAddress;
		/// <summary>
		/// True when the camera's address is outside the subnet of the card it is reached through.
		/// </summary>
		public bool OutsideOfSubnet;
	}
}

namespace WelviVik.Driver
{
	/// <summary>
	/// Unique printer name: the port, port number and hardware type that identify a device.
	/// </summary>
	public struct Upn_t
	{
		public string nativePort;
		public string portNumber;
		public string hardwareType;
	}

	/// <summary>
	/// The driver's IPM answer for one device (see IpmCheck).
	/// </summary>
	public struct IpmCheckResult_t
	{
		public IpmCapability_t additionalDeviceIpmCapability;
		public Upn_t uniquePrinterName;
	}
}

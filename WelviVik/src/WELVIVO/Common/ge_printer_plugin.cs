namespace WELVIVO.Common
{
	// Error number 99000-99299
	public static class ge_printer_plugin
	{
		public const int ePrinterError = 99001;
		public const string sPrinterError = "Printer Error";
		public const int eSocketError = 99002;
		public const string sSocketError = "Windows Socket Error";
		public const int eDisconnected = 99003;
		public const string sDisconnected = "Connection of the printer port is disconnected";
		public const int eInvalidParameter = 99004;
		public const string sInvalidParameter = "Invalid parameters";
		public const int eNoReply = 99005;
		public const string sNoReply = "Reply time out";
		public const int eInvalidMessage = 99006;
		public const string sInvalidMessage = "Invalid message was sent from the printer";
		public const int eBusy = 99101;
		public const string sBusy = "CX Port Manager did not send command to the printer because of Printer's condition";
		public const int eTargetBusy1 = 99102;
		public const string sTargetBusy1 = "Card Printer rejected the command because it is on the way of moving the card.";
		public const int eBusBusy = 99103;
		public const string sBusBusy = "Printer Control DLL rejected the command because the command issued by other process is on the way of processing.";
		public const int eTargetBusy2 = 99104;
		public const string sTargetBusy2 = "Card Printer rejected the command because it is on the way of printing on the retransfer film.";
		public const int eTargetBusy3 = 99105;
		public const string sTargetBusy3 = "Card Printer rejected the command because it is on the way of moving the card and printing on the retransfer film.";
		public const int eDeviceDcp360Busy = 99200;
		public const string sDeviceDcp360Busy = "Device DCP360 is busy";

		// Check whether the number is included in errors this class handles.
		public static bool IsInRange(int error) {
			// Both bounds are literals rather than named constants, so this returns true for 99000
			// through 99298 whether or not a code has an entry.
			return (99000 <= error && error < 99299);
		}

		// Get the description of the specified error number
		public static string GetDescription(int error) {
			try {
				// The entry is the one whose code equals error. For example, 99101 gets sBusy, and
				// 99000 has no entry and gives index -1, which is caught below.
				return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
			}
			catch {
				return "unknown error number";
			}
		}

		/// <summary>
		/// Lookup is by code, so the order of the entries does not matter.
		/// </summary>
		private static ErrorData[] errors_ = new ErrorData[] {
			new ErrorData(ePrinterError, sPrinterError),
			new ErrorData(eSocketError, sSocketError),
			new ErrorData(eDisconnected, sDisconnected),
			new ErrorData(eInvalidParameter, sInvalidParameter),
			new ErrorData(eNoReply, sNoReply),
			new ErrorData(eInvalidMessage, sInvalidMessage),
			new ErrorData(eBusy, sBusy),
			new ErrorData(eTargetBusy1, sTargetBusy1),
			new ErrorData(eBusBusy, sBusBusy),
			new ErrorData(eTargetBusy2, sTargetBusy2),
			new ErrorData(eTargetBusy3, sTargetBusy3),
			new ErrorData(eDeviceDcp360Busy, sDeviceDcp360Busy)
		};
	}
}

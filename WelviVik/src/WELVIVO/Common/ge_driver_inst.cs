/*
 * Maps driver-installation error codes to descriptions. IsInRange accepts 668100 to 668199, and
 * GetDescription searches the errors_ table for the matching code, falling back to fixed text when
 * there is no entry. Being in range does not mean a code has an entry: 668104 to 668189 have none.
 */
namespace WELVIVO.Common
{
	public static class ge_driver_inst
	{
		public const int eCommandLineParameterError = 668100;
		public const string sCommandLineParameterError = "Command line parameter error";
		public const int eSetupAddToSourceListFailed = 668101;
		public const string sSetupAddToSourceListFailed = "Error adding the INF dir to the system";
		public const int eSetupCopyOemInfFailed = 668102;
		public const string sSetupCopyOemInfFailed = "Error preinstalling the INF file";
		public const int eNoMatchingDriverFound = 668103;
		public const string sNoMatchingDriverFound = "No matching driver is found";
		/// <summary>
		/// Together with edummy1 through edummy9, this fills 668190 to 668199 with one code each.
		/// </summary>
		public const int eInstallationFailedOnDriverArg_begin = 668190;
		public const string sInstallationFailedOnDriverArg_begin = "Installation of a driver failed";
		public const int edummy1 = 668191;
		public const string sdummy1 = "";
		public const int edummy2 = 668192;
		public const string sdummy2 = "";
		public const int edummy3 = 668193;
		public const string sdummy3 = "";
		public const int edummy4 = 668194;
		public const string sdummy4 = "";
		public const int edummy5 = 668195;
		public const string sdummy5 = "";
		public const int edummy6 = 668196;
		public const string sdummy6 = "";
		public const int edummy7 = 668197;
		public const string sdummy7 = "";
		public const int edummy8 = 668198;
		public const string sdummy8 = "";
		public const int edummy9 = 668199;
		public const string sdummy9 = "";


		// Check whether the number is included in errors this class handles.
		public static bool IsInRange(int error) {
			// Both bounds are inclusive, so this is true for 668100 through 668199.
			return (eCommandLineParameterError <= error
				 && error <= edummy9);
		}

		// Get the description of the specified error number
		public static string GetDescription(int error) {
			// FindIndex returns -1 when no entry matches, for example 668150. Indexing errors_
			// with -1 then throws, and the catch below handles it.
			try {
				// The entry is the one whose code equals error, so 668102 gets
				// sSetupCopyOemInfFailed and 668190 sInstallationFailedOnDriverArg_begin.
				return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
			}
			catch {
				// The catch takes any exception, so every failed lookup returns this same text.
				return "unknown error number";
			}
		}

		/// <summary>
		/// FindIndex returns the first match, so if a code appeared twice, later entries with that
		/// code would never be returned.
		/// </summary>
		private static ErrorData[] errors_ = new ErrorData[] {
			new ErrorData(eCommandLineParameterError, sCommandLineParameterError),
			new ErrorData(eSetupAddToSourceListFailed, sSetupAddToSourceListFailed),
			new ErrorData(eSetupCopyOemInfFailed, sSetupCopyOemInfFailed),
			new ErrorData(eNoMatchingDriverFound, sNoMatchingDriverFound),
			new ErrorData(eInstallationFailedOnDriverArg_begin, sInstallationFailedOnDriverArg_begin),
			new ErrorData(edummy1, sdummy1),
			new ErrorData(edummy2, sdummy2),
			new ErrorData(edummy3, sdummy3),
			new ErrorData(edummy4, sdummy4),
			new ErrorData(edummy5, sdummy5),
			new ErrorData(edummy6, sdummy6),
			new ErrorData(edummy7, sdummy7),
			new ErrorData(edummy8, sdummy8),
			new ErrorData(edummy9, sdummy9)
		};
	}
}

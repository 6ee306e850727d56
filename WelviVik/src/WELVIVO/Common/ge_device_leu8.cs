namespace WELVIVO.Common
{
	using System;

	/// <summary>
	/// Class ge_device_leu8.
	/// </summary>
	public static class ge_device_leu8
	{
		/// <summary>
		/// Represents a Leu error.
		/// </summary>
		public const int eLeuError = 750000;
		/// <summary>
		/// Represents a Leu error.
		/// </summary>
		public const string sLeuError = "Leu error.";
		/// <summary>
		/// Represents an error while preparing a job.
		/// </summary>
		public const int ePrepareJobError = 751001;
		/// <summary>
		/// Represents an error while preparing a job.
		/// </summary>
		public const string sPrepareJobError = "Error preparing the job.";
		/// <summary>
		/// Represents an error while loading a job.
		/// </summary>
		public const int eLoadJobError = 751002;
		/// <summary>
		/// Represents an error while loading a job.
		/// </summary>
		public const string sLoadJobError = "Error loading the job.";
		/// <summary>
		/// Represents an error while engraving a job.
		/// </summary>
		public const int eEngraveError = 751003;
		/// <summary>
		/// Represents an error while engraving a job.
		/// </summary>
		public const string sEngraveError = "Error during engraving.";
		/// <summary>
		/// Represents an error while intializing the device.
		/// </summary>
		public const int eInitializeError = 751004;
		/// <summary>
		/// Represents an error while initializing the device.
		/// </summary>
		public const string sInitializeError = "Error initializing the device.";
		/// <summary>
		/// Represents an error while loading a card.
		/// </summary>
		public const int eLoadCardError = 751005;
		/// <summary>
		/// Represents an error while loading a card.
		/// </summary>
		public const string sLoadCardError = "Error loading a card.";
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const int eMoveCardError = 751006;
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const string sMoveCardError = "Error moving a card.";
		/// <summary>
		/// Represents an error while starting a job.
		/// </summary>
		public const int eStartJobError = 751007;
		/// <summary>
		/// Represents an error while starting a job.
		/// </summary>
		public const string sStartJobError = "Error locking the device.";
		/// <summary>
		/// Represents an error while ending a job.
		/// </summary>
		public const int eEndJobError = 751008;
		/// <summary>
		/// Represents an error while ending a job.
		/// </summary>
		public const string sEndJobError = "Error releasing the device.";
		/// <summary>
		/// Represents an error while getting device status.
		/// </summary>
		public const int eGetStatusError = 751009;
		/// <summary>
		/// Represents an error while getting device status.
		/// </summary>
		public const string sGetStatusError = "Error while retrieving status.";
		/// <summary>
		/// Represents an error when Laser firmware version does not support this function.
		/// </summary>
		public const int eTooLowFirmwareVersion = 751010;
		/// <summary>
		/// Represents an error when Laser firmware version does not support this function.
		/// </summary>
		public const string sTooLowFirmwareVersion = "The Laser firmware version does not support this function.";


		/// <summary>
		/// Represents an error while connection a camera.
		/// </summary>
		public const int eCameraNotFound = 757001;
		/// <summary>
		///  Represents an error while connection a camera.
		/// </summary>
		public const string sCameraNotFound = "Camera not found";
		/// <summary>
		/// Represents an error while connection a camera.
		/// </summary>
		public const int eCameraConnectionFailed = 757002;
		/// <summary>
		/// Represents an error while connection a camera.
		/// </summary>
		public const string sCameraConnectionFailed = "Camera connection failed";
		/// <summary>
		/// Represents an error while Camera processing a job.
		/// </summary>
		public const int eCameraJobFailed = 757003;
		/// <summary>
		/// Represents an error while Camera processing a job.
		/// </summary>
		public const string sCameraJobFailed = "Camera job failed";


		/// <summary>
		/// Represents an error when cover is open.
		/// </summary>
		public const int eLidOpen = 758001;
		/// <summary>
		/// Represents an error when cover is open.
		/// </summary>
		public const string sLidOpen = "Lid is open";
		/// <summary>
		/// Represents an error while jam.
		/// </summary>
		public const int eCardJam = 758002;
		/// <summary>
		/// Represents an error while jam.
		/// </summary>
		public const string sCardJam = "Card Jam";
		/// <summary>
		/// Represents a controller error.
		/// </summary>
		public const int eControllerError = 758003;
		/// <summary>
		/// Represents a controller error.
		/// </summary>
		public const string sControllerError = "Controller Error";
		/// <summary>
		///  Represents an error when the laser chamber is open.
		/// </summary>
		public const int eLaserChamberOpen = 758004;
		/// <summary>
		/// Represents an error when the laser chamber is open.
		/// </summary>
		public const string sLaserChamberOpen = "laser chamber open";


		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const int eAdelFeederBase = 759100;
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const string sAdelFeederBase = "Adel Feeder Error Base";

		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const int eAdelFeeder2 = 759102;
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const string sAdelFeeder2 = "Adel Feeder Error 2";

		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const int eAdelFeeder3 = 759103;
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const string sAdelFeeder3 = "Adel Feeder Error 3";

		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const int eAdelFeeder7 = 759107;
		/// <summary>
		/// Represents an error while moving a card.
		/// </summary>
		public const string sAdelFeeder7 = "Adel Feeder Error 7";

		/// <summary>
		/// Represents an error when no entity is in the job
		/// </summary>
		public const int eNoEntityInThisJob = 759201;
		/// <summary>
		/// Represents an error when no entity is in the job
		/// </summary>
		public const string sNoEntityInThisJob = "No Entity in this job";

		/// <summary>
		/// Represents an error while communicating with Laser via serial port.
		/// </summary>
		public const int eLaserSerialCommunicationError = 759301;
		/// <summary>
		/// Represents an error while communicating with Laser via serial port.
		/// </summary>
		public const string sLaserSerialCommunicationError = "Laser serial communication error";

		/// <summary>
		/// Represents an error while communicating with the motor via serial port.
		/// </summary>
		public const int eMotorSerialCommunicationError = 759401;
		/// <summary>
		/// Represents an error while communicating with the motor via serial port.
		/// </summary>
		public const string sMotorSerialCommunicationError = "Motor serial communication error";
		/// <summary>
		/// Represents an error while reading LASER settings file.
		/// </summary>
		public const int eErrorReadingLaserSettingsXmlFile = 759402;
		/// <summary>
		/// Represents an error while reading LASER settings file.
		/// </summary>
		public const string sErrorReadingLaserSettingsXmlFile = "Error reading lasersettings.xml file";
		/// <summary>
		/// Represents an error while reading the error file.
		/// </summary>
		public const int eErrorReadingErrorXmlFile = 759403;
		/// <summary>
		/// Represents an error while reading the error file.
		/// </summary>
		public const string sErrorReadingErrorXmlFile = "Error reading/locating error.xml file";

		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const int eTimeoutInput = 759405;
		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const string sTimeoutInput = "Timeout (input)";
		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const int eTimeoutLoad = 759406;
		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const string sTimeoutLoad = "Timeout (load)";

		/// <summary>
		/// Represents an engraver error while the door is open
		/// </summary>
		public const int eShutter = 759407;
		/// <summary>
		/// Represents an engraver error while the door is open
		/// </summary>
		public const string sShutter = "Door open";

		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const int eTimeoutEject = 759408;
		/// <summary>
		/// Represents a Timeout error
		/// </summary>
		public const string sTimeoutEject = "Timeout (eject)";

		/// <summary>
		/// Represents an error while the engraver is home positioning
		/// </summary>
		public const int eErrorHomePositioning = 759409;
		/// <summary>
		/// Represents an error while the engraver is home positioning
		/// </summary>
		public const string sErrorHomePositioning = "Error home positioning";

		/// <summary>
		/// Represents a Init error
		/// </summary>
		public const int eInitRequired = 759410;
		/// <summary>
		/// Represents a Init error
		/// </summary>
		public const string sInitRequired = "Init required";

		/// <summary>
		/// Represents an error while starting Samlight
		/// </summary>
		public const int eProgramNotFound = 759501;
		/// <summary>
		/// Represents an error while starting Samlight
		/// </summary>
		public const string sProgramNotFound = "Program not found";

		/// <summary>
		/// Represents an error while communicating with Samlight port
		/// </summary>
		public const int eSamlightNotStarted = 759502;
		/// <summary>
		/// Represents an error while communicating with Samlight port
		/// </summary>
		public const string sSamlightNotStarted = "Samlight not started";

		/// <summary>
		/// Represents an error while communicating with Display via serial port.
		/// </summary>
		public const int eDisplaySerialCommunicationError = 759601;
		/// <summary>
		/// Represents an error while communication with Display via serial port.
		/// </summary>
		public const string sDisplaySerialCommunicationError = "Display serial communication error";


		/// <summary>
		/// Represents an error while opening an engraving job
		/// </summary>
		public const int eScapsJobFileNotFound = 759602;
		/// <summary>
		/// Represents an error while opening an engraving job
		/// </summary>
		public const string sScapsJobFileNotFound = "Scaps job file not found";

		/// <summary>
		/// Represents an error when another Job is already running
		/// </summary>
		public const int eAnotherJobIsAlreadyRunning = 759603;
		/// <summary>
		/// Represents an error when another Job is already running
		/// </summary>
		public const string sAnotherJobIsAlreadyRunning = "Another job is already running";

		/// <summary>
		/// Represents an error when an unknown command is sent to Display
		/// </summary>
		public const int eUnknownCommand = 759604;
		/// <summary>
		/// Represents an error when an unknown command is sent to Display
		/// </summary>
		public const string sUnknownCommand = "Unknown command";

		/// <summary>
		/// Represents an error when an invalid XMl format
		/// </summary>
		public const int eInvalidXmlFormat = 759605;
		/// <summary>
		/// Represents an error when an invalid XMl format
		/// </summary>
		public const string sInvalidXmlFormat = "Invalid XML format";

		/// <summary>
		/// Represents an error when an Parameter is invalid
		/// </summary>
		public const int eParameterError = 759606;
		/// <summary>
		/// Represents an error when an Parameter is invalid
		/// </summary>
		public const string sParameterError = "Parameter error";

		/// <summary>
		/// Represents an error when commands are sent in a wrong sequence
		/// </summary>
		public const int eCommandSequenceError = 759607;
		/// <summary>
		/// Represents an error when commands are sent in a wrong sequence
		/// </summary>
		public const string sCommandSequenceError = "Command Sequence Error";

		/// <summary>
		/// Represents an error when image file in job is not found
		/// </summary>
		public const int eScapsJobImageNotFound = 759608;
		/// <summary>
		/// Represents an error when image file in job is not found
		/// </summary>
		public const string sScapsJobImageNotFound = "Scaps Job Image Not Found";

		/// <summary>
		/// Represents an error when an image file in job could not be opened
		/// </summary>
		public const int eScapsJobCannotOpenImage = 759609;
		/// <summary>
		/// Represents an error when an image file in job could not be opened
		/// </summary>
		public const string sScapsJobCannotOpenImage = "Scaps Job Cannot Open Image";


		/// <summary>
		/// Represents an error while communicating with External base via TCP-IP.
		/// </summary>
		public const int eExternalBaseError = 759701;
		/// <summary>
		/// Represents an error while communication with External base via TCP-IP.
		/// </summary>
		public const string sExternalBaseError = "External base error";

		/// <summary>
		/// Represents an error while communicating with Vision via serial port.
		/// </summary>
		public const int eVisionSerialCommunicationError = 759801;
		/// <summary>
		/// Represents an error while communication with Vision via serial port.
		/// </summary>
		public const string sVisionSerialCommunicationError = "Vision serial communication error";

		/// <summary>
		/// Represents an error while openeing serial port.
		/// </summary>
		public const int eGenericSerialOpenError = 759900;
		/// <summary>
		/// Represents an error while openeing serial port.
		/// </summary>
		public const string sGenericSerialOpenError = "Generic Serial Open Error";

		/// <summary>
		/// Represents an error while closing serial port.
		/// </summary>
		public const int eGenericSerialCloseError = 759901;
		/// <summary>
		/// Represents an error while closing serial port.
		/// </summary>
		public const string sGenericSerialCloseError = "Generic Serial Close Error";

		/// <summary>
		/// Represents an error while committing the write filter.
		/// </summary>
		public const int eEwfCommitError = 759902;
		/// <summary>
		/// Represents an error while committing the write filter.
		/// </summary>
		public const string sEwfCommitError = "Ewf Commit Error";

		/// <summary>
		/// Represents an error when the device is busy.
		/// </summary>
		public const int eBusy = 759999;
		/// <summary>
		/// Represents an error when the device is busy.
		/// </summary>
		public const string sBusy = "Busy";

		/// <summary>
		/// Determines whether the specified error is within this module.
		/// </summary>
		/// <param name="error">Specifies the error code.</param>
		/// <returns><c>true</c> if within this module, <c>false</c> if out of this module.</returns>
		public static bool IsInRange(int error)
		{
			// Both bounds are inclusive. 750000 (eLeuError) and 759999 (eBusy) give true, while
			// 749999 gives false. Any constant added to this class needs a value in 750000 to
			// 759999 for this check to accept it. The check only compares against the two bounds
			// and does not consult errors_, so a code can pass here without having an entry of its
			// own.
			return error >= eLeuError && error <= eBusy;
		}

		/// <summary>
		/// Gets the error description.
		/// </summary>
		/// <param name="error">Specificies the error code.</param>
		/// <returns>The description corresponding to the error.</returns>
		public static string GetDescription(int error)
		{
			// The catch takes the place of a found check, so a code without an entry costs an
			// exception rather than a comparison.
			try
			{
				// The lookup takes the entry of errors_ whose code equals error, so the order of
				// the entries does not matter. For example, 750000 returns "Leu error.", the first
				// entry. A code without an entry gives the index -1, which lands outside the array.
				return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
			}
			catch
			{
				// Any exception from the lookup ends here, so this method never throws and always
				// returns a string. A code without an entry gives the index -1, which raises
				// IndexOutOfRangeException, which is caught. Callers cannot tell from the return
				// value whether the code was found, except by comparing against this fixed text.
				// It does not depend on IsInRange, so codes that IsInRange accepts can still end
				// here.
				return "unknown error number";
			}
		}

		/// <summary>
		/// Array of errors.
		/// </summary>
		private static ErrorData[] errors_ =
			{
				new ErrorData(eLeuError, sLeuError),
				new ErrorData(ePrepareJobError, sPrepareJobError),
				new ErrorData(eLoadJobError, sLoadJobError),
				new ErrorData(eEngraveError, sEngraveError),
				new ErrorData(eInitializeError, sInitializeError),
				new ErrorData(eLoadCardError, sLoadCardError),
				new ErrorData(eMoveCardError, sMoveCardError),
				new ErrorData(eStartJobError, sStartJobError),
				new ErrorData(eEndJobError, sEndJobError),
				new ErrorData(eGetStatusError, sGetStatusError),
				new ErrorData(eTooLowFirmwareVersion, sTooLowFirmwareVersion),

				new ErrorData(eCameraNotFound, sCameraNotFound),
				new ErrorData(eCameraConnectionFailed, sCameraConnectionFailed),
				new ErrorData(eCameraJobFailed, sCameraJobFailed),

				new ErrorData(eLidOpen, sLidOpen),
				new ErrorData(eCardJam, sCardJam),
				new ErrorData(eControllerError, sControllerError),
				new ErrorData(eLaserChamberOpen, sLaserChamberOpen),

				new ErrorData(eAdelFeederBase, sAdelFeederBase),
				new ErrorData(eAdelFeeder2, sAdelFeeder2),
				new ErrorData(eAdelFeeder3, sAdelFeeder3),
				new ErrorData(eAdelFeeder7, sAdelFeeder7),

				new ErrorData(eNoEntityInThisJob, sNoEntityInThisJob),

				new ErrorData(eLaserSerialCommunicationError, sLaserSerialCommunicationError),
				new ErrorData(eMotorSerialCommunicationError, sMotorSerialCommunicationError),
				new ErrorData(eErrorReadingLaserSettingsXmlFile, sErrorReadingLaserSettingsXmlFile),
				new ErrorData(eErrorReadingErrorXmlFile, sErrorReadingErrorXmlFile),
				new ErrorData(eTimeoutInput, sTimeoutInput),
				new ErrorData(eTimeoutLoad, sTimeoutLoad),
				new ErrorData(eShutter, sShutter),
				new ErrorData(eTimeoutEject, sTimeoutEject),
				new ErrorData(eErrorHomePositioning, sErrorHomePositioning),
				new ErrorData(eInitRequired, sInitRequired),

				new ErrorData(eProgramNotFound, sProgramNotFound),
				new ErrorData(eSamlightNotStarted, sSamlightNotStarted),

				new ErrorData(eDisplaySerialCommunicationError, sDisplaySerialCommunicationError),
				new ErrorData(eScapsJobFileNotFound, sScapsJobFileNotFound),
				new ErrorData(eAnotherJobIsAlreadyRunning, sAnotherJobIsAlreadyRunning),
				new ErrorData(eUnknownCommand, sUnknownCommand),
				new ErrorData(eInvalidXmlFormat, sInvalidXmlFormat),
				new ErrorData(eParameterError, sParameterError),
				new ErrorData(eCommandSequenceError, sCommandSequenceError),
				new ErrorData(eScapsJobImageNotFound, sScapsJobImageNotFound),
				new ErrorData(eScapsJobCannotOpenImage, sScapsJobCannotOpenImage),

				new ErrorData(eExternalBaseError, sExternalBaseError),

				new ErrorData(eVisionSerialCommunicationError, sVisionSerialCommunicationError),

				new ErrorData(eGenericSerialOpenError, sGenericSerialOpenError),
				new ErrorData(eGenericSerialCloseError, sGenericSerialCloseError),
				new ErrorData(eEwfCommitError, sEwfCommitError),

				new ErrorData(eBusy, sBusy)
			};
	}
}

namespace WELVIVO.Common {
 
   /// <summary>
   /// Error codes and operator texts for the printer, laid out like the laminator table: paired e
   /// and s constants, plus errors_ for lookup by number.
   /// </summary>
   public static class ge_device_espresso {
      /// <summary>
      /// Base of the printer range, and GetDescription returns sUnknownError for it.
      /// </summary>
      public const int eUnknownError                          = 730000;   // USB file operation error
      public const string sUnknownError                       = "USB file operation error";
      public const int eCommandError                          = 730001;   // Command error
      public const string sCommandError                       = "Command error";
      public const int eParameterError                        = 730002;   // Parameter error
      public const string sParameterError                     = "Parameter error";
      public const int eCoordinatesError                      = 730003;   // Coordinates error
      public const string sCoordinatesError                   = "Coordinates error";
      public const int eNbParameterError                      = 730004;   // Number of parameters error
      public const string sNbParameterError                   = "Number of parameters error";
      public const int eFontError                             = 730005;   // Font error
      public const string sFontError                          = "Font error";
      public const int eFlashError                            = 730006;   // Flash error
      public const string sFlashError                         = "Flash error";
      public const int eSecurityCode                          = 730007;   // Security code
      public const string sSecurityCode                       = "Security code";
      public const int eManualInsertionError                  = 730008;   // Manual insertion error
      public const string sManualInsertionError               = "Manual insertion error";
      public const int eAbsentOptionError                     = 730009;   // Absent option error
      public const string sAbsentOptionError                  = "Absent option error";
      public const int eSensorError                           = 730010;   // Sensor error
      public const string sSensorError                        = "Sensor error";
      public const int eFeederEmptyError                      = 730011;   // Feeder empty error
      public const string sFeederEmptyError                   = "Feeder empty error";
      public const int eWifiCommunicationError                = 730012;   // Wifi communication error
      public const string sWifiCommunicationError             = "Wifi communication error";
      public const int eOutOfRibbonError                      = 730013;   // Out of ribbon error
      public const string sOutOfRibbonError                   = "Out of ribbon error";
      public const int eRibbonDetectionError                  = 730014;   // Ribbon detection error
      public const string sRibbonDetectionError               = "Ribbon detection error";
      public const int eNoRibbonError                         = 730015;   // No ribbon error
      public const string sNoRibbonError                      = "No ribbon error";
      public const int eMagneticCommunicationError            = 730016;   // Magnetic communication error
      public const string sMagneticCommunicationError         = "Magnetic communication error";
      public const int eAuthAuthError                         = 730017;   // Auth auth error
      public const string sAuthAuthError                      = "Auth auth error";
      public const int eTagReadError                          = 730018;   // Tag read error
      public const string sTagReadError                       = "Tag read error";
      public const int eTagWriteError                         = 730019;   // Tag write error
      public const string sTagWriteError                      = "Tag write error";
      public const int eTagLockError                          = 730020;   // Tag lock error
      public const string sTagLockError                       = "Tag lock error";
      public const int eTagWrongRibbonError                   = 730021;   // Tag wrong ribbon error
      public const string sTagWrongRibbonError                = "Tag wrong ribbon error";
      public const int eTagEndRibbonError                     = 730022;   // Tag end ribbon error
      public const string sTagEndRibbonError                  = "Tag end ribbon error";
      public const int eInputCardErrorInFlipoverStation       = 730023;   // Input card error in flipover station
      public const string sInputCardErrorInFlipoverStation    = "Input card error in flipover station";
      public const int eOutputCardErrorInFlipoverStation      = 730024;   // Output card error in flipover station
      public const string sOutputCardErrorInFlipoverStation   = "Output card error in flipover station";
      public const int eTagProjectCodeError                   = 730025;   // Tag project code error
      public const string sTagProjectCodeError                = "Tag project code error";
      public const int eMoveBackCardErrorInContactModule      = 730026;   // Move back card error in contact module
      public const string sMoveBackCardErrorInContactModule   = "Move back card error in contact module";
      /// <summary>
      /// Numbers jump here from 730026 to 730033, and 730027 through 730032 have no constant. More
      /// gaps follow, for example 730035, 730037 through 730042, 730045 and 730060 through 730062.
      /// </summary>
      public const int eInputCardErrorInContactStation        = 730033;   // Input card error in contact station
      public const string sInputCardErrorInContactStation     = "Input card error in contact station";
      public const int eOutputCardErrorInContactStation       = 730034;   // Output card error in contact station
      public const string sOutputCardErrorInContactStation    = "Output card error in contact station";
      public const int eMoveBackCardErrorInContactlessModule  = 730036;   // Move back card error in contactless module
      public const string sMoveBackCardErrorInContactlessModule = "Move back card error in contactless module";
      public const int eInputCardErrorInMagneticStation       = 730043;   // Input card error in magnetic station
      public const string sInputCardErrorInMagneticStation    = "Input card error in magnetic station";
      public const int eOutputCardErrorInMagneticStation      = 730044;   // Output card error in magnetic station
      public const string sOutputCardErrorInMagneticStation   = "Output card error in magnetic station";
      public const int eMoveBackCardErrorInMagneticModule     = 730046;   // Move back card error in magnetic module
      public const string sMoveBackCardErrorInMagneticModule  = "Move back card error in magnetic module";
      public const int eCardTransportError                    = 730050;   // Card transport error
      public const string sCardTransportError                 = "Card transport error";
      public const int eInputCardErrorInPrintStation          = 730053;   // Input card error in print station
      public const string sInputCardErrorInPrintStation       = "Input card error in print station";
      public const int eOutputCardErrorInPrintStation         = 730054;   // Output card error in print station
      public const string sOutputCardErrorInPrintStation      = "Output card error in print station";
      public const int eEdgeInputCardErrorInPrintModule       = 730055;   // Edge input card error in print module
      public const string sEdgeInputCardErrorInPrintModule    = "Edge input card error in print module";
      public const int eMoveBackCardErrorInPrintModule        = 730056;   // Move back card error in print module
      public const string sMoveBackCardErrorInPrintModule     = "Move back card error in print module";
      public const int ePrintHeadCoverOpenError               = 730057;   // Print head cover open error
      public const string sPrintHeadCoverOpenError            = "Print head cover open error";
      public const int eTemperatureErrorInPrintModule         = 730058;   // Temperature error in print module
      public const string sTemperatureErrorInPrintModule      = "Temperature error in print module";
      public const int eHeadTransportationErrorInPrintModule  = 730059;   // Head transportation error in print module
      public const string sHeadTransportationErrorInPrintModule = "Head transportation error in print module";
      public const int eInputCardErrorInLaminatorStation      = 730063;   // Input card error in laminator station
      public const string sInputCardErrorInLaminatorStation   = "Input card error in laminator station";
      public const int eOutputCardErrorInLaminatorStation     = 730064;   // Output card error in laminator station
      public const string sOutputCardErrorInLaminatorStation  = "Output card error in laminator station";
      public const int eMoveBackCardErrorInLaminatorModule    = 730066;   // Move back card error in laminator module
      public const string sMoveBackCardErrorInLaminatorModule = "Move back card error in laminator module";
      /// <summary>
      /// Text covers both full and open, so the message alone does not say which state the stacker
      /// is in.
      /// </summary>
      public const int eStackerIsFull                         = 730071;   // Stacker is full or open
      public const string sStackerIsFull                      = "Stacker is full or open";
      public const int eStackerIsMissing                      = 730072;   // Stacker is missing
      public const string sStackerIsMissing                   = "Stacker is missing";
      public const int eStackerCommunicationError             = 730073;   // Stacker communication error
      public const string sStackerCommunicationError          = "Stacker communication error";
      public const int eRotationErrorInFlipOverModule         = 730074;   // Rotation error in flip over module
      public const string sRotationErrorInFlipOverModule      = "Rotation error in flip over module";
      public const int eContactErrorInContactModule           = 730075;   // Contact error in contact module
      public const string sContactErrorInContactModule        = "Contact error in contact module";
      public const int eCommunicationError                    = 730080;   // Communication error
      public const string sCommunicationError                 = "Communication error";
      public const int eMagneticCardDetectionErrorInEncoderModule = 730081;   // Magnetic card detection error in encoder module
      public const string sMagneticCardDetectionErrorInEncoderModule = "Magnetic card detection error in encoder module";
      public const int eMagneticCardReadingErrorInEncoderModule = 730082;   // Magnetic card reading error in encoder module
      public const string sMagneticCardReadingErrorInEncoderModule = "Magnetic card reading error in encoder module";
      public const int eMagneticCardWritingErrorInEncoderModule = 730083;   // Magnetic card writing error in encoder module
      public const string sMagneticCardWritingErrorInEncoderModule = "Magnetic card writing error in encoder module";
      /// <summary>
      /// Shares its text with sStackerIsFull, so operators see the same message for 730071 and
      /// 730084; only the number tells them apart.
      /// </summary>
      public const int eOutputHopperIsFullError               = 730084;   // Stacker is full or open
      public const string sOutputHopperIsFullError            = "Stacker is full or open";
      public const int eBitmapTimeoutError                    = 730085;   // Bitmap timeout error
      public const string sBitmapTimeoutError                 = "Bitmap timeout error";
      public const int eSpecialTagError                       = 730086;   // Special tag error
      public const string sSpecialTagError                    = "Special tag error";
      public const int eForbiddenRibbonError                  = 730087;   // Forbidden ribbon error
      public const string sForbiddenRibbonError               = "Forbidden ribbon error";
      public const int eUntaggedRibbonError                   = 730088;   // Untagged ribbon error
      public const string sUntaggedRibbonError                = "Untagged ribbon error";
      public const int eProjectCodeMismatch                   = 730089;   // Printer/tag project codes mismatch or untagged ribbon installed in a printer with a project code not 0
      public const string sProjectCodeMismatch                = "Printer/tag project codes mismatch or untagged ribbon installed in a printer with a project code not 0";
      /// <summary>
      /// No constant exists for 730090 through 730094, so the codes resume here after 730089.
      /// </summary>
      public const int eMagneticBlank                         = 730095;   // No mag stripe detected: check mag stripe presence/direction 
      public const string sMagneticBlank                      = "No mag stripe detected: check mag stripe presence/direction ";
      public const int eColorSensorNotCalibrated              = 730096;   // New Ribbon type detected.
      public const string sColorSensorNotCalibrated           = "New Ribbon type detected.";
      public const int eDualFeederEmptyError                  = 730097;   // Dual Feeder empty error
      public const string sDualFeederEmptyError               = "Dual Feeder empty error";
      /// <summary>
      /// 730098 and 730099 have no constant. The codes resume at 730100 and run consecutively up to
      /// 730108.
      /// </summary>
      public const int eWriteFailureTimeout                   = 730100;   // Write failure timeout
      public const string sWriteFailureTimeout                = "Write failure timeout";
      public const int eReadFailureTimeout                    = 730101;   // Read failure timeout
      public const string sReadFailureTimeout                 = "Read failure timeout";
      public const int eUnexpectedFirmwareAnswer              = 730102;   // Unexpected firmware answer
      public const string sUnexpectedFirmwareAnswer           = "Unexpected firmware answer";
      public const int eBadCommand                            = 730103; // Bad command
      public const string sBadCommand                         = "Bad command";
      public const int eSystemError                           = 730104; // System error
      public const string sSystemError                        = "System error";
      public const int ePrinterSwitchedOff                    = 730105; // Printer switched off
      public const string sPrinterSwitchedOff                 = "Printer switched off";
      public const int eSpoolerError                          = 730106; // Spooler error
      public const string sSpoolerError                       = "Spooler error";
      public const int eChipEncodingError                     = 730107; // Chip encoding error
      public const string sChipEncodingError                  = "Chip encoding error";
      public const int eOutputHopperOpen                      = 730108; // Output hopper open
      public const string sOutputHopperOpen                   = "Output hopper open";
      /// <summary>
      /// Sits far from the rest of the codes: its offset from eUnknownError is 1000, while it is
      /// still below the IsInRange limit. GetDescription finds it by its code all the same.
      /// </summary>
      public const int eInvalidFirmwareVersion                = 731000; // Invalid firmware version
      public const string sInvalidFirmwareVersion             = "Invalid firmware version";



      /// <summary>
      /// Accepts 730000 through 739998 because the upper bound is exclusive. That span is far wider
      /// than the listed codes, so passing IsInRange does not mean GetDescription has a text for
      /// the code.
      /// </summary>
      public static bool IsInRange(int error) => error >= eUnknownError && error < 739999;
      /// <summary>
      /// Same lookup as the laminator table: the entry of errors_ whose stored code equals error.
      /// Example: 731000 gives "Invalid firmware version". IsInRange is not consulted here.
      /// </summary>
      public static string GetDescription( int error ) {
         try {
            // A code without an entry gives the index -1, which throws, and the bare catch
            // returns the fallback. Any other exception raised here is swallowed the same way.
            return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
         } catch {
            return "unknown error number";
         }
      }
      /// <summary>
      /// Built once when the class is first used. GetDescription searches it by code, so the order
      /// of the entries does not matter.
      /// </summary>
      private static ErrorData[] errors_ = new ErrorData[] {
         new ErrorData(eUnknownError                            , sUnknownError   ),
         new ErrorData(eCommandError                            , sCommandError   ),
         new ErrorData(eParameterError                          , sParameterError ),
         new ErrorData(eCoordinatesError                        , sCoordinatesError        ),
         new ErrorData(eNbParameterError                        , sNbParameterError        ),
         new ErrorData(eFontError                               , sFontError      ),
         new ErrorData(eFlashError                              , sFlashError     ),
         new ErrorData(eSecurityCode                            , sSecurityCode   ),
         new ErrorData(eManualInsertionError                    , sManualInsertionError    ),
         new ErrorData(eAbsentOptionError                       , sAbsentOptionError       ),
         new ErrorData(eSensorError                             , sSensorError    ),
         new ErrorData(eFeederEmptyError                        , sFeederEmptyError        ),
         new ErrorData(eWifiCommunicationError                  , sWifiCommunicationError  ),
         new ErrorData(eOutOfRibbonError                        , sOutOfRibbonError        ),
         new ErrorData(eRibbonDetectionError                    , sRibbonDetectionError    ),
         new ErrorData(eNoRibbonError                           , sNoRibbonError  ),
         new ErrorData(eMagneticCommunicationError              , sMagneticCommunicationError              ),
         new ErrorData(eAuthAuthError                           , sAuthAuthError  ),
         new ErrorData(eTagReadError                            , sTagReadError   ),
         new ErrorData(eTagWriteError                           , sTagWriteError  ),
         new ErrorData(eTagLockError                            , sTagLockError   ),
         new ErrorData(eTagWrongRibbonError                     , sTagWrongRibbonError     ),
         new ErrorData(eTagEndRibbonError                       , sTagEndRibbonError       ),
         new ErrorData(eInputCardErrorInFlipoverStation         , sInputCardErrorInFlipoverStation         ),
         new ErrorData(eOutputCardErrorInFlipoverStation        , sOutputCardErrorInFlipoverStation        ),
         new ErrorData(eTagProjectCodeError                     , sTagProjectCodeError     ),
         new ErrorData(eMoveBackCardErrorInContactModule        , sMoveBackCardErrorInContactModule        ),
         new ErrorData(eInputCardErrorInContactStation          , sInputCardErrorInContactStation          ),
         new ErrorData(eOutputCardErrorInContactStation         , sOutputCardErrorInContactStation         ),
         new ErrorData(eMoveBackCardErrorInContactlessModule    , sMoveBackCardErrorInContactlessModule    ),
         new ErrorData(eInputCardErrorInMagneticStation         , sInputCardErrorInMagneticStation         ),
         new ErrorData(eOutputCardErrorInMagneticStation        , sOutputCardErrorInMagneticStation        ),
         new ErrorData(eMoveBackCardErrorInMagneticModule       , sMoveBackCardErrorInMagneticModule       ),
         new ErrorData(eCardTransportError                      , sCardTransportError      ),
         new ErrorData(eInputCardErrorInPrintStation            , sInputCardErrorInPrintStation            ),
         new ErrorData(eOutputCardErrorInPrintStation           , sOutputCardErrorInPrintStation           ),
         new ErrorData(eEdgeInputCardErrorInPrintModule         , sEdgeInputCardErrorInPrintModule         ),
         new ErrorData(eMoveBackCardErrorInPrintModule          , sMoveBackCardErrorInPrintModule          ),
         new ErrorData(ePrintHeadCoverOpenError                 , sPrintHeadCoverOpenError ),
         new ErrorData(eTemperatureErrorInPrintModule           , sTemperatureErrorInPrintModule           ),
         new ErrorData(eHeadTransportationErrorInPrintModule    , sHeadTransportationErrorInPrintModule    ),
         new ErrorData(eInputCardErrorInLaminatorStation        , sInputCardErrorInLaminatorStation        ),
         new ErrorData(eOutputCardErrorInLaminatorStation       , sOutputCardErrorInLaminatorStation       ),
         new ErrorData(eMoveBackCardErrorInLaminatorModule      , sMoveBackCardErrorInLaminatorModule      ),
         new ErrorData(eStackerIsFull                           , sStackerIsFull  ),
         new ErrorData(eStackerIsMissing                        , sStackerIsMissing        ),
         new ErrorData(eStackerCommunicationError               , sStackerCommunicationError               ),
         new ErrorData(eRotationErrorInFlipOverModule           , sRotationErrorInFlipOverModule           ),
         new ErrorData(eContactErrorInContactModule             , sContactErrorInContactModule             ),
         new ErrorData(eCommunicationError                      , sCommunicationError      ),
         new ErrorData(eMagneticCardDetectionErrorInEncoderModule   , sMagneticCardDetectionErrorInEncoderModule   ),
         new ErrorData(eMagneticCardReadingErrorInEncoderModule     , sMagneticCardReadingErrorInEncoderModule     ),
         new ErrorData(eMagneticCardWritingErrorInEncoderModule     , sMagneticCardWritingErrorInEncoderModule     ),
         new ErrorData(eOutputHopperIsFullError                 , sOutputHopperIsFullError ),
         new ErrorData(eBitmapTimeoutError                      , sBitmapTimeoutError      ),
         new ErrorData(eSpecialTagError                         , sSpecialTagError ),
         new ErrorData(eForbiddenRibbonError                    , sForbiddenRibbonError    ),
         new ErrorData(eUntaggedRibbonError                     , sUntaggedRibbonError     ),
         new ErrorData(eProjectCodeMismatch                     , sProjectCodeMismatch     ),
         new ErrorData(eMagneticBlank                           , sMagneticBlank   ),
         new ErrorData(eColorSensorNotCalibrated                , sColorSensorNotCalibrated),
         new ErrorData(eDualFeederEmptyError                    , sDualFeederEmptyError    ),
         new ErrorData(eWriteFailureTimeout                     , sWriteFailureTimeout     ),
         new ErrorData(eReadFailureTimeout                      , sReadFailureTimeout      ),
         new ErrorData(eUnexpectedFirmwareAnswer                , sUnexpectedFirmwareAnswer),
         new ErrorData(eBadCommand                              , sBadCommand     ),
         new ErrorData(eSystemError                             , sSystemError    ),
         new ErrorData(ePrinterSwitchedOff                      , sPrinterSwitchedOff      ),
         new ErrorData(eSpoolerError                            , sSpoolerError   ),
         new ErrorData(eChipEncodingError                       , sChipEncodingError       ),
         new ErrorData(eOutputHopperOpen                        , sOutputHopperOpen        ),
         new ErrorData( eInvalidFirmwareVersion                 , sInvalidFirmwareVersion  )
   };

   }


}

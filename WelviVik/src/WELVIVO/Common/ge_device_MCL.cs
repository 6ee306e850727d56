namespace WELVIVO.Common {
   /// <summary>
   /// Error codes and operator texts for the laminator. Each e-constant has a matching s-constant
   /// with the same text, and each pair is also listed in errors_ so a text can be looked up by
   /// number.
   /// </summary>
   public static class ge_device_MCL {
      /// <summary>
      /// Base of the laminator range. IsInRange measures codes from this value.
      /// </summary>
      public const int eLAM_OK                         = 0xDE0200;   // No error
      public const string sLAM_OK                      = "No error";
      public const int eLAM_ERR_INTERNAL               = 0xDE0201;   // Internal error
      public const string sLAM_ERR_INTERNAL            = "Internal error";
      public const int eLAM_ERR_INVALID_SERIAL         = 0xDE0202;   // Non existing serial number
      public const string sLAM_ERR_INVALID_SERIAL      = "Non existing serial number";
      public const int eLAM_ERR_INVALID_HANDLE         = 0xDE0203;   // Invalid slot number in the command
      public const string sLAM_ERR_INVALID_HANDLE      = "Invalid slot number in the command";
      public const int eLAM_ERR_TOO_MANY_DEVICES       = 0xDE0204;   // Too many devices connected 
      public const string sLAM_ERR_TOO_MANY_DEVICES    = "Too many devices connected";
      public const int eLAM_ERR_WRITE                  = 0xDE0205;   // Send data to the laminator failed 
      public const string sLAM_ERR_WRITE               = "Send data to the laminator failed";
      public const int eLAM_ERR_TIMEOUT                = 0xDE0206;   // Timeout reached in the current operation 
      public const string sLAM_ERR_TIMEOUT             = "Timeout reached in the current operation";
      public const int eLAM_ERR_INVALID_CHECKSUM       = 0xDE0207;   // Invalid checksum of the received data 
      public const string sLAM_ERR_INVALID_CHECKSUM    = "Invalid checksum of the received data";
      public const int eLAM_ERR_BUSY                   = 0xDE0208;   // Comminication with the laminator is already open 
      public const string sLAM_ERR_BUSY                = "Comminication with the laminator is already open";
      public const int eLAM_ERR_INVALID_COMMAND        = 0xDE0209;   // Invalid command sent to the laminator 
      public const string sLAM_ERR_INVALID_COMMAND     = "Invalid command sent to the laminator";
      public const int eLAM_ERR_INVALID_PARAMETER      = 0xDE020A;   // Invalid parameter in the current command 
      public const string sLAM_ERR_INVALID_PARAMETER   = "Invalid parameter in the current command";
      /// <summary>
      /// Code numbers are not consecutive past this point: 0xDE020C and 0xDE020E through 0xDE0213
      /// have no constant.
      /// </summary>
      public const int eERROR_HEAT_OVER                = 0xDE020B;   // Unused Heating roller is preheated.
      public const string sERROR_HEAT_OVER             = "Unused Heating roller is preheated.";
      public const int eERROR_HOPPER_CARD_NONE         = 0xDE020D;   // No card in Card input hopper 
      public const string sERROR_HOPPER_CARD_NONE      = "No card in Card input hopper";
      public const int eERROR_COVER                    = 0xDE0214;   // Front cover is open.
      public const string sERROR_COVER                 = "Front cover is open";
      public const int eERROR_CARTRIDGE                = 0xDE0215;   // Film Cartridge is not installed 
      public const string sERROR_CARTRIDGE             = "Film Cartridge is not installed";
      public const int eERROR_RIBBON_NONE              = 0xDE0216;   // Remain counter of film tag is 0.
      public const string sERROR_RIBBON_NONE           = "Remain counter of film tag is 0";
      public const int eERROR_RIBBON_RF                = 0xDE0217;   // Tag info doesn’t match with Device 
      public const string sERROR_RIBBON_RF             = "Tag info doesn’t match with Device";
      public const int eERROR_RIBBON_MODE              = 0xDE0218;   // Laminate mode (Dual/Upper/Lower) is wrong 
      public const string sERROR_RIBBON_MODE           = "Laminate mode (Dual/Upper/Lower) is wrong";
      public const int eERROR_RIBBON_SYNC              = 0xDE0219;   // Black mark on film is not found before laminating process 
      public const string sERROR_RIBBON_SYNC           = "Black mark on film is not found before laminating process";
      public const int eERROR_CARD_JAM                 = 0xDE021A;   // Jam happened in card transfer(except for laminating process) 
      public const string sERROR_CARD_JAM              = "Jam happened in card transfer(except for laminating process)";
      public const int eERROR_RIBBON_DETECT            = 0xDE021B;   // Film TAG is not detected 
      public const string sERROR_RIBBON_DETECT         = "Film TAG is not detected";
      public const int eERROR_RIBBON_END_SEARCH        = 0xDE021E;   // E25 happen and Ribbon Count is below 15 
      public const string sERROR_RIBBON_END_SEARCH     = "E25 happen and Ribbon Count is below 15";
      public const int eERRROR_CARD_JAM_LM             = 0xDE021F;   // Jam happened during laminating process 
      public const string sERRROR_CARD_JAM_LM          = "Jam happened during laminating process";
      public const int eERROR_CARD_JAM_CMD_INSERT      = 0xDE0220;   // Card is not inserted after Laminating Start Command 
      public const string sERROR_CARD_JAM_CMD_INSERT   = "Card is not inserted after Laminating Start Command";
      public const int eERROR_RTAG_TIMEOUT             = 0xDE0223;   // RF_TAG communication ERROR 
      public const string sERROR_RTAG_TIMEOUT          = "RF_TAG communication ERROR";
      public const int eERROR_HEAT                     = 0xDE0229;   // Temperature doesn’t increase upon INIT or preheating process 
      public const string sERROR_HEAT                  = "Temperature doesn’t increase upon INIT or preheating process";
      public const int eERROR_HEATMOT                  = 0xDE022A;   // Heating module’s location is wrong upon INIT or laminating process 
      public const string sERROR_HEATMOT               = "Heating module’s location is wrong upon INIT or laminating process";

      /// <summary>
      /// The upper bound is exclusive, so 0xDE0200 through 0xDE02FE (255 codes) count as laminator
      /// codes, far more than the table lists. A code in range can still get the fallback text from
      /// GetDescription.
      /// </summary>
      public static bool IsInRange(int error) => error >= eLAM_OK && error < 0xDE02FF;
      /// <summary>
      /// Picks the entry of errors_ whose stored code equals error. Example: 0xDE020D gives "No
      /// card in Card input hopper". GetDescription does not call IsInRange.
      /// </summary>
      public static string GetDescription(int error) {
         try {
            // A code without an entry gives the index -1, which throws, and the bare catch turns
            // that into the fallback text.
            return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
         } catch {
            return "unknown error number";
         }
      }
      /// <summary>
      /// GetDescription searches these entries by code, so their order does not matter.
      /// </summary>
      static private ErrorData[] errors_ = new ErrorData[]
      {
         new ErrorData(eLAM_OK              , sLAM_OK              ),
         new ErrorData(eLAM_ERR_INTERNAL    , sLAM_ERR_INTERNAL    ),
         new ErrorData(eLAM_ERR_INVALID_SERIAL  , sLAM_ERR_INVALID_SERIAL  ),
         new ErrorData(eLAM_ERR_INVALID_HANDLE  , sLAM_ERR_INVALID_HANDLE  ),
         new ErrorData(eLAM_ERR_TOO_MANY_DEVICES  , sLAM_ERR_TOO_MANY_DEVICES  ),
         new ErrorData(eLAM_ERR_WRITE    , sLAM_ERR_WRITE    ),
         new ErrorData(eLAM_ERR_TIMEOUT  , sLAM_ERR_TIMEOUT  ),
         new ErrorData(eLAM_ERR_INVALID_CHECKSUM    , sLAM_ERR_INVALID_CHECKSUM    ),
         new ErrorData(eLAM_ERR_BUSY    , sLAM_ERR_BUSY    ),
         new ErrorData(eLAM_ERR_INVALID_COMMAND      , sLAM_ERR_INVALID_COMMAND      ),
         new ErrorData(eLAM_ERR_INVALID_PARAMETER    , sLAM_ERR_INVALID_PARAMETER    ),
         new ErrorData(eERROR_HEAT_OVER  , sERROR_HEAT_OVER  ),
         new ErrorData(eERROR_HOPPER_CARD_NONE    , sERROR_HOPPER_CARD_NONE    ),
         new ErrorData(eERROR_COVER       , sERROR_COVER       ),
         new ErrorData(eERROR_CARTRIDGE    , sERROR_CARTRIDGE    ),
         new ErrorData(eERROR_RIBBON_NONE     , sERROR_RIBBON_NONE     ),
         new ErrorData(eERROR_RIBBON_RF  , sERROR_RIBBON_RF  ),
         new ErrorData(eERROR_RIBBON_MODE    , sERROR_RIBBON_MODE    ),
         new ErrorData(eERROR_RIBBON_SYNC    , sERROR_RIBBON_SYNC    ),
         new ErrorData(eERROR_CARD_JAM  , sERROR_CARD_JAM  ),
         new ErrorData(eERROR_RIBBON_DETECT      , sERROR_RIBBON_DETECT      ),
         new ErrorData(eERROR_RIBBON_END_SEARCH    , sERROR_RIBBON_END_SEARCH    ),
         new ErrorData(eERRROR_CARD_JAM_LM  , sERRROR_CARD_JAM_LM  ),
         new ErrorData(eERROR_CARD_JAM_CMD_INSERT    , sERROR_CARD_JAM_CMD_INSERT    ),
         new ErrorData(eERROR_RTAG_TIMEOUT    , sERROR_RTAG_TIMEOUT    ),
         new ErrorData(eERROR_HEAT  , sERROR_HEAT  ),
         new ErrorData(eERROR_HEATMOT, sERROR_HEATMOT)
      };

   }
}

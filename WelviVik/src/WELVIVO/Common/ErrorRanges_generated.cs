//---------------------------------
//THIS IS A GENERATED FILE
//DO NOT CHANGE !!!!
//---------------------------------
#region Using Directives

using System;

#endregion

namespace WELVIVO.Common
{
  /// <summary>
  /// Maps the device codes from 851968 up to 917502 to texts. The e and s constants give each code
  /// a name and a text. GetDescription reads its texts from the errors_ table only, so changing an
  /// s constant alone does not change what GetDescription returns. This class looks codes up by
  /// searching, because its entries are neither contiguous nor in numeric order.
  /// </summary>
  public static class ge_device_mc
  {
    /// <summary>
    /// Each e constant pairs with the s constant below it. Each s text equals the text that errors_
    /// stores for the same code, but GetDescription never reads the s constants.
    /// </summary>
    public const Int32 eNO_ADDITIONAL_SENSE_INFORMATION = 851968;
    public const String sNO_ADDITIONAL_SENSE_INFORMATION = "No additional sense information available";
    public const Int32 eLOGICAL_UNIT_NOT_READY = 852995;
    public const String sLOGICAL_UNIT_NOT_READY = "Logical unit not ready";
    public const Int32 eINVALID_COMMAND_OPERATION_CODE = 860160;
    public const String sINVALID_COMMAND_OPERATION_CODE = "Invalid command operation code";
    public const Int32 eINVALID_FIELD_IN_PARAMETER_LIST = 861696;
    public const String sINVALID_FIELD_IN_PARAMETER_LIST = "Invalid field in parameter list";
    public const Int32 eRIBBON_INK_TONER_FAILURE = 865792;
    public const String sRIBBON_INK_TONER_FAILURE = "Ribbon ink toner failure";
    public const Int32 eMEDIA_NOT_PRESENT = 866816;
    public const String sMEDIA_NOT_PRESENT = "Media not present";
    public const Int32 eMEDIA_LOAD_EJECT_FAILED = 873216;
    public const String sMEDIA_LOAD_EJECT_FAILED = "Media load/eject failed";
    public const Int32 ePRINTER_IS_NOT_READY = 884882;
    public const String sPRINTER_IS_NOT_READY = "Printer is not ready";
    public const Int32 ePRINT_COMMAND_PARAMETER_ERROR = 884888;
    public const String sPRINT_COMMAND_PARAMETER_ERROR = "Print command parameter error";
    public const Int32 ePRINT_COMMAND_MULTI_RECEIVE_ERROR = 884889;
    public const String sPRINT_COMMAND_MULTI_RECEIVE_ERROR = "Print command multi receive error";
    public const Int32 ePARAMETER_RECEIVE_BYTE_SIZE_ERROR = 884890;
    public const String sPARAMETER_RECEIVE_BYTE_SIZE_ERROR = "Parameter receive byte size error";
    public const Int32 ePRINT_DATA_SIZE_OVER = 884912;
    public const String sPRINT_DATA_SIZE_OVER = "Print data size over";
    public const Int32 eBARCODE_DATA_SIZE_OVER = 884913;
    public const String sBARCODE_DATA_SIZE_OVER = "Barcode data size over";
    public const Int32 eENCODE_DATA_SIZE_OVER = 884914;
    public const String sENCODE_DATA_SIZE_OVER = "Encode data size over";
    public const Int32 eENCODE_FORMAT_SELECT_ERROR = 884915;
    /// <summary>
    /// This is the text of code 884915 exactly as errors_ stores it, so GetDescription returns the
    /// same characters.
    /// </summary>
    public const String sENCODE_FORMAT_SELECT_ERROR = "Encode format select erroR";
    public const Int32 eIC_ENCODE_UNIT_NOT_CONNECTED_ERROR = 884917;
    public const String sIC_ENCODE_UNIT_NOT_CONNECTED_ERROR = "IC encode unit not connected error";
    public const Int32 eHEAT_ROLLER_UNIT_NOT_CONNECTED_ERROR = 884918;
    public const String sHEAT_ROLLER_UNIT_NOT_CONNECTED_ERROR = "Heat roller unit not connected error";
    public const Int32 eENCODE_OR_BARCODE_DATA_IS_EMPTY = 884920;
    public const String sENCODE_OR_BARCODE_DATA_IS_EMPTY = "Encode or barcode data is empty";
    public const Int32 eINVALID_CHARACTOR_IN_ENCODE = 884921;
    public const String sINVALID_CHARACTOR_IN_ENCODE = "Invalid charactor in encode";
    public const Int32 eINVALID_CHARACTOR_IN_BARCODE = 884922;
    public const String sINVALID_CHARACTOR_IN_BARCODE = "Invalid charactor in barcode";
    public const Int32 eTRANSFER_DATA_IS_NOT_PREPARED = 884925;
    public const String sTRANSFER_DATA_IS_NOT_PREPARED = "Transfer data is not prepared";
    public const Int32 eCOVER_IS_OPEN = 888968;
    public const String sCOVER_IS_OPEN = "Cover is open";
    /// <summary>
    /// The USB codes 893065 to 893069 come before the encoder codes 888970 and 888971 here and in
    /// errors_, so neither the constants nor the table are sorted by code.
    /// </summary>
    public const Int32 eUSB_PACKET_ERROR_CONTROL_TRANSACTION = 893065;
    public const String sUSB_PACKET_ERROR_CONTROL_TRANSACTION = "USB packet error control transaction";
    public const Int32 eUSB_TRANSFER_ABORT_CONTROL_TRANSACTION = 893066;
    public const String sUSB_TRANSFER_ABORT_CONTROL_TRANSACTION = "USB transfer abort control transaction";
    public const Int32 eUSB_PACKET_ERROR_BULK_IN_OUT_TRANSACTION = 893067;
    public const String sUSB_PACKET_ERROR_BULK_IN_OUT_TRANSACTION = "USB PACKET ERROR BULK IN OUT TRANSACTION";
    public const Int32 eUSB_TRANSFER_ABORT_BULK_IN_TRANSACTION = 893068;
    public const String sUSB_TRANSFER_ABORT_BULK_IN_TRANSACTION = "USB transfer abort bulk in transaction";
    public const Int32 eUSB_TRANSFER_ABORT_BULK_OUT_TRANSACTION = 893069;
    public const String sUSB_TRANSFER_ABORT_BULK_OUT_TRANSACTION = "USB transfer abort bulk out transaction";
    public const Int32 eENCODER_READ_WRITE_ERROR = 888970;
    public const String sENCODER_READ_WRITE_ERROR = "Encoder read write error";
    public const Int32 eIC_R_W_CONTACT_ABORT_ERROR = 888971;
    public const String sIC_R_W_CONTACT_ABORT_ERROR = "IC R W contact abort error";
    /// <summary>
    /// 913632 is the highest device code with a text. It still lies inside the range that IsInRange
    /// accepts.
    /// </summary>
    public const Int32 eSERVICE_MAN_CALL_REQUIRED = 913632;
    public const String sSERVICE_MAN_CALL_REQUIRED = "Service man call required";

    /// <summary>
    /// Tells whether a code belongs to this class's range. GetDescription never calls it, so a
    /// caller that wants to tell classes apart checks the range first.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // The lower bound is inclusive and the upper bound is not, so the codes 851968 to 917502
      // pass. For example, 917502 gives true and 917503 gives false. Most codes in this span have
      // no entry, and GetDescription answers those with the fallback text.
      return error >= 851968 && error < 917503;
    }

    /// <summary>
    /// Looks up the text by the entry whose code equals error. For example, 851968 gives "No
    /// additional sense information available".
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      // Any exception during the lookup is caught, including the index -1 of a code without an
      // entry. The caller then always gets a string and never an exception.
      try
      {
        // FindIndex tests the entries in array order and takes the first match. For example,
        // 888970 is found at index 27 even though its code is lower than the code at index 22. If
        // two entries had the same code, the earlier entry's text would win.
        return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
      }
      catch
      {
        // The reserved classes return the same fallback text. A caller therefore cannot tell from
        // the text alone whether a code had no entry or fell in a reserved range.
        return "unknown error number";
      }
    }

    /// <summary>
    /// GetDescription searches these entries by code, so their order does not matter.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(851968, "No additional sense information available"),           //Code(851968) Index(0)
      new ErrorData(852995, "Logical unit not ready"),                              //Code(852995) Index(1)
      new ErrorData(860160, "Invalid command operation code"),                      //Code(860160) Index(2)
      new ErrorData(861696, "Invalid field in parameter list"),                     //Code(861696) Index(3)
      new ErrorData(865792, "Ribbon ink toner failure"),                            //Code(865792) Index(4)
      new ErrorData(866816, "Media not present"),                                   //Code(866816) Index(5)
      new ErrorData(873216, "Media load/eject failed"),                             //Code(873216) Index(6)
      new ErrorData(884882, "Printer is not ready"),                                //Code(884882) Index(7)
      new ErrorData(884888, "Print command parameter error"),                       //Code(884888) Index(8)
      new ErrorData(884889, "Print command multi receive error"),                   //Code(884889) Index(9)
      new ErrorData(884890, "Parameter receive byte size error"),                   //Code(884890) Index(10)
      new ErrorData(884912, "Print data size over"),                                //Code(884912) Index(11)
      new ErrorData(884913, "Barcode data size over"),                              //Code(884913) Index(12)
      new ErrorData(884914, "Encode data size over"),                               //Code(884914) Index(13)
      new ErrorData(884915, "Encode format select erroR"),                          //Code(884915) Index(14)
      new ErrorData(884917, "IC encode unit not connected error"),                  //Code(884917) Index(15)
      new ErrorData(884918, "Heat roller unit not connected error"),                //Code(884918) Index(16)
      new ErrorData(884920, "Encode or barcode data is empty"),                     //Code(884920) Index(17)
      new ErrorData(884921, "Invalid charactor in encode"),                         //Code(884921) Index(18)
      new ErrorData(884922, "Invalid charactor in barcode"),                        //Code(884922) Index(19)
      new ErrorData(884925, "Transfer data is not prepared"),                       //Code(884925) Index(20)
      new ErrorData(888968, "Cover is open"),                                       //Code(888968) Index(21)
      new ErrorData(893065, "USB packet error control transaction"),                //Code(893065) Index(22)
      new ErrorData(893066, "USB transfer abort control transaction"),              //Code(893066) Index(23)
      new ErrorData(893067, "USB PACKET ERROR BULK IN OUT TRANSACTION"),            //Code(893067) Index(24)
      new ErrorData(893068, "USB transfer abort bulk in transaction"),              //Code(893068) Index(25)
      new ErrorData(893069, "USB transfer abort bulk out transaction"),             //Code(893069) Index(26)
      new ErrorData(888970, "Encoder read write error"),                            //Code(888970) Index(27)
      new ErrorData(888971, "IC R W contact abort error"),                          //Code(888971) Index(28)
      new ErrorData(913632, "Service man call required")                            //Code(913632) Index(29)
    };
  }


  /// <summary>
  /// Maps the negative codes from -16384 to -16257 to texts. The 18 codes with entries run one step
  /// at a time from -16257 down to -16274, and the rest of the range has none. Lookup searches by
  /// code, in the same way as in ge_device_mc.
  /// </summary>
  public static class ge_psc_cs
  {
    /// <summary>
    /// The e constants count down by one from here to -16274, in the same order as errors_.
    /// </summary>
    public const Int32 eUnhandledException = -16257;
    public const String sUnhandledException = "Unhandled exception";
    public const Int32 eInvalidXmlResponse = -16258;
    public const String sInvalidXmlResponse = "XML response from printer could not be parsed";
    public const Int32 eCommandRefused = -16259;
    public const String sCommandRefused = "printer command was refused by printer";
    public const Int32 eInvalidParameter = -16260;
    public const String sInvalidParameter = "invalid XML response: mandatory parameter is missing or has wrong format";
    public const Int32 eInvalidIdNo = -16261;
    public const String sInvalidIdNo = "unknown page or buffer id number";
    public const Int32 eBufferOverflow = -16262;
    public const String sBufferOverflow = "the buffer is too small";
    public const Int32 eForbiddenNullPointer = -16263;
    public const String sForbiddenNullPointer = "null pointer as argument is not allowed";
    public const Int32 eInvalidArgument = -16264;
    public const String sInvalidArgument = "one or more arguments in XML response have invalid values";
    public const Int32 eNotAcceptedButOk = -16265;
    public const String sNotAcceptedButOk = "invalid XML response: not accepted but return value zero";
    public const Int32 eNoCommandParsed = -16266;
    /// <summary>
    /// Use this pairing as it stands: GetDescription(-16266) returns this text from errors_.
    /// </summary>
    public const String sNoCommandParsed = "variable was used before it was initialized";
    public const Int32 eInvalidXmlAccepted = -16267;
    public const String sInvalidXmlAccepted = "invalid XML response: argument 'accepted' is missing or has wrong format";
    public const Int32 eNoReturnValue = -16268;
    public const String sNoReturnValue = "argument 'return_value' is missing in XML response or has wrong format (missing may not be an error)";
    public const Int32 eUnknownPageNumber = -16269;
    public const String sUnknownPageNumber = "unknown page number";
    public const Int32 eProxyError = -16270;
    public const String sProxyError = "the pipe to the proxy threw an error";
    public const Int32 eUnknownPrinterType = -16271;
    public const String sUnknownPrinterType = "the printer's hardware type is unknown";
    public const Int32 eMissingErrorCode = -16272;
    public const String sMissingErrorCode = "argument 'error_code' is missing in XML response";
    public const Int32 eInvalidErrorCode = -16273;
    public const String sInvalidErrorCode = "argument 'error_code' in XML response has wrong format";
    public const Int32 eInvalidDataType = -16274;
    public const String sInvalidDataType = "argument 'data_type' in XML response has illegal value";

    /// <summary>
    /// Both bounds, -16384 and -16257, are inclusive.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // The codes from -16275 down to -16384 pass this test but have no entry, so GetDescription
      // gives them the fallback text.
      return error >= -16384 && error <= -16257;
    }

    /// <summary>
    /// Looks up the text by the entry whose code equals error. For example, -16257 gives "Unhandled
    /// exception".
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      // A code without an entry gives the index -1, which throws, and the catch turns that into
      // "unknown error number" instead of letting the exception reach the caller.
      try
      {
        // Example: -16262 matches the entry at index 5 and gives "the buffer is too small". -16300
        // is in range but matches nothing, so it takes the catch path.
        return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
      }
      catch
      {
        // This same text also comes back for codes outside this class's range. GetDescription does
        // not check IsInRange.
        return "unknown error number";
      }
    }

    /// <summary>
    /// Entries are listed from -16257 downwards. The Index column gives each entry's position in
    /// the array, which GetDescription finds by code.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(-16257, "Unhandled exception"),                                                                                                    //Code(-16257) Index(0)
      new ErrorData(-16258, "XML response from printer could not be parsed"),                                                                          //Code(-16258) Index(1)
      new ErrorData(-16259, "printer command was refused by printer"),                                                                                 //Code(-16259) Index(2)
      new ErrorData(-16260, "invalid XML response: mandatory parameter is missing or has wrong format"),                                               //Code(-16260) Index(3)
      new ErrorData(-16261, "unknown page or buffer id number"),                                                                                       //Code(-16261) Index(4)
      new ErrorData(-16262, "the buffer is too small"),                                                                                                //Code(-16262) Index(5)
      new ErrorData(-16263, "null pointer as argument is not allowed"),                                                                                //Code(-16263) Index(6)
      new ErrorData(-16264, "one or more arguments in XML response have invalid values"),                                                              //Code(-16264) Index(7)
      new ErrorData(-16265, "invalid XML response: not accepted but return value zero"),                                                               //Code(-16265) Index(8)
      new ErrorData(-16266, "variable was used before it was initialized"),                                                                            //Code(-16266) Index(9)
      new ErrorData(-16267, "invalid XML response: argument 'accepted' is missing or has wrong format"),                                               //Code(-16267) Index(10)
      new ErrorData(-16268, "argument 'return_value' is missing in XML response or has wrong format (missing may not be an error)"),                  //Code(-16268) Index(11)
      new ErrorData(-16269, "unknown page number"),                                                                                                   //Code(-16269) Index(12)
      new ErrorData(-16270, "the pipe to the proxy threw an error"),                                                                                   //Code(-16270) Index(13)
      new ErrorData(-16271, "the printer's hardware type is unknown"),                                                                                 //Code(-16271) Index(14)
      new ErrorData(-16272, "argument 'error_code' is missing in XML response"),                                                                       //Code(-16272) Index(15)
      new ErrorData(-16273, "argument 'error_code' in XML response has wrong format"),                                                                 //Code(-16273) Index(16)
      new ErrorData(-16274, "argument 'data_type' in XML response has illegal value")                                                                  //Code(-16274) Index(17)
    };
  }


  /// <summary>
  /// Maps the negative codes from -16256 to -16129 to texts. The five codes with entries count down
  /// from -16129 to -16133. Some of its texts repeat texts from ge_psc_cs under different codes, so
  /// the code, not the text, identifies which range an error came from.
  /// </summary>
  public static class ge_psc_cpp
  {
    /// <summary>
    /// This s text is not the same as the "the buffer is too small" text in ge_psc_cs. Each class
    /// returns its own string.
    /// </summary>
    public const Int32 eBufferOverflow = -16129;
    public const String sBufferOverflow = "buffer overlow";
    public const Int32 eForbiddenNullPointer = -16130;
    public const String sForbiddenNullPointer = "null pointer as argument is not allowed";
    public const Int32 eUnknownPageNumber = -16131;
    public const String sUnknownPageNumber = "unknown page number";
    public const Int32 eUnknownBufferId = -16132;
    public const String sUnknownBufferId = "unknown buffer id number";
    public const Int32 eUnhandledException = -16133;
    public const String sUnhandledException = "Unhandled exception";

    /// <summary>
    /// Both bounds, -16256 and -16129, are inclusive. The range starts at -16256, one above the
    /// top of ge_psc_cs's range at -16257, so the two ranges do not overlap.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // For example, -16129 and -16256 both give true, while -16128 and -16257 give false. -16257
      // belongs to ge_psc_cs instead.
      return error >= -16256 && error <= -16129;
    }

    /// <summary>
    /// Looks up the text by the entry whose code equals error. A code without an entry ends in the
    /// catch.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: -16131 matches the entry at index 2 and gives "unknown page number". -16134 is
        // in range but matches no entry, so FindIndex gives -1 and the indexer throws.
        return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
      }
      catch
      {
        // This is the same fallback string that every other class in this namespace returns.
        return "unknown error number";
      }
    }

    /// <summary>
    /// GetDescription finds the position in this array by code.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(-16129, "buffer overlow"),                           //Code(-16129) Index(0)
      new ErrorData(-16130, "null pointer as argument is not allowed"),  //Code(-16130) Index(1)
      new ErrorData(-16131, "unknown page number"),                      //Code(-16131) Index(2)
      new ErrorData(-16132, "unknown buffer id number"),                 //Code(-16132) Index(3)
      new ErrorData(-16133, "Unhandled exception")                       //Code(-16133) Index(4)
    };
  }


  /// <summary>
  /// Holds no table and no constants. It only marks -1000 to -2 as a range of its own, so that
  /// those codes are not taken for another class's codes.
  /// </summary>
  public static class ge_reserved_negative
  {
    public static bool IsInRange(Int32 error)
    {
      // -1000 is inclusive and -1 is excluded, so the range ends at -2. Neither -1 nor 0 falls
      // into this range or into ge_reserved_positive's range.
      return error >= -1000 && error < -1;
    }

    /// <summary>
    /// Ignores error and returns the fallback text, because there are no entries to look up. The
    /// result is the same for any input, including codes outside the range.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      return "unknown error number";
    }
  }


  public static class ge_reserved_positive
  {
    /// <summary>
    /// The positive counterpart of ge_reserved_negative, with no table and no constants.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 1 to 999. 0 is rejected here and also by ge_reserved_negative.
      return error >= 1 && error < 1000;
    }

    /// <summary>
    /// Returns the fallback text for every code, in or out of range.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      return "unknown error number";
    }
  }


  /// <summary>
  /// Maps the codes from 710200 to 710298 to texts. Its seven codes have no gaps, starting at
  /// 710200, so GetDescription reaches an entry directly by offset instead of searching.
  /// </summary>
  public static class ge_pss
  {
    public const Int32 eStateNotFound = 710200;
    public const String sStateNotFound = "the requested state was not found in the printer's state list";
    public const Int32 eTooManyCards = 710201;
    public const String sTooManyCards = "the feeder cannot handle the requested number of cards";
    public const Int32 eInvalidPlane = 710202;
    public const String sInvalidPlane = "the plane data is invalid";
    public const Int32 eInvalidColorId = 710203;
    public const String sInvalidColorId = "the color id is invalid";
    public const Int32 eInvalidBufferId = 710204;
    public const String sInvalidBufferId = "the buffer id is invalid";
    public const Int32 eInvalidLUT = 710205;
    public const String sInvalidLUT = "the LUT data is invalid";
    public const Int32 eNoCard = 710206;
    public const String sNoCard = "there is no card in the device";

    public static bool IsInRange(Int32 error)
    {
      // Accepts 710200 to 710298, and 710299 gives false. Only 710200 to 710206 have entries.
      return error >= 710200 && error < 710299;
    }

    /// <summary>
    /// Finds the text by subtracting the range base from error and using the result as the array
    /// index. It skips any search and does not compare the entry's stored code with error.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 710203 minus 710200 is 3, which gives "the color id is invalid". 710210 gives
        // index 10, past the seven entries, and 710199 gives -1. Both throw
        // IndexOutOfRangeException, which the catch turns into the fallback text.
        return errors_[error - 710200].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// Lookup relies on the entry at index i having the code 710200 plus i. Inserting, removing or
    /// reordering an entry would shift every later code onto the wrong text without an error.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(710200, "the requested state was not found in the printer's state list"),   //Code(710200) Index(0)
      new ErrorData(710201, "the feeder cannot handle the requested number of cards"),          //Code(710201) Index(1)
      new ErrorData(710202, "the plane data is invalid"),                                       //Code(710202) Index(2)
      new ErrorData(710203, "the color id is invalid"),                                         //Code(710203) Index(3)
      new ErrorData(710204, "the buffer id is invalid"),                                        //Code(710204) Index(4)
      new ErrorData(710205, "the LUT data is invalid"),                                         //Code(710205) Index(5)
      new ErrorData(710206, "there is no card in the device")                                   //Code(710206) Index(6)
    };
  }


  /// <summary>
  /// Maps the codes from 710500 to 710519 to texts. Its codes have gaps (710503, and 710505 to
  /// 710510), so GetDescription searches by code instead of indexing by offset.
  /// </summary>
  public static class ge_xml_compare_result
  {
    /// <summary>
    /// The codes for side 1 run 710501 to 710504 and those for side 2 run 710511 to 710515. 710503
    /// and 710510 have no constant.
    /// </summary>
    public const Int32 eResultTranslation = 710500;
    public const String sResultTranslation = "Cannot translate comparison result to error code";
    public const Int32 eElementMissingIn1 = 710501;
    public const String sElementMissingIn1 = "An element is missing in 1";
    public const Int32 eElementValueMissingIn1 = 710502;
    public const String sElementValueMissingIn1 = "An element value is missing in 1";
    public const Int32 eAttributeMissingIn1 = 710504;
    public const String sAttributeMissingIn1 = "An attribute is missing in 1";
    public const Int32 eElementMissingIn2 = 710511;
    public const String sElementMissingIn2 = "An element is missing in 2";
    public const Int32 eElementValueMissingIn2 = 710512;
    public const String sElementValueMissingIn2 = "An element value is missing in 2";
    public const Int32 eElementValueDiffersIn2 = 710513;
    public const String sElementValueDiffersIn2 = "An element value differs in 2";
    public const Int32 eAttributeMissingIn2 = 710514;
    public const String sAttributeMissingIn2 = "An attribute is missing in 2";
    public const Int32 eAttributeValueDiffersIn2 = 710515;
    public const String sAttributeValueDiffersIn2 = "An attribute value differs in 2";

    /// <summary>
    /// Tells whether a code lies in this class's range. Like the other IsInRange methods, it is
    /// independent of whether the code has an entry.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 710500 to 710519. 710516 to 710519 pass but have no entry.
      return error >= 710500 && error < 710520;
    }

    /// <summary>
    /// Looks up the text by the entry whose code equals error. For example, 710504 gives "An
    /// attribute is missing in 1".
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      // A code without an entry gives the index -1, which ends in the catch and returns the
      // fallback text.
      try
      {
        // Offset indexing would fail here: 710511 would give index 11, but its entry is at index
        // 4, where the search finds it and returns "An element is missing in 2".
        return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
      }
      catch
      {
        // Codes in the gaps, such as 710507, end here as well as codes outside the range.
        return "unknown error number";
      }
    }

    /// <summary>
    /// The Index column is the array position that GetDescription finds by code. It is not the
    /// offset from 710500 except for the first three entries.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(710500, "Cannot translate comparison result to error code"),   //Code(710500) Index(0)
      new ErrorData(710501, "An element is missing in 1"),                         //Code(710501) Index(1)
      new ErrorData(710502, "An element value is missing in 1"),                   //Code(710502) Index(2)
      new ErrorData(710504, "An attribute is missing in 1"),                       //Code(710504) Index(3)
      new ErrorData(710511, "An element is missing in 2"),                         //Code(710511) Index(4)
      new ErrorData(710512, "An element value is missing in 2"),                   //Code(710512) Index(5)
      new ErrorData(710513, "An element value differs in 2"),                      //Code(710513) Index(6)
      new ErrorData(710514, "An attribute is missing in 2"),                       //Code(710514) Index(7)
      new ErrorData(710515, "An attribute value differs in 2")                     //Code(710515) Index(8)
    };
  }


  /// <summary>
  /// Maps the network error codes from 710600 to 710698 to texts. The four entries are contiguous
  /// from the base, so lookup is by offset, in the same way as ge_pss.
  /// </summary>
  public static class ge_communication_lib
  {
    public const Int32 eSocketConnectionError = 710600;
    public const String sSocketConnectionError = "Could not connect to the network device.";
    public const Int32 eSocketResponseTimeout = 710601;
    public const String sSocketResponseTimeout = "Timeout while waiting for a network response.";
    public const Int32 eNoSocket = 710602;
    public const String sNoSocket = "No socket is present. Possibly no connection has been established yet.";
    public const Int32 eTelnetAnswerTimeout = 710603;
    public const String sTelnetAnswerTimeout = "Timeout while waiting for a Telnet answer.";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 710600 to 710698. Only 710600 to 710603 have entries.
      return error >= 710600 && error < 710699;
    }

    /// <summary>
    /// Takes error minus 710600 as the index into errors_. Any result outside 0 to 3 throws and is
    /// answered with the fallback text.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 710602 gives index 2 and returns the text that starts "No socket is present".
        // 710604 gives index 4, which throws.
        return errors_[error - 710600].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// The entry at index i must hold the code 710600 plus i, because GetDescription never reads
    /// the stored code.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(710600, "Could not connect to the network device."),                                         //Code(710600) Index(0)
      new ErrorData(710601, "Timeout while waiting for a network response."),                                    //Code(710601) Index(1)
      new ErrorData(710602, "No socket is present. Possibly no connection has been established yet."),           //Code(710602) Index(2)
      new ErrorData(710603, "Timeout while waiting for a Telnet answer.")                                        //Code(710603) Index(3)
    };
  }


  /// <summary>
  /// Maps the codes from 666000 to 666998 to texts. Only its first two codes have entries, and
  /// lookup is by offset from 666000.
  /// </summary>
  public static class ge_logging_server
  {
    public const Int32 eGenericComError = 666000;
    public const String sGenericComError = "The COM interface returned no specific error message";
    public const Int32 eCreateFileDuplicateLogId = 666001;
    public const String sCreateFileDuplicateLogId = "An attempt to create a log file using a unique log id returned that a duplicate log id already exists - retry calling the function with another log id";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 666000 to 666998, and 666999 gives false.
      return error >= 666000 && error < 666999;
    }

    /// <summary>
    /// Takes error minus 666000 as the index. 666000 and 666001 give indexes 0 and 1, and every
    /// other code throws and gets the fallback text.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 666001 gives index 1 and returns the duplicate log id text. 666002 gives index
        // 2, one past the end, and ends in the catch.
        return errors_[error - 666000].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// The position of each entry must equal its code minus 666000, for GetDescription to pick the
    /// right text.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(666000, "The COM interface returned no specific error message"),                                                                                       //Code(666000) Index(0)
      new ErrorData(666001, "An attempt to create a log file using a unique log id returned that a duplicate log id already exists - retry calling the function with another log id")   //Code(666001) Index(1)
    };
  }


  /// <summary>
  /// Maps the codes from 710300 to 710398 to texts, with lookup by offset from 710300. Three
  /// different codes return the same text, so a caller that needs to know which failure occurred
  /// must keep the code, not the text.
  /// </summary>
  public static class ge_lpi
  {
    public const Int32 eGeneralPostprocessingFailure = 710300;
    public const String sGeneralPostprocessingFailure = "Unspecified error during postprocessing CMY image";
    public const Int32 eBitmapLoadError = 710301;
    public const String sBitmapLoadError = "The bitmap file could not be loaded";
    public const Int32 eDrawImageError = 710302;
    public const String sDrawImageError = "Image rendering error";
    public const Int32 eRotateFlipError = 710303;
    public const String sRotateFlipError = "Image rendering error";
    /// <summary>
    /// 710302, 710303 and 710304 all give "Image rendering error", here and in errors_.
    /// </summary>
    public const Int32 eLockBitsError = 710304;
    public const String sLockBitsError = "Image rendering error";
    public const Int32 eMissingOrEmptyParameter = 710305;
    public const String sMissingOrEmptyParameter = "One or more mandatory encoding string parameters are missing";
    public const Int32 eLayoutSectionOrFieldNameMissing = 710306;
    public const String sLayoutSectionOrFieldNameMissing = "The layout section or field name is missing in lpi_config.xml";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 710300 to 710398. It sits between ge_pss at 710200 and ge_postprocessing_plugin at
      // 710400, without overlapping either.
      return error >= 710300 && error < 710399;
    }

    /// <summary>
    /// Takes error minus 710300 as the index. Seven entries cover 710300 to 710306, and any other
    /// code throws and gets the fallback text.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 710305 gives index 5 and returns the text about missing encoding string
        // parameters. 710307 gives index 7, past the end, and throws.
        return errors_[error - 710300].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// The entry at index i must hold the code 710300 plus i, including the three entries with the
    /// same text.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(710300, "Unspecified error during postprocessing CMY image"),             //Code(710300) Index(0)
      new ErrorData(710301, "The bitmap file could not be loaded"),                           //Code(710301) Index(1)
      new ErrorData(710302, "Image rendering error"),                                         //Code(710302) Index(2)
      new ErrorData(710303, "Image rendering error"),                                         //Code(710303) Index(3)
      new ErrorData(710304, "Image rendering error"),                                         //Code(710304) Index(4)
      new ErrorData(710305, "One or more mandatory encoding string parameters are missing"),  //Code(710305) Index(5)
      new ErrorData(710306, "The layout section or field name is missing in lpi_config.xml")  //Code(710306) Index(6)
    };
  }


  /// <summary>
  /// Maps the codes from 710400 to 710498. Its table has one entry, so only 710400 gets its own
  /// text.
  /// </summary>
  public static class ge_postprocessing_plugin
  {
    public const Int32 ePluginLoadFailure = 710400;
    public const String sPluginLoadFailure = "The plugin could not be loaded";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 710400 to 710498, and 710499 gives false.
      return error >= 710400 && error < 710499;
    }

    /// <summary>
    /// Looks the text up by offset from 710400. Only offset 0 exists.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 710400 gives index 0 and "The plugin could not be loaded". 710401 gives index
        // 1, which throws, so it gets the fallback text.
        return errors_[error - 710400].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// This single entry must stay first, because GetDescription maps 710400 to index 0.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(710400, "The plugin could not be loaded")   //Code(710400) Index(0)
    };
  }


  /// <summary>
  /// Maps the codes from 667000 to 667998 to texts. Its ten codes are contiguous from 667000, so
  /// lookup is by offset.
  /// </summary>
  public static class ge_version_replacer
  {
    public const Int32 eGenericValidation = 667000;
    public const String sGenericValidation = "The database validation returned no specific error message";
    public const Int32 eVersionIdentifierMissing = 667001;
    public const String sVersionIdentifierMissing = "A version identifier is missing";
    public const Int32 eProductDatabaseFileDoesNotExist = 667002;
    public const String sProductDatabaseFileDoesNotExist = "The product database file does not exist";
    public const Int32 eFileDatabaseFileDoesNotExist = 667003;
    public const String sFileDatabaseFileDoesNotExist = "The file / project database file does not exist";
    public const Int32 eProductNotFound = 667004;
    public const String sProductNotFound = "The product name is not found in the product database";
    public const Int32 eProjectNotFound = 667005;
    public const String sProjectNotFound = "The project name is not found in the file database";
    public const Int32 eDatabaseValidationError = 667006;
    public const String sDatabaseValidationError = "Database validation failed";
    public const Int32 eVersionIdentifierNotSetReferenceMissing = 667007;
    public const String sVersionIdentifierNotSetReferenceMissing = "Identifier is not set in product database and has no reference identifier";
    public const Int32 eReplaceInputFileReadingError = 667008;
    public const String sReplaceInputFileReadingError = "Input file to be replaced could not be opened";
    public const Int32 eReplaceOutputFileWritingError = 667009;
    public const String sReplaceOutputFileWritingError = "Output file to be replaced could not be written";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 667000 to 667998. It lies between ge_logging_server at 666000 and ge_wrapper64 at
      // 668000, without overlapping either.
      return error >= 667000 && error < 667999;
    }

    /// <summary>
    /// Subtracts 667000 from error and uses the result as the index. Codes 667010 and above, and
    /// codes below 667000, fall outside the ten entries and get the fallback text.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 667005 gives index 5 and "The project name is not found in the file database".
        // 667010 gives index 10, which throws.
        return errors_[error - 667000].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// The entry at index i must hold the code 667000 plus i. A gap would move every later code
    /// onto the wrong text.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(667000, "The database validation returned no specific error message"),                      //Code(667000) Index(0)
      new ErrorData(667001, "A version identifier is missing"),                                                 //Code(667001) Index(1)
      new ErrorData(667002, "The product database file does not exist"),                                        //Code(667002) Index(2)
      new ErrorData(667003, "The file / project database file does not exist"),                                 //Code(667003) Index(3)
      new ErrorData(667004, "The product name is not found in the product database"),                           //Code(667004) Index(4)
      new ErrorData(667005, "The project name is not found in the file database"),                             //Code(667005) Index(5)
      new ErrorData(667006, "Database validation failed"),                                                      //Code(667006) Index(6)
      new ErrorData(667007, "Identifier is not set in product database and has no reference identifier"),       //Code(667007) Index(7)
      new ErrorData(667008, "Input file to be replaced could not be opened"),                                   //Code(667008) Index(8)
      new ErrorData(667009, "Output file to be replaced could not be written")                                  //Code(667009) Index(9)
    };
  }


  /// <summary>
  /// Maps the codes from 668000 to 668098 to texts. Its four codes are contiguous from 668000, and
  /// lookup is by offset.
  /// </summary>
  public static class ge_wrapper64
  {
    /// <summary>
    /// Three of these texts begin with the prefix "CallPrinterUsb: ERROR,", and GetDescription
    /// returns that prefix as part of the text.
    /// </summary>
    public const Int32 eInvalidHardwareId = 668000;
    public const String sInvalidHardwareId = "CallPrinterUsb: ERROR, invalid hardware id.";
    public const Int32 eInvalidCommand = 668001;
    public const String sInvalidCommand = "Invalid command for this device.";
    public const Int32 eInvalidCommandId = 668002;
    public const String sInvalidCommandId = "CallPrinterUsb: ERROR, invalid command id.";
    public const Int32 eDllNotLoaded = 668003;
    public const String sDllNotLoaded = "CallPrinterUsb: ERROR, dll for this device not loaded.";

    /// <summary>
    /// Reports whether a code belongs to this class's range.
    /// </summary>
    public static bool IsInRange(Int32 error)
    {
      // Accepts 668000 to 668098. It is narrower than the other ranges in the 666000 to 668999
      // span.
      return error >= 668000 && error < 668099;
    }

    /// <summary>
    /// Takes error minus 668000 as the index into the four entries. Any other offset throws and
    /// gets the fallback text.
    /// </summary>
    public static String GetDescription(Int32 error)
    {
      try
      {
        // Example: 668003 gives index 3 and the "dll for this device not loaded" text. 668004
        // gives index 4, which throws.
        return errors_[error - 668000].description;
      }
      catch
      {
        return "unknown error number";
      }
    }

    /// <summary>
    /// GetDescription relies on each entry's position equaling its code minus 668000, and does not
    /// check the stored code.
    /// </summary>
    private static ErrorData[] errors_ = 
    {
      new ErrorData(668000, "CallPrinterUsb: ERROR, invalid hardware id."),     //Code(668000) Index(0)
      new ErrorData(668001, "Invalid command for this device."),                //Code(668001) Index(1)
      new ErrorData(668002, "CallPrinterUsb: ERROR, invalid command id."),      //Code(668002) Index(2)
      new ErrorData(668003, "CallPrinterUsb: ERROR, dll for this device not loaded.")    //Code(668003) Index(3)
    };
  }
}

/*
 * Maps integer status and error codes to readable text, split into groups that each own a numeric
 * window: program, network, connection, legacy network, printer and supply errors. Each group
 * pairs an IsInRange test with a GetDescription lookup over a static ErrorData table, and a lookup
 * that finds no match returns the same fallback text in every group. ProgramErrors finds its entry
 * by subtracting its first code from the input, the other groups with tables scan them for an
 * equal value, and LegacyNetworkErrors has no table at all. The windows do not overlap and none
 * contains RES_OK, so at most one group's IsInRange accepts a given code. The groups share no
 * mutable state, and GetDescription can be called without first calling IsInRange.
 */
using System;
using System.Text;

namespace WELVIVO.Common
{
    /// <summary>
    /// Holds the success code shared by every error group below. Any nonzero value is looked up
    /// through the group classes.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// Zero lies outside every IsInRange window below. The lowest window is the printer one,
        /// starting at 0x00020400, so the success value is never claimed by any error group.
        /// </summary>
        public const int RES_OK = 0;

        /// <summary>
        /// The class holds nothing but a constant, so an instance carries no state. RES_OK is read
        /// through the type name whether or not an object is ever made.
        /// </summary>
        public ErrorCode()
        {
        }
    }

    /// <summary>
    /// Pairs a numeric code with its readable text. The tables below search these entries by value.
    /// </summary>
    public struct ErrorData
    {
        /// <summary>
        /// This is the code that the searches compare against the caller's input. In ProgramErrors
        /// it must also match the slot that the index arithmetic computes for it.
        /// </summary>
        public int value;
        /// <summary>
        /// GetDescription returns this text as it is. A default ErrorData would leave it null and
        /// value zero, but every table row below is built through the constructor with both fields
        /// set.
        /// </summary>
        public string description;

        /// <summary>
        /// Takes the pair in the same order the table rows list them: code first, then text.
        /// </summary>
        public ErrorData( int value, string description )
        {
            // The parameters share the fields' names. The this. prefix is what sends each value
            // into the struct instead of assigning the parameter to itself.
            this.value = value;
            this.description = description;
        }
    }

    /// <summary>
    /// Errors raised by the program itself, all in the block starting at 0x09000000.
    /// </summary>
    public static class ProgramErrors
    {
        /// <summary>
        /// 0x09000001 is both the first code and the anchor that GetDescription subtracts. Changing
        /// this value shifts every lookup in the group, not only this one.
        /// </summary>
        public const int ePROG_ERR_INVPARAM     = 0x09000001;
        public const string sPROG_ERR_INVPARAM  = "invalid parameter";

        /// <summary>
        /// The sum is a constant expression that folds at compile time to 0x09000002, one above
        /// INVPARAM, which keeps the run consecutive.
        /// </summary>
        public const int ePROG_ERR_NOCP         = (0x09000000 + 0x00000002);
        public const String sPROG_ERR_NOCP      = "no card printer found";

        public const int ePROG_ERR_NOMEMORY     = (0x09000000 + 0x00000003);
        public const String sPROG_ERR_NOMEMORY  = "not enough memory";

        /// <summary>
        /// Folds to 0x09000004, which is index 3 in errors_.
        /// </summary>
        public const int ePROG_ERR_FILE         = (0x09000000 + 0x00000004);
        public const String sPROG_ERR_FILE      = "file access error, i.e. failed to read file or file content is invalid";

        /// <summary>
        /// 0x09000005 is the highest code and the inclusive upper bound that IsInRange tests. A new
        /// code after it needs that bound moved as well as a new table row.
        /// </summary>
        public const int ePROG_ERR_DC           = (0x09000000 + 0x00000005);
        public const String sPROG_ERR_DC        = "failed to get image from DC, i.e. content of the DC is invalid";

        /// <summary>
        /// GetDescription indexes this table by offset from ePROG_ERR_INVPARAM, so the entries must
        /// stay in code order. Codes must also stay consecutive with no gaps. For example,
        /// 0x09000003 minus 0x09000001 gives index 2, which is the NOMEMORY entry.
        /// </summary>
        static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData( ePROG_ERR_INVPARAM   , sPROG_ERR_INVPARAM    ),
            new ErrorData( ePROG_ERR_NOCP       , sPROG_ERR_NOCP        ),
            new ErrorData( ePROG_ERR_NOMEMORY   , sPROG_ERR_NOMEMORY    ),
            new ErrorData( ePROG_ERR_FILE       , sPROG_ERR_FILE        ),
            new ErrorData( ePROG_ERR_DC         , sPROG_ERR_DC          )
        };

        /// <summary>
        /// Both bounds are inclusive, so exactly the five table codes pass. The block base
        /// 0x09000000 fails here, unlike NetworkErrors and ConnectionErrors, whose windows accept
        /// their own base value.
        /// </summary>
        public static bool IsInRange( int error )
        {
            return error >= ePROG_ERR_INVPARAM && error <= ePROG_ERR_DC;
        }

        /// <summary>
        /// A code below the first entry gives a negative index, and one past the last gives an
        /// index beyond the end. The catch turns both into the fallback text instead of an
        /// exception.
        /// </summary>
        public static string GetDescription( int error )
        {
            // For any code that IsInRange accepts, the index is 0 to 4 and the array read
            // succeeds, so the two methods agree on which codes this group describes.
            try
            {
                // The lookup relies on the constants being consecutive starting from 0x09000001.
                return errors_[error - ePROG_ERR_INVPARAM].description;
            }
            catch
            {
                // Reached for negative indexes, such as 0x09000000 giving -1, and for indexes past
                // the end, such as 0x09000006 giving 5. For extreme inputs such as int.MinValue,
                // the subtraction either wraps to an out-of-range index or throws on overflow, and
                // the bare catch lands here either way.
                return "unknown error number";
            }
        }
    }

    /// <summary>
    /// Errors from the network link, in the block starting at 0x04100000.
    /// </summary>
    public static class NetworkErrors
    {
        /// <summary>
        /// 0x04100001 is the lowest listed network code. The block base 0x04100000 is accepted by
        /// IsInRange but has no row, so it gets the fallback text.
        /// </summary>
        public const int eNETRC_CONREFUSED         = 0x04100001;
        public const string sNETRC_CONREFUSED      = "connection request was refused by the printer";
    
        /// <summary>
        /// Folds to 0x04100011. That leaves 0x04100002 through 0x04100010 unassigned but inside the
        /// window.
        /// </summary>
        public const int eNETRC_OVERRLAPED_ID      = (0x04100000 + 0x00000011);
        public const string sNETRC_OVERRLAPED_ID   = "information ID was overlapped";
    
        /// <summary>
        /// Folds to 0x04100012, one above the overlapped-ID code.
        /// </summary>
        public const int eNETRC_DATASIZE           = (0x04100000 + 0x00000012);
        public const string sNETRC_DATASIZE        = "data size was over 496 bytes";
    
        /// <summary>
        /// Folds to 0x04100021, the highest code in the group and well below the exclusive bound
        /// 0x041000FF.
        /// </summary>
        public const int eNETRC_INVALID_REPLY      = (0x04100000 + 0x00000021);
        public const string sNETRC_INVALID_REPLY   = "invalid reply";

        /// <summary>
        /// Unlike ProgramErrors, these codes have gaps, such as 0x04100001 and then 0x04100011. For
        /// that reason the table is searched by value rather than indexed.
        /// </summary>
        static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData( eNETRC_CONREFUSED        , sNETRC_CONREFUSED         ),
            new ErrorData( eNETRC_OVERRLAPED_ID     , sNETRC_OVERRLAPED_ID      ),
            new ErrorData( eNETRC_DATASIZE          , sNETRC_DATASIZE           ),
            new ErrorData( eNETRC_INVALID_REPLY     , sNETRC_INVALID_REPLY      )
        };

        /// <summary>
        /// The upper bound is exclusive, so 0x04100000 through 0x041000FE count as in range. Codes
        /// inside this window that have no table entry still count, and GetDescription returns the
        /// fallback text for them.
        /// </summary>
        public static bool IsInRange( int error )
        {
            // 0x041000FF minus 0x04100000 is 0xFF, so the window holds 255 values, and only four
            // of them have rows in errors_.
            return error >= 0x04100000 && error < 0x041000FF;
        }

        /// <summary>
        /// This method does not consult IsInRange. A code from another group, such as a connection
        /// error, simply finds no row here and gets the fallback text instead of an exception.
        /// </summary>
        public static string GetDescription( int error )
        {
            // A linear search is used, and the first matching entry wins.
            foreach (ErrorData data in errors_)
            {
                // Whole codes are compared with no masking of the block base, so 0x04100011
                // matches only the overlapped-ID row.
                if (data.value == error)
                    return data.description;
            }
            // Also returned for the unassigned gap 0x04100002 through 0x04100010 and for the block
            // base itself.
            return "unknown error number";
        }
    }

    /// <summary>
    /// Connection-level errors in the block starting at 0x04000000. This block sits just below the
    /// NetworkErrors block at 0x04100000, so the two ranges do not overlap.
    /// </summary>
    public static class ConnectionErrors
    {
        /// <summary>
        /// eNOCARD is the block base 0x04000000 itself. Unlike in NetworkErrors, the lowest value
        /// in this window therefore has a description.
        /// </summary>
        public const int eNOCARD                    = 0x04000000;
        public const string sNOCARD                 = "no card loaded";
        
        /// <summary>
        /// Folds to 0x04000003. 0x04000001 and 0x04000002 are in range but unlisted, so both get
        /// the fallback text.
        /// </summary>
        public const int eNETRC_DISCONNECTED        = (0x04000000 + 0x00000003);
        public const string sNETRC_DISCONNECTED     = "connection of the printer port is disconnected";
        
        /// <summary>
        /// Folds to 0x04000004, one above the disconnect code.
        /// </summary>
        public const int eNETRC_INVALIDPARAM        = (0x04000000 + 0x00000004);
        public const string sNETRC_INVALIDPARAM     = "invalid parameters";
        
        /// <summary>
        /// Folds to 0x04000005.
        /// </summary>
        public const int eNETRC_NOREPLY             = (0x04000000 + 0x00000005);
        public const string sNETRC_NOREPLY          = "reply time out";
        
        /// <summary>
        /// Folds to 0x04000006, the highest code in the group. Everything from 0x04000007 to
        /// 0x040000FE passes IsInRange but has no description.
        /// </summary>
        public const int eNETRC_INJUSTICE_MSG       = (0x04000000 + 0x00000006);
        public const string sNETRC_INJUSTICE_MSG    = "invalid message was sent from the printer";

        /// <summary>
        /// Searched by value like NetworkErrors. The codes skip 1 and 2 after eNOCARD, so
        /// subtracting eNOCARD as ProgramErrors does would give 3 for the disconnect code, while
        /// its row is at index 1.
        /// </summary>
        static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData( eNOCARD                      , sNOCARD                  ),
            new ErrorData( eNETRC_DISCONNECTED          , sNETRC_DISCONNECTED      ),
            new ErrorData( eNETRC_INVALIDPARAM          , sNETRC_INVALIDPARAM      ),
            new ErrorData( eNETRC_NOREPLY               , sNETRC_NOREPLY           ),
            new ErrorData( eNETRC_INJUSTICE_MSG         , sNETRC_INJUSTICE_MSG     )
        };

        /// <summary>
        /// The test is independent of NetworkErrors. A code such as 0x04100001 fails here because
        /// it lies far above 0x040000FE.
        /// </summary>
        public static bool IsInRange( int error )
        {
            // Accepts 0x04000000 through 0x040000FE. eNOCARD is the lowest code, so it marks the
            // start of the range.
            return error >= eNOCARD && error < 0x040000FF;
        }

        /// <summary>
        /// A code in the window with no row, such as 0x04000001, falls through the loop to the
        /// fallback text.
        /// </summary>
        public static string GetDescription( int error )
        {
            // Each ErrorData is a struct, so the loop variable receives each row by value and
            // reading it cannot change the table.
            foreach (ErrorData data in errors_)
            {
                if (data.value == error)
                    return data.description;
            }
            // This is the same fallback text the other groups return, so the text alone does not
            // say which group was asked.
            return "unknown error number";
        }
    }

    /// <summary>
    /// Claims the block from 0x03000000 up to, but not including, 0x03010000, and has no table of
    /// texts.
    /// </summary>
    public static class LegacyNetworkErrors
    {
        /// <summary>
        /// The window spans 0x10000 values, 65536 codes, which is far wider than the 255-value
        /// windows of the two network groups.
        /// </summary>
        public static bool IsInRange( int error )
        {
            return error >= 0x03000000 && error < 0x03010000;
        }

        /// <summary>
        /// Returns the fallback text for every input, so codes in this block are recognised but
        /// never described.
        /// </summary>
        public static string GetDescription( int error )
        {
            // The parameter is never read. The result equals every other group's text for an
            // unmatched code, so by text alone a legacy code looks the same as an unknown one.
            return "unknown error number";
        }
    }

    /// <summary>
    /// Status and error codes reported by the printer. The constants are written as a block base
    /// plus an offset, which keeps related codes together. For example, 0x0002D000 plus 0x00000300
    /// gives 0x0002D300.
    /// </summary>
    public static class PrinterErrors
    {
        /// <summary>
        /// eBusy, 0x00020400, is the lowest printer code and the inclusive lower bound in
        /// IsInRange. It is also the base of the 0x000204xx codes that follow.
        /// </summary>
        public const int eBusy                      = 0x00020400;
        public const string sBusy                   = "The printer is on working and cannot accept commands";
                                                    
        /// <summary>
        /// 0x00020401 is one above eBusy. The door-open series that follows starts 0x80 further up
        /// in the same block.
        /// </summary>
        public const int eInitializing              = 0x00020401;
        public const string sInitializing           = "The printer is on the way if initializing";
                                                    
        /// <summary>
        /// 0x00020480 through 0x00020485 are six consecutive codes, running from this one up to the
        /// offline mode code.
        /// </summary>
        public const int eDoorOpen                  = 0x00020480;
        public const string sDoorOpen               = "Door open error";
                                                    
        public const int eCleaningRoller            = 0x00020481;
        public const string sCleaningRoller         = "Waiting for cleaning roller";
                                                    
        public const int eMGHeadCleaning            = 0x00020482;
        public const string sMGHeadCleaning         = "Waiting for cleaning MG-head";
                                                    
        public const int eSelfTest                  = 0x00020483;
        public const string sSelfTest               = "Printer is in self-test mode";
                                                    
        public const int eDownloadMode              = 0x00020484;
        public const string sDownloadMode           = "Printer is in download mode";
                                                    
        public const int eOfflineMode               = 0x00020485;
        public const string sOfflineMode            = "Printer is in offline mode";
                                                    
        /// <summary>
        /// 0x00023A00 is a different value from ePrinterStateNoCard at 0x0002D000, so each has its
        /// own row and its own text.
        /// </summary>
        public const int eNoCard                    = 0x00023A00;
        public const string sNoCard                 = "No card in the hopper";
                                                    
        /// <summary>
        /// 0x00023A80 sits 0x80 above eNoCard, inside the same 0x00023A00 block.
        /// </summary>
        public const int eLaminatorError            = 0x00023A80;
        public const string sLaminatorError         = "Laminator error";
                                                    
        /// <summary>
        /// An offset of zero keeps this code on the block base, 0x00025000.
        /// </summary>
        public const int ePrinterStateRollerTooHotForCleaning = (0x00025000 + 0x00000000);
        public const String sPrinterStateRollerTooHotForCleaning = "heat roller is too hot for cleaning";
                                                    
        /// <summary>
        /// Folds to 0x00025100, the next 0x100 step after the roller code at the block base.
        /// </summary>
        public const int ePrinterStateNotReadyForCleaning = (0x00025000 + 0x00000100);
        public const String sPrinterStateNotReadyForCleaning = "printer is not ready for cleaning";
                                                    
        /// <summary>
        /// 0x0002D000 is the base of a run of 0x100-step states up to 0x0002DE00. Offsets 0x200 and
        /// 0x800 are skipped, so 0x0002D200 and 0x0002D800 pass IsInRange but fall back.
        /// </summary>
        public const int ePrinterStateNoCard        = 0x0002D000; 
        public const String sPrinterStateNoCard     = "No card in printer or the hopper tray is not closed";

        /// <summary>
        /// Folds to 0x0002D100.
        /// </summary>
        public const int ePrinterStateDoorOpen      = (0x0002D000 + 0x00000100);
        public const String sPrinterStateDoorOpen   = "printer door is open";

        /// <summary>
        /// Folds to 0x0002D300, which steps over the unused 0x0002D200.
        /// </summary>
        public const int ePrinterStateTransporting  = (0x0002D000 + 0x00000300);
        public const String sPrinterStateTransporting = "the printer is transporting or retransfering";

        /// <summary>
        /// Folds to 0x0002D400.
        /// </summary>
        public const int ePrinterStatePrinting      = (0x0002D000 + 0x00000400);
        public const String sPrinterStatePrinting   = "the printer is printing";

        /// <summary>
        /// Folds to 0x0002D500.
        /// </summary>
        public const int ePrinterStateTransportingAndPrinting = (0x0002D000 + 0x00000500);
        public const String sPrinterStateTransportingAndPrinting = "the printer is transporting and printing";

        /// <summary>
        /// Folds to 0x0002D600.
        /// </summary>
        public const int ePrinterStateNoCassette    = (0x0002D000 + 0x00000600);
        public const String sPrinterStateNoCassette = "ink ribbon or retransfer film cassette is not attached";

        /// <summary>
        /// Folds to 0x0002D700. The next listed step is 0x0002D900, so 0x0002D800 has no row.
        /// </summary>
        public const int ePrinterStateFilmDetected  = (0x0002D000 + 0x00000700);
        public const String sPrinterStateFilmDetected = "Not Ready for Cleaning (Film Detected)";

        /// <summary>
        /// This value equals 0x0002D000 plus 0x00000900, so it fits the run of codes in the
        /// 0x0002D000 block.
        /// </summary>
        public const int ePrinterStateHighTemperature = 0x0002D900;
        public const String sPrinterStateHighTemperature = "Not Ready for Cleaning (HR High Temperature)";

        /// <summary>
        /// Folds to 0x0002DA00.
        /// </summary>
        public const int ePrinterStatePreheating    = (0x0002D000 + 0x00000A00);
        public const String sPrinterStatePreheating = "printer is preheating";

        /// <summary>
        /// Folds to 0x0002DB00.
        /// </summary>
        public const int ePrinterStateInitializing  = (0x0002D000 + 0x00000B00);
        public const String sPrinterStateInitializing = "printer is initializing";

        /// <summary>
        /// Folds to 0x0002DC00.
        /// </summary>
        public const int ePrinterStateTestingOrCleaning = (0x0002D000 + 0x00000C00);
        public const String sPrinterStateTestingOrCleaning = "printer is offline testing or cleaning";

        /// <summary>
        /// Folds to 0x0002DD00.
        /// </summary>
        public const int ePrinterStateSettingOrTransportMode = (0x0002D000 + 0x00000D00);
        public const String sPrinterStateSettingOrTransportMode = "printer is in setting or transport mode";

        /// <summary>
        /// Folds to 0x0002DE00, the last code of the 0x0002D000 run.
        /// </summary>
        public const int ePrinterStateNotReadyForDownload = (0x0002D000 + 0x00000E00);
        public const String sPrinterStateNotReadyForDownload = "printer is not in download mode";

        /// <summary>
        /// The sleeping and password states share the 0x0002FD00 block and differ only in the 0x100
        /// step.
        /// </summary>
        public const int ePrinterStateSleeping      = (0x0002FD00 + 0x00000000);
        public const String sPrinterStateSleeping   = "printer is in power save mode";

        /// <summary>
        /// Folds to 0x0002FE00.
        /// </summary>
        public const int ePrinterStatePasswordError = (0x0002FD00 + 0x00000100);
        public const String sPrinterStatePasswordError = "password certification is not successful";

        /// <summary>
        /// From here on, many codes end in 0x80 or above within their block, for example
        /// 0x00044480. These values sit alongside the 0x100-step codes of the same base without
        /// colliding.
        /// </summary>
        public const int eMGWritingError            = (0x00030C00 + 0x00000000);
        public const String sMGWritingError         = "MG Writing Error";

        /// <summary>
        /// 0x00031100 lies 0x500 above eMGWritingError at 0x00030C00, and nothing between the two
        /// is listed.
        /// </summary>
        public const int eMGReadingError            = (0x00031100 + 0x00000000);
        public const String sMGReadingError         = "MG Reading Error";

        /// <summary>
        /// Within the 0x00033600 block, ink failure is offset 0 and the bobbin diameter error is
        /// offset 1.
        /// </summary>
        public const int eInkFailure                = (0x00033600 + 0x00000000);
        public const String sInkFailure             = "Communication between INK TAG fails";

        public const int eDiameterTooLarge          = (0x00033600 + 0x00000001);
        public const String sDiameterTooLarge       = "The diameter of the take-up side bobbin becomes grater than 6cm";

        /// <summary>
        /// Folds to 0x00033B81. The block base 0x00033B80 is not itself a listed code.
        /// </summary>
        public const int eCardJAMDuringLoading      = (0x00033B80 + 0x00000001);
        public const String sCardJAMDuringLoading   = "Card JAM was detected during card loading";

        /// <summary>
        /// Folds to 0x00033B82.
        /// </summary>
        public const int eCardJAMDuringTurningOver  = (0x00033B80 + 0x00000002);
        public const String sCardJAMDuringTurningOver= "Card JAM was detected during card turning over";

        /// <summary>
        /// Folds to 0x00033B83.
        /// </summary>
        public const int eCardJAMDuringPrinting     = (0x00033B80 + 0x00000003);
        public const String sCardJAMDuringPrinting  = "Card JAM was detected during card loading";

        /// <summary>
        /// Folds to 0x00033B84.
        /// </summary>
        public const int eCardJAMMGEncoder          = (0x00033B80 + 0x00000004);
        public const String sCardJAMMGEncoder       = "Card JAM was detected in the MG encoder";

        /// <summary>
        /// Folds to 0x00033B85.
        /// </summary>
        public const int eCardJAMDuringUnloading    = (0x00033B80 + 0x00000005);
        public const String sCardJAMDuringUnloading = "Card JAM was detected during card unloading";

        /// <summary>
        /// Folds to 0x00033B86.
        /// </summary>
        public const int eCardJAMInLaminator        = (0x00033B80 + 0x00000006);
        public const String sCardJAMInLaminator     = "Card JAM was detected in the laminator";

        /// <summary>
        /// Folds to 0x00033B88. Offset 7, that is 0x00033B87, is skipped and falls back to the
        /// unknown text.
        /// </summary>
        public const int eCardJAMDuringNGExit       = (0x00033B80 + 0x00000008);
        public const String sCardJAMDuringNGExit    = "Card JAM was detected during NG card exit";

        /// <summary>
        /// 0x00039000 starts a 0x100-step run of six states that ends at 0x00039500.
        /// </summary>
        public const int ePrinterStateJamHopper     = (0x00039000 + 0x00000000);
        public const String sPrinterStateJamHopper  = "Card Jam (card was not detected by card supply sensor)";

        /// <summary>
        /// Folds to 0x00039100.
        /// </summary>
        public const int ePrinterStateJamTurnover   = (0x00039000 + 0x00000100);
        public const String sPrinterStateJamTurnover = "Card Jam (card was not detected by turnover unit sensor)";

        /// <summary>
        /// Folds to 0x00039200.
        /// </summary>
        public const int ePrinterStateJamMagStripe  = (0x00039000 + 0x00000200);
        public const String sPrinterStateJamMagStripe= "Card Jam (card was not detected by card edge sensor)";

        /// <summary>
        /// Folds to 0x00039300.
        /// </summary>
        public const int ePrinterStateJamTransfer   = (0x00039000 + 0x00000300);
        public const String sPrinterStateJamTransfer= "Card Jam (card was not detected by card outlet sensor)";

        /// <summary>
        /// Folds to 0x00039400.
        /// </summary>
        public const int ePrinterStateJamDischarge  = (0x00039000 + 0x00000400);
        public const String sPrinterStateJamDischarge= "card stopped at the card outlet sensor";

        /// <summary>
        /// Folds to 0x00039500, the last of the six.
        /// </summary>
        public const int ePrinterStateLoadFailure   = (0x00039000 + 0x00000500);
        public const String sPrinterStateLoadFailure= "card was not loaded in right side card loading module";

        /// <summary>
        /// 0x0003A000 pairs with the 0x0003A100 code right after it, and the two form their own
        /// block.
        /// </summary>
        public const int ePrinterStateMediaBroken   = 0x0003A000;
        public const String sPrinterStateMediaBroken = "retransfer film is broken";

        public const int ePrinterStateMediaSearch   = (0x0003A000 + 0x00000100);
        public const String sPrinterStateMediaSearch  = "mark on retransfer film could not be detected";

        /// <summary>
        /// 0x0003A800 sits between the 0x0003A000 pair and the 0x0003AD00 pair.
        /// </summary>
        public const int eMGSelfTestError           = 0x0003A800;
        public const String sMGSelfTestError        = "MG Write Error happens during MG Self Test.";

        public const int ePrinterStateMagStripeWriteError = 0x0003AD00;
        public const String sPrinterStateMagStripeWriteError = "magnetic stripe could not be written";

        /// <summary>
        /// 0x0003AD00 plus 0x100 folds to 0x0003AE00, not to a value inside 0x0003ADxx.
        /// </summary>
        public const int ePrinterStateMagStripeReadError = (0x0003AD00 + 0x00000100);
        public const String sPrinterStateMagStripeReadError = "magnetic stripe could not be read";

        public const int ePrinterStateInkBroken      = 0x0003B000;
        public const String sPrinterStateInkBroken   = "Ink ribbon is broken/Invalid ink is attached.";

        /// <summary>
        /// Folds to 0x0003B100.
        /// </summary>
        public const int ePrinterStateInkSearch      = (0x0003B000 + 0x00000100);
        public const String sPrinterStateInkSearch   = "mark on ink ribbon could not be detected or tag is invalid";

        /// <summary>
        /// Folds to 0x0003BB00, the last listed code below 0x00040000.
        /// </summary>
        public const int ePrinterStateJamExternal    = (0x0003BB00 + 0x00000000);
        public const String sPrinterStateJamExternal = "card jam in the external IC unit";

        /// <summary>
        /// Written as the literal 0x00040882 rather than as a base plus an offset, and the value is
        /// the same either way.
        /// </summary>
        public const int eLaminatorCommunicationError = 0x00040882;
        public const String sLaminatorCommunicationError = "Laminator Communication Error";

        /// <summary>
        /// Folds to 0x00043681.
        /// </summary>
        public const int eInkMarkNotDetected        = (0x00043600 + 0x00000081);
        public const String sInkMarkNotDetected     = "Ink Mark Not Detected";

        /// <summary>
        /// Folds to 0x00044001.
        /// </summary>
        public const int eUnitEPROMFailure          = (0x00044000 + 0x00000001);
        public const String sUnitEPROMFailure       = "Unit EPROM failure";

        /// <summary>
        /// Folds to 0x00044002.
        /// </summary>
        public const int eHeadEPROMFailure          = (0x00044000 + 0x00000002);
        public const String sHeadEPROMFailure       = "Head EPROM failure";

        /// <summary>
        /// Folds to 0x00044400. The four control errors below use this same base with offsets 0x80
        /// to 0x83.
        /// </summary>
        public const int ePrinterStateHardwareError = (0x00044400 + 0x00000000);
        public const String sPrinterStateHardwareError = "timeout was detected by printer firmware";

        /// <summary>
        /// Folds to 0x00044480, the first of the four codes that share one text.
        /// </summary>
        public const int eMechanicalControlError    = (0x00044400 + 0x00000080);
        /// <summary>
        /// The four control errors from 0x00044480 to 0x00044483 share one text, so a caller cannot
        /// tell them apart by description alone.
        /// </summary>
        public const String sMechanicalControlError = "Firmware Error";

        /// <summary>
        /// Folds to 0x00044481.
        /// </summary>
        public const int eSystemControlError        = (0x00044400 + 0x00000081);
        public const String sSystemControlError     = "Firmware Error";

        /// <summary>
        /// Folds to 0x00044482.
        /// </summary>
        public const int ePixelControlError         = (0x00044400 + 0x00000082);
        public const String sPixelControlError      = "Firmware Error";

        /// <summary>
        /// Folds to 0x00044483.
        /// </summary>
        public const int eInterfaceControlError     = (0x00044400 + 0x00000083);
        public const String sInterfaceControlError  = "Firmware Error";


        public const int ePrinterStateMagStripeUnconnected = 0x0004A900;
        public const String sPrinterStateMagStripeUnconnected = "magnetic stripe unit is not attached";

        /// <summary>
        /// Folds to 0x0004AB00. The 0x100 step between, 0x0004AA00, is not listed.
        /// </summary>
        public const int ePrinterStateMagStripeMechanical = (0x0004A900 + 0x00000200);
        public const String sPrinterStateMagStripeMechanical = "mechanical error happens in magnetic stripe unit";

        /// <summary>
        /// Folds to 0x0004AC00.
        /// </summary>
        public const int ePrinterStateMagStripeHardware = (0x0004AC00 + 0x00000000);
        public const String sPrinterStateMagStripeHardware= "hardware error happens in magnetic stripe unit";

        /// <summary>
        /// Folds to 0x0004AF00.
        /// </summary>
        public const int ePrinterStateMagStripeCommunication = (0x0004AF00 + 0x00000000);
        public const String sPrinterStateMagStripeCommunication = "communication error between magnetic stripe unit and printer";

        /// <summary>
        /// Folds to 0x0004B900.
        /// </summary>
        public const int ePrinterStateExtIcUnconnected = (0x0004B900 + 0x00000000);
        public const String sPrinterStateExtIcUnconnected= "external IC unit is not attached to the printer";

        /// <summary>
        /// Folds to 0x0004BA00.
        /// </summary>
        public const int ePrinterStateExtIcSwSetting = (0x0004B900 + 0x00000100);
        public const String sPrinterStateExtIcSwSetting = "dip switch setting in the external IC unit is not correct";

        /// <summary>
        /// Folds to 0x0004BE00.
        /// </summary>
        public const int ePrinterStateExtIcCommunication = (0x0004BE00 + 0x00000000);
        public const String sPrinterStateExtIcCommunication = "communication error between external IC unit and printer";

        /// <summary>
        /// Folds to 0x0004BF00.
        /// </summary>
        public const int ePrinterStateExtLamiCommunication = (0x0004BF00 + 0x00000000);
        public const String sPrinterStateExtLamiCommunication = "communication error between laminator and printer";

        /// <summary>
        /// Folds to 0x0004C000, the first of three 0x100-step codes that end at 0x0004C200.
        /// </summary>
        public const int ePrinterStateTurnoverUnit  = (0x0004C000 + 0x00000000);
        public const String sPrinterStateTurnoverUnit= "Turnover unit is out of order";

        /// <summary>
        /// Folds to 0x0004C100.
        /// </summary>
        public const int ePrinterStateHeaterCam     = (0x0004C000 + 0x00000100);
        public const String sPrinterStateHeaterCam  = "heater cam is out of order";

        /// <summary>
        /// Folds to 0x0004C200.
        /// </summary>
        public const int eHROverheat                = (0x0004C000 + 0x00000200);
        public const String sHROverheat             = "The temperature of Bend Remedy Heat Roller or Retransfer Heat Roller is too high.";

        /// <summary>
        /// Folds to 0x0004C300.
        /// </summary>
        public const int eDetectPowerInterrupt      = (0x0004C300 + 0x00000000);
        public const String sDetectPowerInterrupt   = "Power fail was detected.";

        /// <summary>
        /// Folds to 0x0004D800.
        /// </summary>
        public const int ePrinterStateHardwareHazard = (0x0004D800 + 0x00000000);
        public const String sPrinterStateHardwareHazard = "circuit trouble detected while initializing";

        /// <summary>
        /// 0x0004F000 opens the longest 0x100-step run in the group. Offsets 0x700 and 0x900 are
        /// skipped, so 0x0004F700 and 0x0004F900 fall back.
        /// </summary>
        public const int ePrinterStateTrOverheat    = (0x0004F000 + 0x00000000);
        public const String sPrinterStateTrOverheat = "temperature of the transfer roller is too hot";

        /// <summary>
        /// Folds to 0x0004F100.
        /// </summary>
        public const int ePrinterStateTrBroken      = (0x0004F000 + 0x00000100);
        public const String sPrinterStateTrBroken   = "retransfer roller is out of order";

        /// <summary>
        /// Folds to 0x0004F200.
        /// </summary>
        public const int ePrinterStateTrSensorBroken = (0x0004F000 + 0x00000200);
        public const String sPrinterStateTrSensorBroken = "retransfer roller thermister is out of order";

        /// <summary>
        /// Folds to 0x0004F300.
        /// </summary>
        public const int ePrinterStateRrOverheat    = (0x0004F000 + 0x00000300);
        public const String sPrinterStateRrOverheat = "temperature of bend remdil roller is too hot";

        /// <summary>
        /// Folds to 0x0004F400.
        /// </summary>
        public const int ePrinterStateRrBroken      = (0x0004F000 + 0x00000400);
        public const String sPrinterStateRrBroken   = "bend remdil roller is out of order";

        /// <summary>
        /// Folds to 0x0004F500.
        /// </summary>
        public const int ePrinterStateRrSensorBroken = (0x0004F000 + 0x00000500);
        public const String sPrinterStateRrSensorBroken= "bend remdil roller thermister is out of order";

        public const int ePrinterStateOverheat    = (0x0004F000 + 0x00000600);
        public const String sPrinterStateOverheat = "temperature in the printer is too hot";

        /// <summary>
        /// The hot and cold states for the same part differ only in the last bit. For example,
        /// 0x0004F600 is overheat and 0x0004F601 is too cool.
        /// </summary>
        public const int ePrinterStateTooCool     = (0x0004F000 + 0x00000601);
        public const String sPrinterStateTooCool  = "temperature in the printer is too cold";

        /// <summary>
        /// Folds to 0x0004F800, the hot half of a pair whose cool half ends in 01.
        /// </summary>
        public const int ePrinterStateHeadOverheat = (0x0004F000 + 0x00000800);
        public const String sPrinterStateHeadOverheat = "temperature of thermal head is too hot";

        /// <summary>
        /// Folds to 0x0004F801.
        /// </summary>
        public const int ePrinterStateHeadOvercool = (0x0004F000 + 0x00000801);
        public const String sPrinterStateHeadOvercool = "temperature of thermal head is too cool";

        /// <summary>
        /// Folds to 0x0004FA00, the highest code in the 0x0004F000 run.
        /// </summary>
        public const int ePrinterStateEepromError  = (0x0004F000 + 0x00000A00);
        public const String sPrinterStateEepromError  = "EEPROM on the CPU circuit board or the head EEPROM is defective";

        /// <summary>
        /// 0x00051A00 is the only listed code in the 0x00051xxx range.
        /// </summary>
        public const int ePrinterStateInvalidArguments = 0x00051A00;
        public const String sPrinterStateInvalidArguments = "parameter list's length value in CDB or page data is invalid";

        /// <summary>
        /// 0x00052000 is also the base for the two encoder codes at offsets 0x80 and 0x81 just
        /// after it.
        /// </summary>
        public const int ePrinterStateInvalidCommandId = 0x00052000;
        public const String sPrinterStateInvalidCommandId = "operation code in the CDB is invalid";

        /// <summary>
        /// Folds to 0x00052080.
        /// </summary>
        public const int eICEncoderNotInstalled     = (0x00052000 + 0x00000080);
        public const String sICEncoderNotInstalled  = "IC Encoder not installed";

        /// <summary>
        /// Folds to 0x00052081.
        /// </summary>
        public const int eMGEncoderNotInstalled     = (0x00052000 + 0x00000081);
        public const String sMGEncoderNotInstalled  = "MG Encoder not installed";

        /// <summary>
        /// Folds to 0x00052100, the first of three 0x100-step codes ending at 0x00052300.
        /// </summary>
        public const int eSecurityKeyIsAlreadySet   = (0x00052100 + 0x00000000);
        public const String sSecurityKeyIsAlreadySet= "New Key could not be set as the key is already set.";

        /// <summary>
        /// Folds to 0x00052200.
        /// </summary>
        public const int eInvalidSecurityKey        = (0x00052100 + 0x00000100);
        public const String sInvalidSecurityKey     = "Unlock or Delete Security Key failed because of the invalid key.";

        /// <summary>
        /// Folds to 0x00052300.
        /// </summary>
        public const int eSecurityKeyIsNotSet       = (0x00052100 + 0x00000200);
        public const String sSecurityKeyIsNotSet    = "Lock could not be done as the key is not set.";

        /// <summary>
        /// Folds to 0x00052400. Offsets 0x01 and 0x80 in the same block follow it.
        /// </summary>
        public const int ePrinterStateIllegalField  = (0x00052400 + 0x00000000);
        public const String sPrinterStateIllegalField= "the data in CDB is invalid";

        /// <summary>
        /// Folds to 0x00052401.
        /// </summary>
        public const int eInvalidColorInCDB         = (0x00052400 + 0x00000001);
        public const String sInvalidColorInCDB      = "the color in CDB is invalid";

        /// <summary>
        /// Folds to 0x00052480.
        /// </summary>
        public const int eUSBFailure                = (0x00052400 + 0x00000080);
        public const String sUSBFailure             = "USB failure";

        /// <summary>
        /// 0x00052500 lies between the 0x00052400 and 0x00052600 blocks.
        /// </summary>
        public const int ePrinterStateInvalidLun    = 0x00052500;
        public const String sPrinterStateInvalidLun = "LUN value in CDB is invalid";

        /// <summary>
        /// Folds to 0x00052601. 0x00052600 itself is not listed.
        /// </summary>
        public const int eParameterNotSupported     = (0x00052600 + 0x00000001);
        public const String sParameterNotSupported  = "Parameter not supported";

        /// <summary>
        /// Folds to 0x00052602.
        /// </summary>
        public const int eParameterIsInvalid        = (0x00052600 + 0x00000002);
        public const String sParameterIsInvalid     = "Parameter is invalid";

        /// <summary>
        /// Folds to 0x00052680, which lies 0x80 into the 0x00052600 block, above the two parameter
        /// codes.
        /// </summary>
        public const int eMGDataInvalid             = (0x00052680 + 0x00000000);
        public const String sMGDataInvalid          = "MG data is invalid";

        /// <summary>
        /// Folds to 0x00052681.
        /// </summary>
        public const int eDownloadDataInvalid       = (0x00052680 + 0x00000001);
        public const String sDownloadDataInvalid    = "download data is invalid";

        /// <summary>
        /// 0x00052700 is the base that the command-sequence code offsets by 0x300.
        /// </summary>
        public const int ePrinterStateInvalidColor  = 0x00052700;
        public const String sPrinterStateInvalidColor = "invalid ink is specified";

        /// <summary>
        /// Folds to 0x00052A00.
        /// </summary>
        public const int ePrinterStateCommandSequenceError = (0x00052700 + 0x00000300);
        public const String sPrinterStateCommandSequenceError = "command is issued in bad order";

        /// <summary>
        /// 0x00052B00 falls between 0x00052A00 and the 0x00052C00 block.
        /// </summary>
        public const int ePrinterStateInvalidMagStripeData = 0x00052B00;
        public const String sPrinterStateInvalidMagStripeData = "magnetic stripe data is invalid";

        /// <summary>
        /// 0x00052C00 starts a three-code 0x100-step run that ends at 0x00052E00.
        /// </summary>
        public const int ePrinterStateMissingIcEncoder = 0x00052C00;
        public const String sPrinterStateMissingIcEncoder= "there is no specified IC encoder";

        /// <summary>
        /// Folds to 0x00052D00.
        /// </summary>
        public const int ePrinterStateMissingMagStripeEncoder = (0x00052C00 + 0x00000100);
        public const String sPrinterStateMissingMagStripeEncoder= "there is no specified magnetic stripe encoder";

        /// <summary>
        /// Folds to 0x00052E00.
        /// </summary>
        public const int eOptionNotInstalled        = (0x00052C00 + 0x00000200);
        public const String sOptionNotInstalled     = "Command could not be executed because the required option is not installed.";

        /// <summary>
        /// This text matches eDownloadDataInvalid at 0x00052681, but the two codes are distinct and
        /// are found separately by the search.
        /// </summary>
        public const int ePrinterStateInvalidDownloadData = (0x0005FB00 + 0x00000000);
        public const String sPrinterStateInvalidDownloadData = "download data is invalid";

        /// <summary>
        /// 0x00062800 and 0x00062900 after it are the two highest printer codes. Both sit well
        /// under the exclusive bound 0x0006FFFF.
        /// </summary>
        public const int ePrinterStateMediumChanged = 0x00062800;
        public const String sPrinterStateMediumChanged= "printer was initialized by pressing reset button";

        public const int ePrinterStatePowerOn       = (0x00062800 + 0x00000100);
        public const String sPrinterStatePowerOn    = "printer was initialized by turning on power";

        /// <summary>
        /// Order does not matter here, because GetDescription searches by value, but each code
        /// should appear only once.
        /// </summary>
        static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData( eBusy                                , sBusy ),
            new ErrorData( eInitializing                        , sInitializing ),
            new ErrorData( eDoorOpen                            , sDoorOpen ),
            new ErrorData( eCleaningRoller                      , sCleaningRoller ),
            new ErrorData( eMGHeadCleaning                      , sMGHeadCleaning ),
            new ErrorData( eSelfTest                            , sSelfTest ),
            new ErrorData( eDownloadMode                        , sDownloadMode ),
            new ErrorData( eOfflineMode                         , sOfflineMode ),
            new ErrorData( eNoCard                              , sNoCard ),
            new ErrorData( eLaminatorError                      , sLaminatorError ),
            new ErrorData( ePrinterStateRollerTooHotForCleaning     , sPrinterStateRollerTooHotForCleaning ),
            new ErrorData( ePrinterStateNotReadyForCleaning     , sPrinterStateNotReadyForCleaning ),
            new ErrorData( ePrinterStateNoCard                  , sPrinterStateNoCard ),
            new ErrorData( ePrinterStateDoorOpen                , sPrinterStateDoorOpen ),
            new ErrorData( ePrinterStateTransporting            , sPrinterStateTransporting ),
            new ErrorData( ePrinterStatePrinting                , sPrinterStatePrinting ),
            new ErrorData( ePrinterStateTransportingAndPrinting     , sPrinterStateTransportingAndPrinting ),
            new ErrorData( ePrinterStateNoCassette              , sPrinterStateNoCassette ),
            new ErrorData( ePrinterStateFilmDetected            , sPrinterStateFilmDetected ),
            new ErrorData( ePrinterStateHighTemperature         , sPrinterStateHighTemperature ),
            new ErrorData( ePrinterStatePreheating              , sPrinterStatePreheating ),
            new ErrorData( ePrinterStateInitializing            , sPrinterStateInitializing ),
            new ErrorData( ePrinterStateTestingOrCleaning       , sPrinterStateTestingOrCleaning ),
            new ErrorData( ePrinterStateSettingOrTransportMode     , sPrinterStateSettingOrTransportMode ),
            new ErrorData( ePrinterStateNotReadyForDownload     , sPrinterStateNotReadyForDownload ),
            new ErrorData( ePrinterStateSleeping                , sPrinterStateSleeping ),
            new ErrorData( ePrinterStatePasswordError           , sPrinterStatePasswordError ),
            new ErrorData( eMGWritingError                      , sMGWritingError ),
            new ErrorData( eMGReadingError                      , sMGReadingError ),
            new ErrorData( eInkFailure                          , sInkFailure ),
            new ErrorData( eDiameterTooLarge                    , sDiameterTooLarge ),
            new ErrorData( eCardJAMDuringLoading                , sCardJAMDuringLoading ),
            new ErrorData( eCardJAMDuringTurningOver            , sCardJAMDuringTurningOver ),
            new ErrorData( eCardJAMDuringPrinting               , sCardJAMDuringPrinting ),
            new ErrorData( eCardJAMMGEncoder                    , sCardJAMMGEncoder ),
            new ErrorData( eCardJAMDuringUnloading              , sCardJAMDuringUnloading ),
            new ErrorData( eCardJAMInLaminator                  , sCardJAMInLaminator ),
            new ErrorData( eCardJAMDuringNGExit                 , sCardJAMDuringNGExit ),
            new ErrorData( ePrinterStateJamHopper               , sPrinterStateJamHopper ),
            new ErrorData( ePrinterStateJamTurnover             , sPrinterStateJamTurnover ),
            new ErrorData( ePrinterStateJamMagStripe            , sPrinterStateJamMagStripe ),
            new ErrorData( ePrinterStateJamTransfer             , sPrinterStateJamTransfer ),
            new ErrorData( ePrinterStateJamDischarge            , sPrinterStateJamDischarge ),
            new ErrorData( ePrinterStateLoadFailure             , sPrinterStateLoadFailure ),
            new ErrorData( ePrinterStateMediaBroken             , sPrinterStateMediaBroken ),
            new ErrorData( ePrinterStateMediaSearch             , sPrinterStateMediaSearch  ),
            new ErrorData( eMGSelfTestError                     , sMGSelfTestError ),
            new ErrorData( ePrinterStateMagStripeWriteError     , sPrinterStateMagStripeWriteError ),
            new ErrorData( ePrinterStateMagStripeReadError      , sPrinterStateMagStripeReadError ),
            new ErrorData( ePrinterStateInkBroken               , sPrinterStateInkBroken   ),
            new ErrorData( ePrinterStateInkSearch               , sPrinterStateInkSearch   ),
            new ErrorData( ePrinterStateJamExternal             , sPrinterStateJamExternal ),
            new ErrorData( eLaminatorCommunicationError         , sLaminatorCommunicationError ),
            new ErrorData( eInkMarkNotDetected                  , sInkMarkNotDetected ),
            new ErrorData( eUnitEPROMFailure                    , sUnitEPROMFailure ),
            new ErrorData( eHeadEPROMFailure                    , sHeadEPROMFailure ),
            new ErrorData( ePrinterStateHardwareError           , sPrinterStateHardwareError ),
            new ErrorData( eMechanicalControlError              , sMechanicalControlError ),
            new ErrorData( eSystemControlError                  , sSystemControlError ),
            new ErrorData( ePixelControlError                   , sPixelControlError ),
            new ErrorData( eInterfaceControlError               , sInterfaceControlError ),
            new ErrorData( ePrinterStateMagStripeUnconnected     , sPrinterStateMagStripeUnconnected ),
            new ErrorData( ePrinterStateMagStripeMechanical     , sPrinterStateMagStripeMechanical ),
            new ErrorData( ePrinterStateMagStripeHardware       , sPrinterStateMagStripeHardware ),
            new ErrorData( ePrinterStateMagStripeCommunication     , sPrinterStateMagStripeCommunication ),
            new ErrorData( ePrinterStateExtIcUnconnected        , sPrinterStateExtIcUnconnected ),
            new ErrorData( ePrinterStateExtIcSwSetting          , sPrinterStateExtIcSwSetting ),
            new ErrorData( ePrinterStateExtIcCommunication      , sPrinterStateExtIcCommunication ),
            new ErrorData( ePrinterStateExtLamiCommunication     , sPrinterStateExtLamiCommunication ),
            new ErrorData( ePrinterStateTurnoverUnit            , sPrinterStateTurnoverUnit ),
            new ErrorData( ePrinterStateHeaterCam               , sPrinterStateHeaterCam ),
            new ErrorData( eHROverheat                          , sHROverheat ),
            new ErrorData( eDetectPowerInterrupt                , sDetectPowerInterrupt ),
            new ErrorData( ePrinterStateHardwareHazard          , sPrinterStateHardwareHazard ),
            new ErrorData( ePrinterStateTrOverheat              , sPrinterStateTrOverheat ),
            new ErrorData( ePrinterStateTrBroken                , sPrinterStateTrBroken ),
            new ErrorData( ePrinterStateTrSensorBroken          , sPrinterStateTrSensorBroken ),
            new ErrorData( ePrinterStateRrOverheat              , sPrinterStateRrOverheat ),
            new ErrorData( ePrinterStateRrBroken                , sPrinterStateRrBroken ),
            new ErrorData( ePrinterStateRrSensorBroken         , sPrinterStateRrSensorBroken ),
            new ErrorData( ePrinterStateOverheat                , sPrinterStateOverheat ),
            new ErrorData( ePrinterStateTooCool                 , sPrinterStateTooCool ),
            new ErrorData( ePrinterStateHeadOverheat            , sPrinterStateHeadOverheat ),
            new ErrorData( ePrinterStateHeadOvercool            , sPrinterStateHeadOvercool ),
            new ErrorData( ePrinterStateEepromError             , sPrinterStateEepromError ),
            new ErrorData( ePrinterStateInvalidArguments        , sPrinterStateInvalidArguments ),
            new ErrorData( ePrinterStateInvalidCommandId        , sPrinterStateInvalidCommandId ),
            new ErrorData( eICEncoderNotInstalled               , sICEncoderNotInstalled ),
            new ErrorData( eMGEncoderNotInstalled               , sMGEncoderNotInstalled ),
            new ErrorData( eSecurityKeyIsAlreadySet             , sSecurityKeyIsAlreadySet ),
            new ErrorData( eInvalidSecurityKey                  , sInvalidSecurityKey ),
            new ErrorData( eSecurityKeyIsNotSet                 , sSecurityKeyIsNotSet ),
            new ErrorData( ePrinterStateIllegalField            , sPrinterStateIllegalField ),
            new ErrorData( eInvalidColorInCDB                   , sInvalidColorInCDB ),
            new ErrorData( eUSBFailure                          , sUSBFailure ),
            new ErrorData( ePrinterStateInvalidLun              , sPrinterStateInvalidLun ),
            new ErrorData( eParameterNotSupported               , sParameterNotSupported ),
            new ErrorData( eParameterIsInvalid                  , sParameterIsInvalid ),
            new ErrorData( eMGDataInvalid                       , sMGDataInvalid ),
            new ErrorData( eDownloadDataInvalid                 , sDownloadDataInvalid ),
            new ErrorData( ePrinterStateInvalidColor            , sPrinterStateInvalidColor ),
            new ErrorData( ePrinterStateCommandSequenceError     , sPrinterStateCommandSequenceError ),
            new ErrorData( ePrinterStateInvalidMagStripeData     , sPrinterStateInvalidMagStripeData ),
            new ErrorData( ePrinterStateMissingIcEncoder        , sPrinterStateMissingIcEncoder ),
            new ErrorData( ePrinterStateMissingMagStripeEncoder     , sPrinterStateMissingMagStripeEncoder ),
            new ErrorData( eOptionNotInstalled                  , sOptionNotInstalled ),
            new ErrorData( ePrinterStateInvalidDownloadData     , sPrinterStateInvalidDownloadData ),
            new ErrorData( ePrinterStateMediumChanged           , sPrinterStateMediumChanged ),
            new ErrorData( ePrinterStatePowerOn                 , sPrinterStatePowerOn )
        };

        /// <summary>
        /// Accepts 0x00020400 through 0x0006FFFE. Every code in the table lies between eBusy and
        /// 0x00062900, so all of them pass this check.
        /// </summary>
        public static bool IsInRange( int error )
        {
            // The range starts at eBusy, the lowest code in the table. Adding a lower code would
            // require moving this bound.
            return error >= eBusy && error < 0x0006FFFF;
        }

        /// <summary>
        /// A linear search over about 110 entries. Any code in range without an entry falls through
        /// to the fallback text.
        /// </summary>
        public static string GetDescription( int error )
        {
            // A code from SupplyErrors, such as 0x00420081, is above this group's window and has
            // no row here, so it reaches the fallback text.
            foreach (ErrorData data in errors_)
            {
                if (data.value == error)
                    return data.description;
            }
            // Reached for in-range gaps such as 0x00033B87 and 0x0002D800, as well as for any code
            // outside the table.
            return "unknown error number";
        }
    }

    /// <summary>
    /// Consumable errors for ink and film, in the block starting at 0x00420000.
    /// </summary>
    public static class SupplyErrors
    {
        /// <summary>
        /// 0x00420081 is the lowest listed supply code. The block base 0x00420000 passes IsInRange
        /// but has no row.
        /// </summary>
        public const int eInkRunOut                 = 0x00420081;
        public const String sInkRunOut              = "Ink end";
        
        /// <summary>
        /// 0x00420082, one above eInkRunOut.
        /// </summary>
        public const int eLaminatorFilmEnd          = 0x00420082;
        public const String sLaminatorFilmEnd       = "end of laminator film";
        
        /// <summary>
        /// Folds to 0x0042A200.
        /// </summary>
        public const int ePrinterStateMediaRunOut   = (0x0042A200 + 0x00000000);
        public const string sPrinterStateMediaRunOut= "end of retransfer film";
        
        /// <summary>
        /// Adding 0x1000 to the block base gives 0x0042B200, so this code lands outside the
        /// 0x0042A200 block but still within the range checked by IsInRange.
        /// </summary>
        public const int ePrinterStateInkRunOut     = (0x0042A200 + 0x00001000);
        public const string sPrinterStateInkRunOut  = "end of ink ribbon";



        /// <summary>
        /// Searched by value, because the four codes are not consecutive. They run 0x00420081,
        /// 0x00420082, 0x0042A200 and 0x0042B200.
        /// </summary>
        static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData( eInkRunOut                           , sInkRunOut ),
            new ErrorData( eLaminatorFilmEnd                    , sLaminatorFilmEnd ),
            new ErrorData( ePrinterStateMediaRunOut             , sPrinterStateMediaRunOut ),
            new ErrorData( ePrinterStateInkRunOut               , sPrinterStateInkRunOut )
        };

        public static bool IsInRange( int error )
        {
            // Accepts 0x00420000 through 0x0042FFFE, which covers all four table codes, from
            // 0x00420081 to 0x0042B200.
            return error >= 0x00420000 && error < 0x0042FFFF;
        }

        /// <summary>
        /// Takes any int. Codes from the other groups have no row here and get the fallback text
        /// rather than an exception.
        /// </summary>
        public static string GetDescription( int error )
        {
            // As in the other groups, the first match wins, and an unmatched code returns the
            // fallback text.
            foreach (ErrorData data in errors_)
            {
                if (data.value == error)
                    return data.description;
            }
            // Also returned for the block base 0x00420000 and every unlisted value in the window.
            return "unknown error number";
        }
    }
}

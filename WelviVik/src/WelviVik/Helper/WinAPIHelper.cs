using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelviVik.Logging;
using System.Reflection;

namespace WelviVik.Helper
{
    /// <summary>
    /// Win32 helpers for loading shell icons, opening printers and painting a trackbar channel.
    /// </summary>
    public class WinAPIHelper
    {
        #region Private Definitions

        /// <summary>
        /// Maps the module for resource access only; its entry point is not run.
        /// </summary>
        private const int LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
        /// <summary>
        /// Width and height in pixels of every icon loaded here.
        /// </summary>
        private const int ICON_SIZE = 32;

        private const int IMAGE_BITMAP = 0;
        private const int IMAGE_ICON = 1;
        private const int IMAGE_CURSOR = 2;
        private const int IMAGE_ENHMETAFILE = 3;

        private const int LR_DEFAULTCOLOR = 0x00000000;
        private const int LR_MONOCHROME = 0x00000001;
        private const int LR_COLOR = 0x00000002;
        private const int LR_COPYRETURNORG = 0x00000004;
        private const int LR_COPYDELETEORG = 0x00000008;
        private const int LR_LOADFROMFILE = 0x00000010;
        private const int LR_LOADTRANSPARENT = 0x00000020;
        private const int LR_DEFAULTSIZE = 0x00000040;
        private const int LR_VGACOLOR = 0x00000080;
        private const int LR_LOADMAP3DCOLORS = 0x00001000;
        private const int LR_CREATEDIBSECTION = 0x00002000;
        private const int LR_COPYFROMRESOURCE = 0x00004000;
        private const int LR_SHARED = 0x00008000;

        private const int WM_USER = 0x0400;
        /// <summary>
        /// 0x0400 + 26 = 0x041A. This message fills a RECT with the trackbar channel in client
        /// coordinates.
        /// </summary>
        private const int TBM_GETCHANNELRECT = (WM_USER + 26);

        #endregion

        #region Win32 API Declarations

        /// <summary>
        /// Loads a dll library
        /// </summary>
        /// <param name="libName">Name of library to load.</param>
        /// <param name="hFile">This parameter is reserved for future use. It must be NULL.</param>
        /// <param name="dwFlags">Flag to Influence loading behavior.</param>
        /// <returns>Module handle to the loaded library. 0 if an error occurs.
        /// Call GetLastError for extended error information.</returns>
        /// <remarks >MSDN Documentation: 
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dllproc/base/loadlibraryex.asp 
        /// </remarks>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string libName, int hFile, int dwFlags);

        /// <summary>
        /// Frees a loaded dll library
        /// </summary>
        /// <param name="hModule">Handle to the library to free.</param>
        /// <returns>True on success, false on failure.
        /// Call GetLastError for extended error information.</returns>
        /// <remarks>MSDN Documentation: 
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dllproc/base/freelibrary.asp 
        /// </remarks>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Loads an icon, cursor, animated cursor, or bitmap.
        /// </summary>
        /// <param name="hInstance">
        /// Handle to the module of either a DLL or executable (.exe) that contains 
        /// the image to be loaded. For more information, see GetModuleHandle.
        /// </param>
        /// <param name="iconName">Pointer to a null-terminated string that contains 
        /// the name of the image to load.
        /// </param>
        /// <param name="uType">Type of image to be loaded.</param>
        /// <param name="cxDesired">Desired width, in pixels, of the icon or cursor.
        /// If this parameter is zero and the fuLoad parameter is LR_DEFAULTSIZE, 
        /// the function uses the SM_CXICON or SM_CXCURSOR system metric value. 
        /// If this parameter is zero and LR_DEFAULTSIZE is not used, the function 
        /// uses the actual resource width.
        /// </param>
        /// <param name="cyDesired">Desired height, in pixels, of the icon or
        /// cursor. If this parameter is zero and the fuLoad parameter is 
        /// LR_DEFAULTSIZE, the function uses the SM_CYICON or SM_CYCURSOR 
        /// system metric value. If this parameter is zero and LR_DEFAULTSIZE 
        /// is not used, the function uses the actual resource height.
        /// </param>
        /// <param name="fuLoad">This parameter can be one or more of the following 
        /// values.</param>
        /// <returns>If the function succeeds, the return value is the handle of 
        /// the newly loaded image.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "LoadImageW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadIconByName(IntPtr hInstance, string iconName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

        /// <summary>
        /// Loads an icon, cursor, animated cursor, or bitmap.
        /// </summary>
        /// <param name="hInstance">
        /// Handle to the module of either a DLL or executable (.exe) that contains 
        /// the image to be loaded. For more information, see GetModuleHandle.
        /// </param>
        /// <param name="iconName">ID of Icon within dll - Icon must be cast to int without Macros.
        /// </param>
        /// <param name="uType">Type of image to be loaded.</param>
        /// <param name="cxDesired">Desired width, in pixels, of the icon or cursor.
        /// If this parameter is zero and the fuLoad parameter is LR_DEFAULTSIZE, 
        /// the function uses the SM_CXICON or SM_CXCURSOR system metric value. 
        /// If this parameter is zero and LR_DEFAULTSIZE is not used, the function 
        /// uses the actual resource width.
        /// </param>
        /// <param name="cyDesired">Desired height, in pixels, of the icon or
        /// cursor. If this parameter is zero and the fuLoad parameter is 
        /// LR_DEFAULTSIZE, the function uses the SM_CYICON or SM_CYCURSOR 
        /// system metric value. If this parameter is zero and LR_DEFAULTSIZE 
        /// is not used, the function uses the actual resource height.
        /// </param>
        /// <param name="fuLoad">This parameter can be one or more of the following 
        /// values.</param>
        /// <returns>If the function succeeds, the return value is the handle of 
        /// the newly loaded image.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "LoadImageW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadIconByID(IntPtr hInstance, int iconName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

        /// <summary>
        /// Destroys an icon and frees any memory the icon occupied. 
        /// </summary>
        /// <param name="hIcon">Handle to the icon to be destroyed.</param>
        /// <remarks>Wrapper for Win32 DestroyIcon MSDN Documentation:
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/resources/icons/destroyicon.asp
        /// </remarks>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Send Message to window
        /// </summary>
        /// <param name="hWnd">Window handle to send message to.</param>
        /// <param name="msg">Message identifier</param>
        /// <param name="wParam">Specific to Message</param>
        /// <param name="lParam">Specific to Message</param>
        /// <returns>Specific to message.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, ref Win32Rect lParam);

        #endregion

        #region Printer Helpers
        
        /// <summary>
        /// A handle returned here must be released with ClosePrinter.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter(
            [MarshalAs(UnmanagedType.LPWStr)] string pPrinterName,
            out IntPtr hPrinter,
            IntPtr pDefault
            );

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// When the buffer is too small, the call fails and reports the required size in dwNeeded.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "GetPrinterW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int dwBuf, out int dwNeeded);

        /// <summary>
        /// pPrinter must point to a structure matching Level.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetPrinterW", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool SetPrinter(IntPtr hPrinter, int Level, IntPtr pPrinter, int Command);
        
        #endregion

        #region Public Methods
        /// <summary>
        /// Load library to access dll resources.
        /// </summary>
        /// <param name="libName"></param>
        /// <returns></returns>
        private static IntPtr LoadResourceModule(string libName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            // hFile must be 0. On failure IntPtr.Zero is returned as it is; a loaded module must
            // be freed with FreeLibrary.
            IntPtr hModule = LoadLibrary(libName, 0, LOAD_LIBRARY_AS_DATAFILE);
            return hModule;
        }

        /// <summary>
        /// Loads the icon with resource ID 17 from shell32.dll at ICON_SIZE. The caller owns the
        /// result and frees it with DisposeIcon.
        /// </summary>
        public static System.Drawing.Icon getDeviceIcon()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            IntPtr hMod = LoadResourceModule("shell32.dll");

            // Icon.FromHandle does not take ownership, so disposing the Icon does not destroy the
            // handle.
            IntPtr hIcon = LoadIconByID(hMod, 17, IMAGE_ICON, ICON_SIZE, ICON_SIZE, LR_DEFAULTCOLOR);
            // Create a new Icon from the handle.
            System.Drawing.Icon ico = System.Drawing.Icon.FromHandle(hIcon);

            // The icon was loaded without LR_SHARED, so it is a separate copy and stays valid
            // after the module is freed.
            FreeLibrary(hMod);

            return ico;
        }

        
        /// <summary>
        /// Same as getDeviceIcon, with resource ID 168.
        /// </summary>
        public static System.Drawing.Icon getDefaultDeviceIcon()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            IntPtr hMod = LoadResourceModule("shell32.dll");

            IntPtr hIcon = LoadIconByID(hMod, 168, IMAGE_ICON, ICON_SIZE, ICON_SIZE, LR_DEFAULTCOLOR);
            // Create a new Icon from the handle.
            System.Drawing.Icon ico = System.Drawing.Icon.FromHandle(hIcon);

            FreeLibrary(hMod);

            return ico;
        }

        /// <summary>
        /// Same as getDeviceIcon, with resource ID 46.
        /// </summary>
        public static System.Drawing.Icon getFileOpenIcon()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            IntPtr hMod = LoadResourceModule("shell32.dll");

            IntPtr hIcon = LoadIconByID(hMod, 46, IMAGE_ICON, ICON_SIZE, ICON_SIZE, LR_DEFAULTCOLOR);
            // Create a new Icon from the handle.
            System.Drawing.Icon ico = System.Drawing.Icon.FromHandle(hIcon);

            FreeLibrary(hMod);

            return ico;
        }

        /// <summary>
        /// Releases memory used by an icon.
        /// </summary>
        /// <param name="icon">Icon to free.</param>
        public static void DisposeIcon(System.Drawing.Icon icon)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            // Destroys the native handle, so the Icon must not be drawn afterwards.
            DestroyIcon(icon.Handle);
        }

        /// <summary>
        /// Paints a gradient from the left to the right colour over the trackbar channel. It draws
        /// straight onto the control, so the next repaint of the trackbar erases it and the call
        /// must be repeated.
        /// </summary>
        public static void FillTrackBarChannel(TrackBar trackbar, Color left, Color right)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();


            Win32Rect rect = new Win32Rect();
            // Reading Handle creates the window handle if needed. HandleRef keeps the trackbar
            // alive for the duration of the call.
            HandleRef hWnd = new HandleRef(trackbar, trackbar.Handle);
            int result = SendMessage(hWnd, TBM_GETCHANNELRECT, (IntPtr)0, ref rect).ToInt32();

            // RECT right and bottom lie just outside the area, so width is right minus left, e.g.
            // left 8 and right 108 give 100.
            Rectangle r = new Rectangle(
                rect.left
                , rect.top
                , rect.right - rect.left
                , rect.bottom - rect.top);

            // An angle of 0 runs the gradient horizontally across r.
            using (Graphics g = trackbar.CreateGraphics())
            using (Brush brush = new LinearGradientBrush(r, left, right, 0f))
            {
                g.FillRectangle(brush, r);
            }
        }

        #endregion

        #region Private Types
        /// <summary>
        /// Must match the Win32 RECT layout: four 32-bit ints in this order. C# structs are laid
        /// out sequentially by default.
        /// </summary>
        private struct Win32Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        #endregion
    }
}

/*
 * Draws tooltip text through a native library. On popup, the tooltip asks the library for the
 * pixel size of its text and pads each side by a margin. On draw, it paints the standard
 * background and border, then gives the library a device context so it draws the text inside that
 * margin. Both constructors wire these handlers before any popup can occur.
 */
using System;
using System.Runtime.InteropServices; // DllImport
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WelviVik.ToolTip
{
    public class ACToolTip : System.Windows.Forms.ToolTip
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            OwnerDraw = true;
            Popup += new PopupEventHandler(this._OnPopup);
            Draw += new DrawToolTipEventHandler(this._OnDraw);
        }

        /// <summary>
        /// Padding in pixels on every side. For a text of 100 by 20 pixels, the tooltip becomes 108
        /// by 28.
        /// </summary>
        private int toolTipMargin = 4;

        public ACToolTip()
        {
            var log = new Logging.SvLog( System.Reflection.MethodInfo.GetCurrentMethod() );
            log.svLogScope();
            InitializeComponent();
            // default settings that can always be changed after construction
            AutoPopDelay = 5000;
        }

        public ACToolTip(IContainer container)
        {
            var log = new Logging.SvLog( System.Reflection.MethodInfo.GetCurrentMethod() );
            log.svLogScope();
            // Adding the tooltip to the container lets the container dispose it along with the
            // form.
            container.Add(this);
            InitializeComponent();
        }

        private void _OnPopup(Object sender, PopupEventArgs e)
        {
            var log = new Logging.SvLog( System.Reflection.MethodInfo.GetCurrentMethod() );
            log.svLogScope();
            string text = GetToolTip( e.AssociatedControl );
            int x = 0;
            int y = 0;

            // The library fills x and y with the text's width and height; both start at zero in
            // case it leaves them unset.
            HTMLToolTip.GetSize(text, ref x, ref y );
            e.ToolTipSize = new Size( x + 2 * toolTipMargin, y + 2 * toolTipMargin );
        }

        private void _OnDraw(Object sender, DrawToolTipEventArgs e)
        {
            var log = new Logging.SvLog( System.Reflection.MethodInfo.GetCurrentMethod() );
            log.svLogScope();
            e.DrawBackground();
            e.DrawBorder();


            // GetHdc locks the Graphics object until ReleaseHdc, so the native draw must happen
            // between these two calls.
            IntPtr hDC = e.Graphics.GetHdc();
    	    HTMLToolTip.Draw( hDC, e.ToolTipText, toolTipMargin, toolTipMargin );
            e.Graphics.ReleaseHdc( hDC );
        }
    } // class ACToolTip

    public class HTMLToolTip
    {
	    [DllImport("cpptt.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
	    public static extern void GetSize( string text, ref int x, ref int y );

	    [DllImport("cpptt.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
	    public static extern void Draw( IntPtr hDC, string text, int x, int y );
    }

}

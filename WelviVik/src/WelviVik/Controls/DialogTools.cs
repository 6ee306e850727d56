using System.Drawing;
using System.Windows.Forms;

namespace WelviVik.Controls {
    public static class DialogTools {
        /// <summary>
        /// Gives the controls, and their children, the system's default dialog font.
        /// </summary>
        public static void SetDefaultFont(Control.ControlCollection controls) {
            foreach (Control control in controls) {
                control.Font = SystemFonts.DefaultFont;
                SetDefaultFont(control.Controls);
            }
        }
    }
}

using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Empties a control or tool strip collection and disposes what it held.
    /// </summary>
    public static class ControlExtensions {
        /// <summary>
        /// Also serves TableLayoutControlCollection. The children are disposed last to first.
        /// </summary>
        public static void ClearAndDispose(this Control.ControlCollection controls) {
            Control[] children = new Control[controls.Count];
            controls.CopyTo(children, 0);
            controls.Clear();
            for (int i = children.Length - 1; i >= 0; i--) {
                children[i].Dispose();
            }
        }

        public static void ClearAndDispose(this ToolStripItemCollection items) {
            ToolStripItem[] children = new ToolStripItem[items.Count];
            items.CopyTo(children, 0);
            items.Clear();
            for (int i = children.Length - 1; i >= 0; i--) {
                children[i].Dispose();
            }
        }
    }
}

using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Panel with a raised one-pixel 3-D border; callers pad it by 1 pixel.
    /// </summary>
    public class RaisedPanel : Panel {
        public RaisedPanel() {
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.RaisedInner);
        }
    }
}

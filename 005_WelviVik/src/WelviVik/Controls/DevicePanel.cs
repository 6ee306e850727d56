using System.Drawing;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Panel that DevicePanelHelper fills with a GroupBoxWithFrame of device buttons; it reports the
    /// clicks of those buttons. The branding image is painted at the right edge, because the helper
    /// clears every child.
    /// </summary>
    public class DevicePanel : Panel {
        private Image brandingImage_;

        public event GroupBoxWithFrame.DeviceButtonClickedCallback NotifyDeviceButtonClicked = delegate (int position) { };

        public Image BrandingImage {
            get { return brandingImage_; }
            set {
                brandingImage_ = value;
                Invalidate();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            GroupBoxWithFrame groupBox = e.Control as GroupBoxWithFrame;
            if (groupBox != null) {
                groupBox.NotifyDeviceButtonClicked += (position) => NotifyDeviceButtonClicked(position);
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (brandingImage_ != null) {
                e.Graphics.DrawImage(brandingImage_, ClientSize.Width - brandingImage_.Width, (ClientSize.Height - brandingImage_.Height) / 2);
            }
        }
    }
}

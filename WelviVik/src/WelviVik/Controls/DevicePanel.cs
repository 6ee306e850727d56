using System.Drawing;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Panel that DevicePanelHelper fills with a GroupBoxWithFrame of device buttons; it reports the
    /// clicks of those buttons.
    /// </summary>
    public class DevicePanel : Panel {
        public event GroupBoxWithFrame.DeviceButtonClickedCallback NotifyDeviceButtonClicked = delegate (int position) { };

        public Image BrandingImage { get; set; }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            GroupBoxWithFrame groupBox = e.Control as GroupBoxWithFrame;
            if (groupBox != null) {
                groupBox.NotifyDeviceButtonClicked += (position) => NotifyDeviceButtonClicked(position);
            }
        }
    }
}

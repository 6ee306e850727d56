using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WelviVik.Driver;
using WelviVik.Logging;

namespace WelviVik.Controls {
    /// <summary>
    /// Button for one device of a device strip: the icon of its hardware type above the hardware
    /// type's display name. Tag holds its 1-based position; the owning GroupBoxWithFrame reports
    /// its clicks.
    /// </summary>
    public class DeviceButton : Button {
        public enum DisplayMode { FullName, Selectable }

        private const int SELECTABLE_WIDTH = 90;
        private bool isSelected_;

        public DeviceButton() {
            ImageAlign = ContentAlignment.TopCenter;
            TextAlign = ContentAlignment.BottomCenter;
            TextImageRelation = TextImageRelation.ImageAboveText;
            Width = SELECTABLE_WIDTH;
        }

        public static IEnumerable<DeviceButton> EnumDeviceButtons(Control.ControlCollection controls) {
            return controls.OfType<DeviceButton>();
        }

        public bool IsSelected {
            get { return isSelected_; }
        }

        /// <summary>
        /// The icon is the resource "&lt;hardware type&gt;_icon" (with '-' and ' ' as '_'), else
        /// the one of the type's first '_' part, else UnknownDevice_icon.
        /// </summary>
        public void SetDeviceInfo(Device device) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            Text = device.HardwareTypeDisplayName;
            string key = (device.HardwareType ?? "").Replace('-', '_').Replace(' ', '_');
            Image = (Properties.Resources.ResourceManager.GetObject(key + "_icon") as Image)
                ?? (Properties.Resources.ResourceManager.GetObject(key.Split('_')[0] + "_icon") as Image)
                ?? Properties.Resources.UnknownDevice_icon;
        }

        public void SetSelected(bool selected) {
            isSelected_ = selected;
            BackColor = selected ? SystemColors.Highlight : SystemColors.Control;
            ForeColor = selected ? SystemColors.HighlightText : SystemColors.ControlText;
        }

        /// <summary>
        /// FullName widens the button to its whole name; Selectable keeps equal tiles and cuts a
        /// long name with an ellipsis.
        /// </summary>
        public void SetDisplayMode(DisplayMode displayMode) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            AutoEllipsis = (displayMode == DisplayMode.Selectable);
            Width = (displayMode == DisplayMode.FullName) ? Math.Max(SELECTABLE_WIDTH, TextRenderer.MeasureText(Text, Font).Width + 16) : SELECTABLE_WIDTH;
        }
    }
}

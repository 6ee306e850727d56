using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelviVik.Logging;
using System.Reflection;
using WelviVik.Driver;
using WelviVik.Controls;

namespace WelviVik.Helper
{
  public class DevicePanelHelper
  {
    private Panel devicePanel_;
    private IList<Device> devices_;
    public DevicePanelHelper(Panel devicePanel)
    {
      devicePanel_ = devicePanel;
    }

    /// <summary>
    /// Positions are 1-based and count only active devices, matching the button tags.
    /// </summary>
    public Device SelectDeviceAtPosition(int position)
    {
      DeviceButton targetDeviceButton = null;
      Device targetDevice = null;
      // The panel is empty when no device is active, so nothing is selected and null is returned.
      if (devicePanel_.Controls.Count > 0)
      {
        targetDeviceButton = _GetDeviceButtonAtPosition(position);
        if (targetDeviceButton == null)
        {
          // An unknown position falls back to the first button.
          targetDeviceButton = _GetDeviceButtonAtPosition(1);
        }
        _SelectDeviceButton(targetDeviceButton);
        targetDevice = _GetDeviceAtPosition((int)targetDeviceButton.Tag);
      }
      return targetDevice;
    }

    /// <summary>
    /// <para>Sets the passed device collection to the automatic control device panel. Display mode 
    /// parameter determines what information is shown on each device.</para>
    /// </summary>
    /// <returns>The number of devices displayed on the device panel.</returns>
    public int SetDevices(IList<Device> devices, DeviceButton.DisplayMode displayMode)
    {
      //Suspend this display device until all elements are added.
      devicePanel_.SuspendLayout();
      //Clear all items in display device.
      devicePanel_.Controls.ClearAndDispose();
      // The box height leaves room for its top offset of -6.
      GroupBoxWithFrame groupBox = _CreateDeviceGroupBox(devices, (devicePanel_.Size.Height - 6));
      if (groupBox.Controls.Count > 0)
      {
        devicePanel_.Controls.Add(groupBox);
        //The display mode is set for each button.
        _SetDisplayMode(displayMode);
        //The displayed group box is expanded to the optimal width that all the elements can be fit in.
        groupBox.RecalculateGroupBoxWidth();
      }
      else
      {
        groupBox.Dispose();
      }
      //This forces the control to immediately resume the layout, thus resulting in the control to be repainted.
      devicePanel_.ResumeLayout();
      devices_ = devices;
      // Only the group box is added to the panel, so this is 1 when any device is active and 0
      // otherwise.
      return devicePanel_.Controls.Count;
    }

    private DeviceButton _GetDeviceButtonAtPosition(int position)
    {
      DeviceButton targetDeviceButton = null;
      foreach (DeviceButton deviceButton in _EnumDeviceButtons())
      {
        if (((int)deviceButton.Tag) == position)
        {
          targetDeviceButton = deviceButton;
          break;
        }
      }
      return targetDeviceButton;
    }

    /// <summary>
    /// Assumes the panel's first control is the group box, so callers must check that the panel is
    /// not empty.
    /// </summary>
    private IEnumerable<DeviceButton> _EnumDeviceButtons()
    {
      return DeviceButton.EnumDeviceButtons(devicePanel_.Controls[0].Controls);
    }

    private GroupBoxWithFrame _CreateDeviceGroupBox(IList<Device> devices, int height)
    {
      GroupBoxWithFrame groupBox = new GroupBoxWithFrame();
      groupBox.FrameColor = SystemColors.Highlight;
      // This is the starting width; RecalculateGroupBoxWidth widens the box once the buttons are
      // in place.
      groupBox.Width = 6;
      groupBox.Height = height;
      groupBox.Left = 3;
      groupBox.Top = -6;

      //The code for creating the buttons is done in separate method to keep this method shorter and to support 
      //simple extensibility.
      IList<DeviceButton> deviceButtons = _CreateDeviceButtons(devices);
      foreach (DeviceButton deviceButton in deviceButtons)
      {
        groupBox.Controls.Add(deviceButton);
        // Docking lays out the last added control first; each button comes to the front so the
        // buttons read left to right in device order.
        deviceButton.BringToFront();
      }
      return groupBox;
    }

    private IList<DeviceButton> _CreateDeviceButtons(IList<Device> devices)
    {
      IList<DeviceButton> deviceButtons = new List<DeviceButton>();
      if (devices != null)
      {
        // Numbering skips inactive devices, so _GetDeviceAtPosition must count in the same way.
        int deviceButtonPosition = 1;
        DeviceButton deviceButton;
        foreach (Device device in devices)
        {
          //Creates device button only for the active devices.
          if (device.IsActive)
          {
            deviceButton = _CreateDeviceButton(deviceButtonPosition);
            deviceButton.SetDeviceInfo(device);
            deviceButtons.Add(deviceButton);
            deviceButtonPosition++;
          }
        }
      }
      return deviceButtons;
    }

    private DeviceButton _CreateDeviceButton(int position)
    {
      SvLog log = new SvLog(MethodBase.GetCurrentMethod());
      log.svLogScope();
      return new DeviceButton() { Tag = position, Dock = DockStyle.Left };
    }

    private void _SelectDeviceButton(DeviceButton selectedButton)
    {
      foreach (DeviceButton deviceButton in _EnumDeviceButtons())
      {
        // At most one button is expected to be selected, so the search stops at the first.
        if (deviceButton.IsSelected)
        {
          deviceButton.SetSelected(false);
          break;
        }
      }
      selectedButton.SetSelected(true);
    }

    private void _SetDisplayMode(DeviceButton.DisplayMode displayMode)
    {
      foreach (DeviceButton deviceButton in _EnumDeviceButtons())
      {
        deviceButton.SetDisplayMode(displayMode);
      }
    }

    private Device _GetDeviceAtPosition(int position)
    {
      Device targetDevice = null;
      int activeDeviceNumber = 1;
      foreach (Device device in devices_)
      {
        if (device.IsActive)
        {
          if (activeDeviceNumber == position)
          {
            targetDevice = device;
            break;
          }
          activeDeviceNumber++;
        }
      }
      return targetDevice;
    }

  }
}

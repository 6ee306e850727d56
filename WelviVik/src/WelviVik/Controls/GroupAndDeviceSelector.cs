/*
 * Keeps the group and device selection for a page. SetGroups rebuilds the group buttons and
 * returns a name to pass to SelectGroup, and SetDevices hands the devices to a DevicePanelHelper
 * that fills panelDevices. Clicks on group buttons go through _OnGroupButtonClick to SelectGroup.
 * Clicks on device buttons are forwarded by panelDevices to SelectDevice. Subscribers read
 * SelectedGroup and SelectedDevice, which still hold the old values during the Before events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Logging;

namespace WelviVik.Controls
{
	/// <summary>
	/// Group buttons above the device buttons of the selected group. Selecting a group or device,
	/// by click or by SelectGroup/SelectDevice, raises the Before event (still on the old
	/// selection) and then the event after the switch.
	/// </summary>
	public class GroupAndDeviceSelector : UserControl
	{
		public delegate void GroupButtonClickedCallback(string groupName);
		public delegate void DeviceButtonClickedCallback(int position);

		/// <summary>
		/// Empty default handlers let the events be raised without checking for subscribers.
		/// </summary>
		public event GroupButtonClickedCallback NotifyGroupButtonClickedBefore = delegate { };
		public event GroupButtonClickedCallback NotifyGroupButtonClicked = delegate { };
		public event DeviceButtonClickedCallback NotifyDeviceButtonClickedBefore = delegate { };
		public event DeviceButtonClickedCallback NotifyDeviceButtonClicked = delegate { };

		private ACLabel labelGroups;
		private FlowLayoutPanel panelGroups;
		private ACLabel labelDevices;
		private DevicePanel panelDevices;
		private DevicePanelHelper devicePanelHelper_;

		/// <summary>
		/// Holds only the non-null groups of the last SetGroups call; SelectGroup looks names up
		/// here.
		/// </summary>
		private IList<ProductionLineGroup> groups_ = new List<ProductionLineGroup>();
		private ProductionLineGroup selectedGroup_ = null;
		private Device selectedDevice_ = null;

		public GroupAndDeviceSelector()
		{
			InitializeComponent();
			devicePanelHelper_ = new DevicePanelHelper(panelDevices);
			// The DevicePanel forwards clicks from its GroupBoxWithFrame, so a button click
			// selects a device the same way a direct SelectDevice call does.
			panelDevices.NotifyDeviceButtonClicked += SelectDevice;
		}

		public ProductionLineGroup SelectedGroup
		{
			get { return selectedGroup_; }
		}

		public Device SelectedDevice
		{
			get { return selectedDevice_; }
		}

		/// <summary>
		/// Shows one button per group. Returns the group to select: the selected one if it is
		/// still there, else the first, else null. The selection itself changes only in SelectGroup.
		/// </summary>
		public string SetGroups(IList<ProductionLineGroup> groups)
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();

			groups_ = new List<ProductionLineGroup>();
			panelGroups.Controls.ClearAndDispose();
			string groupToSelect = null;
			foreach (ProductionLineGroup group in groups)
			{
				if (group == null)
				{
					continue;
				}
				groups_.Add(group);
				Button button = new Button() { Text = group.GroupName, Tag = group.GroupName, AutoSize = true, MinimumSize = new Size(120, 30), FlatStyle = FlatStyle.Flat, UseVisualStyleBackColor = false };
				button.Click += _OnGroupButtonClick;
				panelGroups.Controls.Add(button);
				// The first group is the fallback, and a name match with the current selection
				// overrides it. For example, with groups A, B, C and B selected, the result goes A
				// then B.
				if (groupToSelect == null || (selectedGroup_ != null && selectedGroup_.GroupName == group.GroupName))
				{
					groupToSelect = group.GroupName;
				}
			}
			// If groups remain but the old selection is gone, selectedGroup_ still points to the
			// old group until the caller selects the returned name.
			if (groups_.Count == 0)
			{
				selectedGroup_ = null;
			}
			return groupToSelect;
		}

		public void SelectGroup(string groupName)
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();

			ProductionLineGroup group = null;
			// The loop doesn't stop early, so with duplicate names the last match wins.
			foreach (ProductionLineGroup g in groups_)
			{
				if (g.GroupName == groupName)
				{
					group = g;
				}
			}
			if (group == null)
			{
				// An unknown name raises no events and keeps the current selection.
				return;
			}
			NotifyGroupButtonClickedBefore(groupName);
			selectedGroup_ = group;
			foreach (Control button in panelGroups.Controls)
			{
				// Each button's Tag holds its group name, so the button is highlighted by name.
				button.BackColor = ((string)button.Tag == groupName) ? SystemColors.GradientActiveCaption : SystemColors.Control;
			}
			NotifyGroupButtonClicked(groupName);
		}

		public void SetDevices(IList<Device> devices, DeviceButton.DisplayMode displayMode)
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();

			// Rebuilding the device buttons clears the device selection without raising any event.
			selectedDevice_ = null;
			devicePanelHelper_.SetDevices(devices, displayMode);
		}

		/// <summary>
		/// Positions are 1-based over the active devices, as the device buttons count them.
		/// </summary>
		public void SelectDevice(int position)
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();

			// The Before event fires even for a position that turns out to have no device. The
			// after event and the new selection follow only when the helper returns a device.
			NotifyDeviceButtonClickedBefore(position);
			Device device = devicePanelHelper_.SelectDeviceAtPosition(position);
			if (device != null)
			{
				selectedDevice_ = device;
				NotifyDeviceButtonClicked(position);
			}
		}

		private void _OnGroupButtonClick(object sender, EventArgs e)
		{
			SelectGroup((string)((Control)sender).Tag);
		}

		private void InitializeComponent()
		{
			this.labelGroups = new ACLabel();
			this.panelGroups = new FlowLayoutPanel();
			this.labelDevices = new ACLabel();
			this.panelDevices = new DevicePanel();
			this.SuspendLayout();
			// 
			// labelGroups
			// 
			this.labelGroups.Dock = DockStyle.Top;
			this.labelGroups.Height = 20;
			this.labelGroups.Text = "Device Line Groups";
			// 
			// panelGroups
			// 
			this.panelGroups.Dock = DockStyle.Top;
			this.panelGroups.Height = 80;
			this.panelGroups.AutoScroll = true;
			// 
			// labelDevices
			// 
			this.labelDevices.Dock = DockStyle.Top;
			this.labelDevices.Height = 20;
			this.labelDevices.Text = "Devices";
			// 
			// panelDevices
			// 
			this.panelDevices.Dock = DockStyle.Fill;
			// 
			// GroupAndDeviceSelector
			// 
			this.Controls.Add(this.panelDevices);
			this.Controls.Add(this.labelDevices);
			this.Controls.Add(this.panelGroups);
			this.Controls.Add(this.labelGroups);
			this.Name = "GroupAndDeviceSelector";
			this.Size = new Size(778, 208);
			this.ResumeLayout(false);
		}
	}
}

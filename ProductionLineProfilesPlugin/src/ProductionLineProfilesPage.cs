/*
 * Runs a settings page where the user picks a group, then a production line in it and a device,
 * then edits, applies, undoes or restores that device's profile XML. Selections from
 * groupAndDeviceSelector and the production-line button table become profileCache_ lookups. The
 * resulting line, device and DeviceProfile XmlDocument are published to pluginData_ for the child
 * plugins hosted through pluginBar. The selected group's ProfileState is the shared dirty flag:
 * DeviceProfile change notices set it to AllCustomized, while apply, undo and restore reset it to
 * NotCustomized and refresh the buttons. Before a group, device or line switch,
 * _SaveChangesIfNecessary lets the user apply or discard pending edits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using WELVIVO;
using WELVIVO.Common;
using CalbeTix;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;

namespace ProductionLineProfilesPlugin
{
	public partial class ProductionLineProfilesPage : PluginPageBaseV2
	{
		/// <summary>
		/// Wires the page to its action menu, to the selector's before and after click events and
		/// to the global group-change event. InitializeComponent must run first because pluginBar
		/// and groupAndDeviceSelector are created there. profileTemplate already exists at this
		/// point because field initializers run before the constructor body.
		/// </summary>
		public ProductionLineProfilesPage()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				InitializeComponent();

				Localizer.Instance.TranslateComponents(new System.ComponentModel.Component [] { this, pluginBar });

				pluginActionMenu_ = new ProductionLineProfilesActionMenu();

				pluginActionMenu_.NotifyButtonApplyClicked += new ProductionLineProfilesActionMenu.ButtonApplyClickedCallback(_OnApplyClicked);
				pluginActionMenu_.NotifyButtonUndoClicked += new ProductionLineProfilesActionMenu.ButtonUndoClickedCallback(_OnUndoClicked);
				pluginActionMenu_.NotifyButtonRestoreClicked += new ProductionLineProfilesActionMenu.ButtonRestoreClickedCallback(_OnRestoreClicked);
				pluginActionMenu_.NotifyButtonCopyClicked += new ProductionLineProfilesActionMenu.ButtonCopyClickedCallback(_OnCopyClicked);

				profileTemplate.NotifyValueChanged += new DataItem.ValueChangedCallback(_OnProfileTemplate_ValueChanged);

				groupAndDeviceSelector.NotifyGroupButtonClickedBefore += new GroupAndDeviceSelector.GroupButtonClickedCallback(_OnGroupButtonClickedBefore);
				groupAndDeviceSelector.NotifyGroupButtonClicked += new GroupAndDeviceSelector.GroupButtonClickedCallback(_OnGroupButtonClicked);
				groupAndDeviceSelector.NotifyDeviceButtonClickedBefore += new GroupAndDeviceSelector.DeviceButtonClickedCallback(_OnDeviceButtonClickedBefore);
				groupAndDeviceSelector.NotifyDeviceButtonClicked += new GroupAndDeviceSelector.DeviceButtonClickedCallback(_OnDeviceButtonClicked);

				Globals.Events.NotifyGroupOrProductionLineChanged += new GlobalEvents.GroupOrProductionLineChangedCallback(_OnGroupOrProductionLineChanged);
			}
		}

		/// <summary>
		/// The page only flags a refresh, shown or hidden; ShowPageCallback consumes the flag on
		/// the next show.
		/// </summary>
		void _OnGroupOrProductionLineChanged()
		{
			isGroupsRefreshRequired_ = true;
		}

		/// <summary>
		/// Copies the template's value into the selected group's Profile. With no group selected,
		/// the value is dropped.
		/// </summary>
		void _OnProfileTemplate_ValueChanged(DataItem dataItem)
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				string profile = dataItem.Value3;	// profile is stored in column 3
				if (null != groupAndDeviceSelector.SelectedGroup)
				{
					groupAndDeviceSelector.SelectedGroup.Profile = profile;
				}
			}
		}

		/// <summary>
		/// Touches only the button whose native display name matches the selected line, ignoring
		/// case. The second argument is false for NotCustomized and SomeCustomized and true for any
		/// other state, such as AllCustomized. The third argument asks the cache whether the line
		/// has a custom profile. Needs selectedProductionLine_ and a selected group to be non-null.
		/// </summary>
		void _UpdateProductionLineButtonsState()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				// iterate all buttons
				foreach (var ctrl in tableLayoutPanelProductionLines.Controls)
				{
					if (ctrl is ProductionLineButton)
					{
						var productionLineButton = (ProductionLineButton)ctrl;
						var displayName = productionLineButton.GetNativeProductionLineDisplayName();
						if (StringTools.IsEqualNoCase(displayName, selectedProductionLine_.DisplayName))
						{
							bool hasCustomProfile = selectedProductionLine_.QueryHasCustomProfile(profileCache_, groupAndDeviceSelector.SelectedGroup.GroupName);
							switch (groupAndDeviceSelector.SelectedGroup.State)
							{
							case ProductionLineGroup.ProfileState.NotCustomized:
							case ProductionLineGroup.ProfileState.SomeCustomized:
								productionLineButton.SetProductionLineDisplayName(selectedProductionLine_.DisplayName, false, hasCustomProfile);
								break;
							default:
								productionLineButton.SetProductionLineDisplayName(selectedProductionLine_.DisplayName, true, hasCustomProfile);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a signed flag to the selected group's state: 0 gives NotCustomized, any positive
		/// value such as 3 gives AllCustomized, and any negative value such as -1 gives
		/// SomeCustomized. Unlike _SetProfileState, it does not repaint buttons or menus. With no
		/// group selected it does nothing.
		/// </summary>
		protected internal void OnProfileState(int profileStateFlag)
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				if (null != groupAndDeviceSelector.SelectedGroup)
				{
					if (profileStateFlag == 0)
					{
						groupAndDeviceSelector.SelectedGroup.State = ProductionLineGroup.ProfileState.NotCustomized;
					}
					else if (profileStateFlag > 0)
					{
						groupAndDeviceSelector.SelectedGroup.State = ProductionLineGroup.ProfileState.AllCustomized;
					}
					else
					{
						groupAndDeviceSelector.SelectedGroup.State = ProductionLineGroup.ProfileState.SomeCustomized;
					}
				}
			}
		}

		#region PluginPageBase Overrides
		/// <summary>
		/// An edit reported through DeviceProfile marks the group AllCustomized, which enables
		/// Apply and Undo. An already dirty group is not touched again.
		/// </summary>
		override public void OnDataChangedCallback(IPluginV2 sender, object what)
		{
			// Notices that are not a SharedDataStoreKey, and keys other than DeviceProfile, are
			// ignored.
			if (what is SharedDataStoreKey)
			{
				SharedDataStoreKey key = (SharedDataStoreKey)what;
				if (key == SharedDataStoreKey.DeviceProfile)
				{
					if (!_IsProfileDirty())
					{
						_SetProfileState(ProductionLineGroup.ProfileState.AllCustomized);
					}
				}
			}
		}

		/// <summary>
		/// Only logs, and always reports the page's data as valid.
		/// </summary>
		override public bool InvalidateDataCallback()
		{
			WorkflowTracker.Instance.Log(this.NAME + ": InvalidateDataCallback");

			return true;
		}

		/// <summary>
		/// Runs on every show. The cache is created once and stored under
		/// PRODUCTION_LINE_PROFILES_CACHE, so other plugins reach the same instance. Groups are
		/// reloaded only while the refresh flag is set, which is true on first show and after each
		/// group or production-line change event.
		/// </summary>
		override public void ShowPageCallback()
		{
			WorkflowTracker.Instance.Log(this.NAME + ": ShowCallback");

			if (null == profileCache_)
			{
				profileCache_ = new ProductionLineProfileCache();
				pluginData_.Set(SharedDataStoreKey.PRODUCTION_LINE_PROFILES_CACHE, profileCache_);
			}

			string currentGroup = null;
			if (groupAndDeviceSelector.SelectedGroup != null)
			{
				currentGroup = groupAndDeviceSelector.SelectedGroup.GroupName;
			}

			if (isGroupsRefreshRequired_)
			{
				System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
				string printer = printerSettings.PrinterName;

				// SetGroups returns the name of the group to select, and a null or empty name
				// skips the explicit selection. With no groups at all, the selector, the plugin
				// bar and the line table are all emptied.
				groups_ = PrinterDriver.QueryAllGroups();
				if (groups_.Count > 0)
				{
					currentGroup = groupAndDeviceSelector.SetGroups(groups_);
					if (!string.IsNullOrEmpty(currentGroup))
					{
						groupAndDeviceSelector.SelectGroup(currentGroup);
					}
				}
				else
				{
					// If no group information is available, show nothing.
					// We cannot proceed in this environment.
					IList<ProductionLineGroup> emptyGroups = new List<ProductionLineGroup>();
					groupAndDeviceSelector.SetGroups(emptyGroups);
					IList<Device> emptyDevices = new List<Device>();
					groupAndDeviceSelector.SetDevices(emptyDevices, DeviceButton.DisplayMode.FullName);
					IList<IPluginV2> emptyPluginList = new List<IPluginV2>();
					// Unload the current plugin
					pluginBar.SetPlugins(emptyPluginList, null, null);
					// Tell the TableLayoutPanelProductionLines to clear all items
					tableLayoutPanelProductionLines.ClearAndDisposeTableExceptHeader();
				}

				// Cleared on both branches, so an empty result is not queried again until the next
				// change event.
				isGroupsRefreshRequired_ = false;
			}

			// Skipped when no group name was found. Otherwise Apply, Undo and Restore are
			// refreshed, which reads selectedProductionLine_ and the selected group.
			if (currentGroup != null)
			{
				_UpdateMenuButtonsState();
			}
		}

		override public void HidePageCallback()
		{
			WorkflowTracker.Instance.Log(this.NAME + ": HideCallback");
		}

		/// <summary>
		/// The host shows this menu; its Apply, Undo, Restore and Copy events were subscribed in
		/// the constructor.
		/// </summary>
		override public Control GetPluginMenuCallback()
		{
			return pluginActionMenu_;
		}
		#endregion

		/// <summary>
		/// Saving happens only when InvalidateVisiblePlugins returns true. Then the DeviceProfile
		/// XML from the shared store is written for the selected group and line through
		/// PrinterDriver. Only a successful write resets the state to NotCustomized, which disables
		/// Apply and Undo. Any failure leaves the group dirty, and _SaveChangesIfNecessary reads
		/// that to keep the current selection.
		/// </summary>
		public void ApplyProfile()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				// try to save current profile
				if (Globals.PluginManagerV2Instance.InvalidateVisiblePlugins())
				{
					XmlDocument xmlDoc = pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);
					if (PrinterDriver.SetDeviceProfile(
						profileCache_,
						groupAndDeviceSelector.SelectedGroup,
						selectedProductionLine_,
						xmlDoc,
						PrinterDriver.UpdateMode.UpdateByInstruction
						))
					{
						_SetProfileState(ProductionLineGroup.ProfileState.NotCustomized);
					}
				}
			}
		}

		/// <summary>
		/// Discards unsaved edits. The state is reset first, then the cached profile of the shown
		/// device is reloaded with notification, so listeners receive the unedited XML. Needs a
		/// selected group, device and production line.
		/// </summary>
		public void UndoProfileChanges()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				profileCache_.AssertCachedGroup(groupAndDeviceSelector.SelectedGroup.GroupName);
				_SetProfileState(ProductionLineGroup.ProfileState.NotCustomized);
				// Reloads the deviceProfile for the currently shown device
				_SelectDeviceProfile(selectedProductionLine_, groupAndDeviceSelector.SelectedDevice.DeviceId, true);
			}
		}

		/// <summary>
		/// Deletes the selected line's custom profile from the cache. A failure shows
		/// msgRestoreFailed, but the state reset and profile reload still run, so the page ends in
		/// NotCustomized showing what the cache now holds. The return value is the delete result.
		/// </summary>
		public bool RestoreProductionLineProfile()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				bool success = profileCache_.DeleteCustomProductionLineProfile(groupAndDeviceSelector.SelectedGroup.GroupName, selectedProductionLine_);

				if (!success)
				{
					string msg = msgRestoreFailed.Text;
					string caption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
					MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				_SetProfileState(ProductionLineGroup.ProfileState.NotCustomized);
				_SelectDeviceProfile(selectedProductionLine_, groupAndDeviceSelector.SelectedDevice.DeviceId, true);
				
				return success;
			}
		}

		/// <summary>
		/// Used when the selected line is the all-lines entry: the whole group's profile in the
		/// cache is restored rather than a single line's.
		/// </summary>
		public bool RestoreGroupProfile()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				// Like a line restore, the state is reset and the group's profile reloaded.
				bool success = profileCache_.RestoreGroupProfile(groupAndDeviceSelector.SelectedGroup.GroupName);
				if (!success)
				{
					string msg = msgRestoreFailed.Text;
					string caption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
					MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				_SetProfileState(ProductionLineGroup.ProfileState.NotCustomized);
				_SelectDeviceProfile(selectedProductionLine_, groupAndDeviceSelector.SelectedDevice.DeviceId, true);
				return success;
			}
		}

		public void CopyProfileToClipboard()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
			}
		}

		#region Private methods
		/// <summary>
		/// Adds the buttons to the ProductionLineTable
		/// </summary>
		private bool _InitTableLayoutPanelProductionLines()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				// Rebuilds the line table for the selected group. With no group, the table and its
				// panel are hidden and true is returned.
				ProductionLineGroup group = groupAndDeviceSelector.SelectedGroup;
				if (group != null)
				{
					tableLayoutPanelProductionLines.Visible = true;
					raisedPanelProductionLineTable.Visible = true;

					// Rows from a previous group are removed, leaving only the header. The row
					// styles are rebuilt so that row 0 is again the 20-pixel caption, and the
					// table shrinks back to 194x20 before new rows are added.
					if (tableLayoutPanelProductionLines.RowCount > 1)
					{
						// clear all buttons except the header label
						tableLayoutPanelProductionLines.RowCount = 1;
						tableLayoutPanelProductionLines.ClearAndDisposeTableExceptHeader();

						// Set back the size of the table
						tableLayoutPanelProductionLines.RowStyles.Clear();
						tableLayoutPanelProductionLines.Controls.Add(labelProductionLineTableCaption, 0, 0);
						tableLayoutPanelProductionLines.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
						tableLayoutPanelProductionLines.Size = new System.Drawing.Size(194, 20);
					}

					profileCache_.AssertCachedGroup(groupAndDeviceSelector.SelectedGroup.GroupName);
					// Query setup of the group, which production lines are customized
					IList<ProductionLine> productionLines = PrinterDriver.GetProductionLinesCustomProfileInfo(profileCache_, group);
					// A null list returns false after the old rows were already removed, so the
					// page shows only the header.
					if (productionLines == null)
					{
						return false;
					}

					// A new all-lines button is built on each rebuild. It is placed in the table
					// only when the group has two or more lines, but it gets the click handler
					// either way.
					allProductionLinesButton = new ProductionLineButton();
					allProductionLinesButton.SetProductionLineDisplayName(PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME, false, false);

					// increase the size of the table to accompany the adding of new buttons
					tableLayoutPanelProductionLines.Size = new System.Drawing.Size(tableLayoutPanelProductionLines.Size.Width, tableLayoutPanelProductionLines.Size.Height + 35);

					// Adding buttons
					// Since we are not sure how many rows we have yet,
					// it's better to use some helper classes to simply our effort with TableLayoutPanel
					TableLayoutPanelHelper table = new TableLayoutPanelHelper(tableLayoutPanelProductionLines);
					// Height bookkeeping: the table first grows 35 for this 5-pixel spacer plus
					// the optional 30-pixel all-lines row, then grows buttonSize per line. For
					// three lines: 20 + 35 + 3×35 = 160. For one line, buttonSize stays 5: 20 + 35
					// + 5 = 60.
					table.AddRow(new RowStyle(SizeType.Absolute, 5F), null);
					int buttonSize = 5;
					// Selection defaults to the all-lines name, even for an empty list. Only a
					// group with exactly one line selects that line instead.
					string firstProductionLine = PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME;
					// 2 or more production lines in a group are supported currently
					if (productionLines != null && productionLines.Count > 1)
					{
						table.AddRow(new RowStyle(SizeType.Absolute, 30F), allProductionLinesButton);
						buttonSize = 35;
					}

					allProductionLinesButton.NotifyButtonClicked += new ProductionLineButton.ButtonClickedCallback(_OnProductionLineButtonClicked);
					if (productionLines != null && productionLines.Count > 0)
					{
						foreach (ProductionLine productionLine in productionLines)
						{
							// Null entries are skipped and add neither rows nor height.
							if (productionLine != null)
							{
								ProductionLineButton productionLineButton = new ProductionLineButton();
								// increase the size of the table to accompany the adding of new buttons
								tableLayoutPanelProductionLines.Size = new System.Drawing.Size(tableLayoutPanelProductionLines.Size.Width, tableLayoutPanelProductionLines.Size.Height + buttonSize);
								table.AddRow(new RowStyle(SizeType.Absolute, 5F), null);
								table.AddRow(new RowStyle(SizeType.Absolute, 30F), productionLineButton);
								productionLineButton.NotifyButtonClicked += new ProductionLineButton.ButtonClickedCallback(_OnProductionLineButtonClicked);
								productionLineButton.SetProductionLineDisplayName(productionLine.DisplayName, false, productionLine.HasCustomProfile);
								if (productionLines.Count == 1)
								{
									firstProductionLine = productionLine.DisplayName;
								}
							}
						}
					}
					// Selecting sets selectedProductionLine_ from the cache and highlights the
					// matching button. The restore button then names the group or the line, and it
					// is enabled only if the selection has a custom profile.
					_SelectProductionLine(firstProductionLine);
					
					if (selectedProductionLine_.DisplayName == PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME)
					{
						pluginActionMenu_.ChangeRestoreButtonText(CommonTranslationTexts.Instance.RestoreButtonTextGroup.Text);
					}
					else
					{
						pluginActionMenu_.ChangeRestoreButtonText(CommonTranslationTexts.Instance.RestoreButtonTextLine.Text);
					}
					pluginActionMenu_.EnableRestoreButton(selectedProductionLine_.QueryHasCustomProfile(profileCache_, group.GroupName));
				}
				else
				{
					tableLayoutPanelProductionLines.Visible = false;
					raisedPanelProductionLineTable.Visible = false;
				}
				return true;
			}
		}

		/// <summary>
		/// Pending edits are resolved first; if the apply fails, the click is ignored and the old
		/// line stays selected. Clicking the line that is already selected does nothing further.
		/// </summary>
		private void _OnProductionLineButtonClicked(string newSelectedProductionLineDisplayName)
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				if (!_SaveChangesIfNecessary())
				{
					return;
				}

				// currently selected line
				var curLine = this.selectedProductionLine_;
				// if it is not defined or its name is different from that of selected the new line
				if (string.IsNullOrEmpty(curLine.DisplayName) || (newSelectedProductionLineDisplayName != curLine.DisplayName))
				{
					// actually select the new line
					_SelectProductionLine(newSelectedProductionLineDisplayName);
					// The new line's profile for the current device is put in the store and
					// announced through _NotifyDataChanged.
					_SelectDeviceProfile(selectedProductionLine_, groupAndDeviceSelector.SelectedDevice.DeviceId, true);
					if (newSelectedProductionLineDisplayName == PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME)
					{
						pluginActionMenu_.ChangeRestoreButtonText(CommonTranslationTexts.Instance.RestoreButtonTextGroup.Text);
					}
					else
					{
						pluginActionMenu_.ChangeRestoreButtonText(CommonTranslationTexts.Instance.RestoreButtonTextLine.Text);
					}
					pluginActionMenu_.EnableRestoreButton(selectedProductionLine_.QueryHasCustomProfile(profileCache_, groupAndDeviceSelector.SelectedGroup.GroupName));
				}
			}
		}

		/// <summary>
		/// Publishes the chosen line under SELECTED_PRODUCTION_LINE in the page store before
		/// updating the button highlights.
		/// </summary>
		private void _SelectProductionLine(string newSelectedProductionLineDisplayName)
		{
			selectedProductionLine_ = profileCache_.GetProductionLine(groupAndDeviceSelector.SelectedGroup.GroupName, newSelectedProductionLineDisplayName);
			pluginData_.Set(SharedDataStoreKey.SELECTED_PRODUCTION_LINE, selectedProductionLine_);
			_SelectProductionLineButton(newSelectedProductionLineDisplayName);
		}

		/// <summary>
		/// Selects the buttons whose native name equals the given one, compared case-sensitively,
		/// and deselects the rest. SetSelected is called only on buttons whose state changes.
		/// Afterwards selectedProductionLine_ is looked up again with the same group and name.
		/// </summary>
		private void _SelectProductionLineButton(string productionLineDisplayName)
		{
			// iterate all buttons
			foreach (var ctrl in tableLayoutPanelProductionLines.Controls)
			{
				if (ctrl is ProductionLineButton)
				{
					var productionLineButton = (ProductionLineButton)ctrl;
					bool selected = productionLineButton.GetNativeProductionLineDisplayName() == productionLineDisplayName;
					if (productionLineButton.IsSelected != selected)
					{
						productionLineButton.SetSelected(selected);
					}
				}
			}
			selectedProductionLine_ = profileCache_.GetProductionLine(groupAndDeviceSelector.SelectedGroup.GroupName, productionLineDisplayName);
		}

		private void _OnApplyClicked()
		{
			ApplyProfile();
		}

		private void _OnUndoClicked()
		{
			// Undo, Restore and Copy share this guard: without a selected group they only show the
			// no-group message.
			if(groupAndDeviceSelector.SelectedGroup != null)
			{
				UndoProfileChanges();
			}
			else
			{
				MessageBox.Show(CommonTranslationTexts.Instance.MsgNoGroupSelected.Text, CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void _OnRestoreClicked()
		{
			if(groupAndDeviceSelector.SelectedGroup != null)
			{
				profileCache_.AssertCachedGroup(groupAndDeviceSelector.SelectedGroup.GroupName);

				// A missing line is reported with a Hand icon. Otherwise the all-lines entry,
				// matched ignoring case, restores the whole group, and any other line restores
				// only that line.
				if( selectedProductionLine_ == null )
				{
					MessageBox.Show(CommonTranslationTexts.Instance.MsgNoProductionLineSelected.Text, CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				if (StringTools.IsEqualNoCase(selectedProductionLine_.DisplayName, PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME))
				{
					RestoreGroupProfile();
				}
				else
				{
					RestoreProductionLineProfile();
				}
			}
			else
			{
				MessageBox.Show(CommonTranslationTexts.Instance.MsgNoGroupSelected.Text, CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void _OnCopyClicked()
		{
			if(groupAndDeviceSelector.SelectedGroup != null)
			{
				CopyProfileToClipboard();
			}
			else
			{
				MessageBox.Show(CommonTranslationTexts.Instance.MsgNoGroupSelected.Text, CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Fills the list of device types into the GroupAndDevice control
		/// </summary>
		private void _FillDeviceTypes(ProductionLineGroup group)
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				// A null group yields an empty device list, so the loop does not run and position
				// 1 is still requested.
				IList<Device> devices;
				if (group != null)
				{
					devices = group.DeviceTypes;
				}
				else
				{
					devices = new List<Device>();
				}
				groupAndDeviceSelector.SetDevices(devices, DeviceButton.DisplayMode.FullName);
				
				// Select the default device at this moment
				int selectedPosition = 1;
				// Search for the hardware type of FEM8000 in the list
				foreach (Device device in devices)
				{
					// Picks the position just past the leading run of active devices whose
					// HardwareType equals the checked literal. Inactive devices are skipped
					// without counting, and the first active device of another type ends the
					// search. For [matching active, matching inactive, other active] the result is
					// 2. A list with only two active matching devices gives 3.
					if (device.IsActive == false)
					{
						continue;
					}

					if (device.HardwareType != "FEM8000")
					{
						break;
					}
					else
					{
						selectedPosition += 1;
					}

				}

				groupAndDeviceSelector.SelectDevice(selectedPosition);
			}
		}
		#endregion

		#region Events Callback
		/// <summary>
		/// Lets the user apply or discard edits before the selector switches groups; the result is
		/// not checked here.
		/// </summary>
		void _OnGroupButtonClickedBefore(string groupName)
		{
			_SaveChangesIfNecessary();
		}

		void _OnGroupButtonClicked(string groupName)
		{
			//
			// need to refill the left panel because the profile states
			// can be changed for each group
			//
			pluginData_.Set(SharedDataStoreKey.SELECTED_GROUP, groupName);
			// The handler argument goes to the page store, and the selector's selected group name
			// goes to the global store. The cache switches to the group before the line table is
			// rebuilt. The table is rebuilt before devices are filled, so selectedProductionLine_
			// already belongs to the new group when a device is selected.
			Globals.PluginManagerV2Instance.GetGlobalDataStore().Set(SharedDataStoreKey.SELECTED_GROUP, groupAndDeviceSelector.SelectedGroup.GroupName);
			profileCache_.SelectGroup(groupName);
			_InitTableLayoutPanelProductionLines();
			_FillDeviceTypes(groupAndDeviceSelector.SelectedGroup);
		}

		void _OnDeviceButtonClickedBefore(int position)
		{
			_SaveChangesIfNecessary();
		}

		/// <summary>
		/// The device is published and its profile is stored without notification. The plugin bar
		/// is then refilled with child plugins that match the device's hardware type, or with
		/// EmptySettings when none match. Only after that is DeviceProfile announced, once.
		/// </summary>
		void _OnDeviceButtonClicked(int position)
		{
			pluginBar.SetPlugins(this.GetName(), panelPluginClientArea, null);

			//
			// need to refill the plugin bar because the device
			// hardware type may be changed
			//
			pluginData_.Set(SharedDataStoreKey.SELECTED_DEVICE, groupAndDeviceSelector.SelectedDevice);
			Globals.PluginManagerV2Instance.GetGlobalDataStore().Set(SharedDataStoreKey.SELECTED_DEVICE_POSITION, position);
			_SelectDeviceProfile(selectedProductionLine_, groupAndDeviceSelector.SelectedDevice.DeviceId, false);
			IList<IPluginV2> plugins = Globals.PluginManagerV2Instance.GetChildPlugins(this.GetName());
			IList<IPluginV2> filteredPlugs = pluginBar.FilterPluginsForHardwareType(plugins, groupAndDeviceSelector.SelectedDevice.HardwareType);
			if (filteredPlugs.Count == 0)
			{
				filteredPlugs.Add(Globals.PluginManagerV2Instance.GetPlugin("EmptySettings"));
			}
			pluginBar.SetPlugins(filteredPlugs, panelPluginClientArea, null);

			_NotifyDataChanged(SharedDataStoreKey.DeviceProfile);
		}

		private void _SelectDeviceProfile(ProductionLine productionLine, int deviceId, bool notifyDataChanged)
		{
			// The lookup uses the selected group's name, so a selected group is required.
			string deviceProfileXmlString = profileCache_.GetDeviceProfile(groupAndDeviceSelector.SelectedGroup.GroupName, productionLine, deviceId);
			// A null or empty profile leaves the previous XML in DeviceProfile and sends no
			// notification. Malformed XML makes LoadXml throw.
			if (!string.IsNullOrEmpty(deviceProfileXmlString))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(deviceProfileXmlString);
				pluginData_.Set(SharedDataStoreKey.DeviceProfile, xmlDoc);
				if(notifyDataChanged)
				{
					_NotifyDataChanged(SharedDataStoreKey.DeviceProfile);
				}
			}
		}

		#endregion

		#region Toolstrip Menu button handler
		/// <summary>
		/// Only AllCustomized counts as dirty; SomeCustomized, NotCustomized and having no group
		/// all read as clean.
		/// </summary>
		private bool _IsProfileDirty()
		{
			if (null == groupAndDeviceSelector.SelectedGroup)
			{
				return false;
			}

			return (groupAndDeviceSelector.SelectedGroup.State == ProductionLineGroup.ProfileState.AllCustomized);
		}
		/// <summary>
		/// Requires a selected group. Sets the state, then repaints the line buttons and the menu
		/// buttons so they match it.
		/// </summary>
		private void _SetProfileState(ProductionLineGroup.ProfileState profileState)
		{
			groupAndDeviceSelector.SelectedGroup.State = profileState;
			_UpdateProductionLineButtonsState();
			_UpdateMenuButtonsState();
		}

		/// <summary>
		/// Apply and Undo are enabled together while the group is dirty. Restore follows whether
		/// the selected line has a custom profile in the cache.
		/// </summary>
		private void _UpdateMenuButtonsState()
		{
			pluginActionMenu_.EnableApplyUndoButtons(_IsProfileDirty());
			pluginActionMenu_.EnableRestoreButton(selectedProductionLine_.QueryHasCustomProfile(profileCache_, groupAndDeviceSelector.SelectedGroup.GroupName));
		}
		#endregion

		#region Check and Save profile for Device
		/// <summary>
		/// Returns Yes or No. No is the default button, so pressing Enter discards the edits.
		/// </summary>
		private DialogResult _AskSaveChanges()
		{
			SvLog logctx = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			using (logctx.svLogScope())
			{
				return MessageBox.Show(CommonTranslationTexts.Instance.MsgProfileChanged.Text,
									CommonTranslationTexts.Instance.MsgCaptionProfileChangeNotification.Text,
									MessageBoxButtons.YesNo, MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button2);
			}
		}

		/// <summary>
		/// Ask for saving changes if profile is dirty
		/// </summary>
		/// <returns>true once the changes have been applied or discarded</returns>
		private bool _SaveChangesIfNecessary()
		{
			// The dialog offers only Yes or No. Yes applies the edits and No reloads the cached
			// profile. An apply that fails keeps the dirty state, and the user stays.
			bool ret = true;
			if (_IsProfileDirty())
			{
				DialogResult res = _AskSaveChanges();
				if (res == DialogResult.Yes)
				{
					ApplyProfile();
					// Success is judged by reading the state again, since ApplyProfile returns
					// nothing. Answering No leaves ret true after undoing.
					ret = !_IsProfileDirty();
				}
				else if (res == DialogResult.No)
				{
					UndoProfileChanges();
				}
			}

			return ret;
		}
		#endregion

#region Members
		readonly string DEVICE_PROFILE_KEY = SharedDataStoreKey.DeviceProfile.ToString();
		/// <summary>
		/// Root node path used to bind profileTemplate.
		/// </summary>
		const string ROOT_NODE = "/device_profile";

		private ProductionLine selectedProductionLine_ = null;
		private ProductionLineProfileCache profileCache_ = null;
		private ProductionLineProfilesActionMenu pluginActionMenu_ = null;

		/// <summary>
		/// Bound to the profile_template item under ROOT_NODE; its change event writes the selected
		/// group's Profile.
		/// </summary>
		private DataItem profileTemplate = new DataItem(null, ROOT_NODE, "profile_template", null);

		/// <summary>
		/// Replaced on every line-table rebuild.
		/// </summary>
		private ProductionLineButton allProductionLinesButton = null;

		/// <summary>
		/// Last group list from PrinterDriver; starts empty.
		/// </summary>
		private IList<ProductionLineGroup> groups_ = new List<ProductionLineGroup>();
		/// <summary>
		/// Starts true so the first ShowPageCallback loads the groups.
		/// </summary>
		private bool isGroupsRefreshRequired_ = true;

		/// <summary>
		/// Static text bindings, created once for the type and localized through Localizer.
		/// msgRestoreFailed is the text both restore paths show on failure.
		/// </summary>
		private static LocalizationBinding msgSaveProfileFailed = Localizer.Instance.CreateStaticTextBinding("Save profile failed");
		private static LocalizationBinding msgSaveProfileCanceled = Localizer.Instance.CreateStaticTextBinding("Save profile canceled");
		private static LocalizationBinding msgLoadProfileFailed = Localizer.Instance.CreateStaticTextBinding("Load profile failed");
		private static LocalizationBinding msgApplyFailed = Localizer.Instance.CreateStaticTextBinding("Apply to group failed");
		private static LocalizationBinding msgRestoreFailed = Localizer.Instance.CreateStaticTextBinding("Restore failed");
#endregion

	}
}

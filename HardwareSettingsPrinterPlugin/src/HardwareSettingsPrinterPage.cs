/*
 * Shows and edits a printer's hardware settings as a page in a plugin host. The shared store
 * (pluginData_) supplies the device, production line, group name, profile cache and the profile
 * XML. When the device's hardware type changes, _RefreshDeviceInfo loads that type's material
 * templates and layout, and _InitSettingsControls builds bound controls over a fresh DataItems
 * set. _RefreshUi copies the profile into those items, and InvalidateDataCallback writes them
 * back. Picking a material merges its template into the profile. The To/From Device buttons
 * exchange settings with the printer through PrinterDriver.
 */
namespace HardwareSettingsPrinterPlugin
{
	using System.ComponentModel;

	public class HardwareSettingsPrinterPage : CalbeTix.PluginPageBaseV2
	{
		#region Fields

		private const string MATERIAL_NAME_NONE = "none";
		private const string MATERIAL_SELECT = "Select";
		private const string ATTR_MATERIAL_TEMPLATE = "material_template";
		private const string ATTR_PRINTER_SETTINGS = "printer_settings";
		private const string SETTINGS_NODE = "/device_profile/printer_settings";
		private const string ATTRIBUTE_ENABLED = "enabled";

		/// <summary>
		/// Created anew by each _InitSettingsControls call and null before the first one;
		/// _RefreshUi, InvalidateDataCallback and _OnButtonToDevice_Click all use it, so they need
		/// _RefreshDeviceInfo to have built the controls first.
		/// </summary>
		private WelviVik.Settings.DataItems settingDataItems_;
		/// <summary>
		/// Material name mapped to its template document for the current hardware type; null when
		/// LoadMaterials returns null, which the material handlers check for.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, System.Xml.XmlDocument> materials_;
		/// <summary>
		/// Data item for the material_template attribute of the printer_settings node; setting its
		/// Value3 records the chosen material name in the data set.
		/// </summary>
		private WelviVik.Settings.DataItem material_;
		private bool defaultSendWithPrintJob_;
		private bool isQueryHardwareSettingsFromDeviceRequired_;
		private bool isHardwareSettingFromDeviceReceived_;
		private bool isPredefinedHardwareSettingReceived_;
		/// <summary>
		/// Hardware type the controls were last built for; a different device type triggers a full
		/// rebuild in _RefreshDeviceInfo.
		/// </summary>
		private string currentActiveHardwareType_;
		private WelviVik.Driver.ProductionLineProfileCache profileCache_;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private WelviVik.ToolTip.ACToolTip toolTip;
		private System.Windows.Forms.FlowLayoutPanel panelFlowLayout;
		private System.Windows.Forms.Panel panelBottom;
		private WelviVik.Controls.ACLabel labelMaterialCustomized;
		private WelviVik.Controls.ACSettingsPicklistBox selectionBoxMaterial;
		private System.Windows.Forms.ContextMenuStrip menuPrintersSelect;
		private System.Windows.Forms.Panel panelRuler;
		private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanelMaterial;
		private System.Windows.Forms.MenuStrip menuStripGet;
		private System.Windows.Forms.ToolStripDropDownButton dropDownButtonGetCurrentPrinterSettings;
		private WelviVik.Controls.ACLabel labelMaterialSelection;
		private WelviVik.Controls.ACCheckBox checkBoxSendWithPrintJob;
		private WelviVik.Controls.ACButton buttonToDevice;
		private WelviVik.Controls.ACButton buttonFromDevice;
		private System.Windows.Forms.Panel panelToFromDevice;
		private System.Windows.Forms.PictureBox pictureBoxInfo;
		private static WelviVik.Localization.LocalizationBinding toolTipToFromDevice = WelviVik.Localization.Localizer.Instance.CreateStaticTextBinding("\"To Device\": The values are stored in the device and in the configuration.\n" +
																				   "\"From Device\": The values are retrieved from the device.");

		#endregion Fields

		#region Constructors

		public HardwareSettingsPrinterPage()
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			InitializeComponent();
			WelviVik.Localization.Localizer.Instance.TranslateComponents(this.dropDownButtonGetCurrentPrinterSettings, this.menuStripGet);
			// The drop-down sits in a menu strip docked at the bottom of the page, so its list
			// opens upward and to the left.
			this.dropDownButtonGetCurrentPrinterSettings.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.AboveLeft;

			// Picking a material runs _AssignMaterialTemplate, which merges that material's
			// template into the profile.
			this.selectionBoxMaterial.NotifyPickItemClicked += this._AssignMaterialTemplate;

			this.InitializeToolTips();
		}


		private void InitializeToolTips()
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			this.toolTip.SetToolTip(this.pictureBoxInfo, toolTipToFromDevice.Text);
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Creates the layout from the material template and the printer profile.
		/// </summary>
		/// <param name="docTemplate"></param>
		/// <param name="docProfile"></param>
		/// <param name="parent"></param>
		private void _InitSettingsControls(System.Xml.XmlDocument docTemplate, System.Xml.XmlDocument docProfile, System.Windows.Forms.Control parent)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			// A fresh item set per rebuild drops the items and value-changed handlers of the
			// previous hardware type's layout.
			this.settingDataItems_ = new WelviVik.Settings.DataItems();
			this.settingDataItems_.NotifyValueChanged += this._OnSettings_ValueChanged;

			try
			{
				const string HARDWARE_SETTING_NODE = "/device_profile/printer_settings";
				// A null default is passed here, unlike the enabled item below, which gets the
				// value read from the profile.
				this.material_ = new WelviVik.Settings.DataItem(this.settingDataItems_, HARDWARE_SETTING_NODE, ATTR_MATERIAL_TEMPLATE, null);

				var prod = this.pluginData_.Get<WelviVik.Driver.ProductionLine>(CalbeTix.SharedDataStoreKey.ProductionLine);

				// create the "Send With Print Job" Setting
				var nodeProfileSettings = docProfile.SelectSingleNode(HARDWARE_SETTING_NODE); // Hardware Settings exists in the profile.
				if (nodeProfileSettings != null) // hardware settings exists in the profile.
				{
					var atr = nodeProfileSettings.Attributes.GetNamedItem(ATTRIBUTE_ENABLED) as System.Xml.XmlAttribute;
					// Only the text "true", in any case, turns this on; a missing or empty
					// attribute or any other text gives false.
					this.defaultSendWithPrintJob_ = ((atr != null) && (!string.IsNullOrEmpty(atr.Value)) && WELVIVO.StringTools.IsEqualNoCase(atr.Value, "true"));

					var diSendWithPrintJob = new WelviVik.Settings.DataItem(this.settingDataItems_, HARDWARE_SETTING_NODE, ATTRIBUTE_ENABLED, this.defaultSendWithPrintJob_.ToString());
					this.checkBoxSendWithPrintJob.Tag = diSendWithPrintJob; // so that the control can find it.
					// The check box is reused across rebuilds, and WinForms refuses a second
					// binding to the same property, so the old binding must be removed first.
					this.checkBoxSendWithPrintJob.DataBindings.Clear();
					// OnPropertyChanged writes every click to the DataItem at once, which in turn
					// raises NotifyValueChanged and marks the profile changed.
					this.checkBoxSendWithPrintJob.DataBindings.Add("CheckedString", diSendWithPrintJob, "Value3").DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged; // When the check box is changed, the DataItem is updated.
				}

				// If the template has no printer_settings node this is null, and CreateLayout
				// receives null for the template.
				var nodeTemplateSettings = docTemplate.SelectSingleNode(HARDWARE_SETTING_NODE);

				// create the Controls
				WelviVik.Controls.LayoutManager.CreateLayout(nodeTemplateSettings, nodeProfileSettings, this.settingDataItems_, HARDWARE_SETTING_NODE, parent, null);

				// read the values bound.
				foreach (System.Windows.Forms.Control control in this.panelFlowLayout.Controls)
				{
					foreach (System.Windows.Forms.Binding binding in control.DataBindings)
					{
						// Pushes the current DataItem values into each newly created control so it
						// shows them before the user changes anything.
						binding.ReadValue();
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any failure is logged and swallowed, so the page can be left with a partly built
				// layout and whatever settingDataItems_ held at that point.
				WelviVik.Logging.Logger.LogException(ex);
			}
		}

		private void _OnSettings_ValueChanged(WelviVik.Settings.DataItem dataItem)
		{
			// must disable the material set, so the selected material representation (XML layout) won't be changed!
			// If not changed, there will be a conflict with _OnMaterialOptionChanged().
			this._NotifyDataChanged(CalbeTix.SharedDataStoreKey.Profile);
			// Stays disabled until InvalidateDataCallback or _RefreshUi turns it back on, so no
			// material can be picked while edits are pending.
			this.selectionBoxMaterial.Enabled = false;
		}

		/// <summary>
		/// Copies the values from the settings data set to the profile.
		/// </summary>
		/// <returns></returns>
		public override bool InvalidateDataCallback()
		{
			WelviVik.Logging.WorkflowTracker.Instance.Log(this.NAME + ": InvalidateDataCallback");

			var docProfile = this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile);

			// Writes every item's value into the shared profile document in place; the host sees
			// the result through the same store.
			this.settingDataItems_.DataToXml(docProfile);

			// Pending edits are now in the profile, so picking a material can no longer overwrite
			// unsaved values.
			this.selectionBoxMaterial.Enabled = true;

			return true;
		}

		public override void ShowPageCallback()
		{
			var docProfile = this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile);

			// Device info follows the selected device on every show: the device may have changed
			// while this page was hidden, when OnDataChangedCallback does not reach it.
			this._RefreshDeviceInfo();

			// Must follow _RefreshDeviceInfo, because that is where settingDataItems_ is first
			// created and rebuilt for a new hardware type.
			this._RefreshUi(docProfile);
		}

		public override void HidePageCallback()
		{
			WelviVik.Logging.WorkflowTracker.Instance.Log(this.NAME + ": HideCallback");
		}

		private void _AssignMaterialTemplate(WelviVik.Settings.DataItem dataItem, string value)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			System.Xml.XmlDocument docTemplateMaterial;
			// The lookup uses the box's selected value, not the value argument; nothing happens
			// when the name is not a loaded material, such as "none".
			if (this.materials_.TryGetValue(this.selectionBoxMaterial.SelectedValue, out docTemplateMaterial))
			{
				this.material_.Value3 = this.selectionBoxMaterial.SelectedValue; // good for decoration.

				this.isPredefinedHardwareSettingReceived_ = true; // Yes, from UI

				var docProfileSettings = this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile);

				this._IsSendWithPrintJobEnabled(docProfileSettings); // For both Obtained Settings and Predefined Setting

				// FirstChild is taken as the template's root element, which is expected to hold a
				// printer_settings child.
				var iNodeTemplateSettings = docTemplateMaterial.FirstChild;

				// Update the profile!
				var iNodePrinterSettings = iNodeTemplateSettings.SelectSingleNode(ATTR_PRINTER_SETTINGS);
				var iAttributeTemplate = iNodePrinterSettings.Attributes.GetNamedItem(ATTR_MATERIAL_TEMPLATE);
				if (iAttributeTemplate == null)
				{
					// The attribute is written into the template document kept in materials_, so a
					// later pick of the same material finds it already present.
					iAttributeTemplate = iNodePrinterSettings.Attributes.Append(docTemplateMaterial.CreateAttribute(ATTR_MATERIAL_TEMPLATE));
				}
				iAttributeTemplate.Value = this.selectionBoxMaterial.SelectedValue; // the material name.

				var nodeProfileSettings = docProfileSettings.SelectSingleNode("/device_profile"); // docProfileSettings == docProfile
				// Merges the whole template root, including its material_template attribute, into
				// the profile's device_profile element.
				WelviVik.Settings.SettingsManager.MergeElements(nodeProfileSettings as System.Xml.XmlElement, iNodeTemplateSettings as System.Xml.XmlElement);

				// Reloads the data items from the merged profile, so the controls show the
				// template's values.
				this._RefreshUi(docProfileSettings);
			}
		}

		// Material name changed
		private void materialSelectionBox_TextChanged(object sender, System.EventArgs e)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			// remove existing observers
			this.removeMaterialObserving();

			// The "Customized" label is set when the selected name is neither "none" nor "Select"
			// and has no loaded template.
			if (this.materials_ != null)
			{
				if (this.selectionBoxMaterial.SelectedValue != MATERIAL_NAME_NONE && this.selectionBoxMaterial.SelectedValue != MATERIAL_SELECT)
				{
					System.Xml.XmlDocument template = null;
					if (this.materials_.TryGetValue(this.selectionBoxMaterial.SelectedValue, out template))
					{
						// create the observers again.
						this._CreateMaterialObserving(template);

						this.labelMaterialCustomized.Text = null;
					}
					else
					{
						this.labelMaterialCustomized.Text = "Customized";
					}
				}
				else
				{
					this.labelMaterialCustomized.Text = null;
				}
			}

			// Unlike the label logic above, this runs even when materials_ is null.
			if (this.selectionBoxMaterial.SelectedValue != MATERIAL_NAME_NONE && this.selectionBoxMaterial.SelectedValue != MATERIAL_SELECT)
			{
				// change the <material> node
				this.material_.Value3 = this.selectionBoxMaterial.SelectedValue;
			}
		}

		private void _CreateMaterialObserving(System.Xml.XmlDocument template)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			if (this.settingDataItems_ != null)
			{
				// Subscribes only the items that belong to the given template, so edits to other
				// settings raise no material event.
				foreach (WelviVik.Settings.DataItem dataItem in this.settingDataItems_)
				{
					if (dataItem.IsMemberOfTemplate(template))
					{
						dataItem.NotifyValueChanged += this._OnMaterialOptionChanged;
					}
				}
			}
		}

		private void removeMaterialObserving()
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			if (this.settingDataItems_ != null)
			{
				// Unsubscribing a handler that was never added is harmless, so every item can be
				// cleared without tracking which ones were observed.
				foreach (WelviVik.Settings.DataItem dataItem in this.settingDataItems_)
				{
					dataItem.NotifyValueChanged -= this._OnMaterialOptionChanged;
				}
			}
		}

		private void _OnMaterialOptionChanged(WelviVik.Settings.DataItem dataItem)
		{
		}

		private void _UpdateRestoreButtons()
		{
		}

		private bool _IsSendWithPrintJobEnabled(System.Xml.XmlDocument docSettings)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			const string HARDWARE_SETTING_NODE = "/device_profile/printer_settings";
			var nodeSettings = docSettings.SelectSingleNode(HARDWARE_SETTING_NODE);
			// Any value except "false" (case ignored) means enabled, and so does a missing node or
			// attribute.
			var value = nodeSettings?.Attributes.GetNamedItem(ATTRIBUTE_ENABLED)?.Value;
			var enabled = true;
			// For example "FALSE" gives false, while "no" or "0" still give true.
			if (WELVIVO.StringTools.IsEqualNoCase(value, "false"))
			{
				enabled = false;
			}
			return enabled;
		}

		private void _OnButtonFromDevice_Click(object sender, System.EventArgs e)
		{
			System.Xml.XmlDocument docHardwareSettings;
			// On failure _GetHardwareSettingsFromDevice has already shown the error, so nothing
			// else happens.
			if (this._GetHardwareSettingsFromDevice(out docHardwareSettings))
			{
				string xml = docHardwareSettings.OuterXml;
				Dclog.Wf(xml);

				var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);
				var hardwareType = device.HardwareType;
				// Supported means a non-USB port plus one of five listed types; for example, an
				// XID8600 on USB is not supported.
				var deviceSupported = (device.NativePort != "USB") && ((hardwareType == "XID8300DS") || (hardwareType == "XID8300LS") || (hardwareType == "XID8600") || (hardwareType == "XID8100DS") || (hardwareType == "XID8100LS"));
				if (deviceSupported)
				{
					System.Xml.XmlNode found = null;
					// Searches the children of each child of the root and stops at the first
					// "adjusting" element found.
					foreach (System.Xml.XmlNode node in docHardwareSettings.FirstChild.ChildNodes)
					{
						foreach (System.Xml.XmlNode nodeChild in node.ChildNodes)
						{
							if (nodeChild.Name == "adjusting")
							{
								foreach (System.Xml.XmlAttribute a in nodeChild.Attributes)
								{
									// Every attribute of that element is blanked to "-", so those
									// values read from the device are not shown.
									a.Value = "-";
								}
								found = nodeChild;
								break;
							}
						}
						if (found != null)
						{
							break;
						}
					}
				}

				// Loads the values read from the device into the controls; the profile document
				// itself is not given here.
				this._RefreshUi(docHardwareSettings);

				// To Device is enabled here, after a successful read, while _UpdateDeviceButtons
				// only enables From Device.
				this.buttonToDevice.Enabled = true;

				this._NotifyDataChanged(CalbeTix.SharedDataStoreKey.Profile);
			}
		}

		private bool _GetHardwareSettingsFromDevice(out System.Xml.XmlDocument docHardwareSettings)
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			var groupName = this.pluginData_.Get<string>(CalbeTix.SharedDataStoreKey.SelectedGroupName);

			var productionLine = this.pluginData_.Get<WelviVik.Driver.ProductionLine>(CalbeTix.SharedDataStoreKey.ProductionLine);
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);

			var result = WelviVik.Driver.PrinterDriver.GetHardwareSettingsFromDevice(groupName, productionLine, device);
			// An error code of 0 means success; any other code leaves the out document null and
			// shows the driver's error message.
			var success = (result.ErrorCode == 0);
			if (success)
			{
				docHardwareSettings = result.DocResult;
			}
			else
			{
				docHardwareSettings = null;
				System.Windows.Forms.MessageBox.Show(result.ErrorMessage, WelviVik.Localization.Localizer.Instance.GetTranslation("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			return success;
		}

		private static WelviVik.Localization.LocalizationBinding msgSetHwSettingToDeviceCanceled = WelviVik.Localization.Localizer.Instance.CreateStaticTextBinding("Set Hardwares Settings to Device canceled");
		private static WelviVik.Localization.LocalizationBinding msgSetHwSettingToDeviceFailed = WelviVik.Localization.Localizer.Instance.CreateStaticTextBinding("Set Hardwares Settings to Device failed");

		private void _OnButtonToDevice_Click(object sender, System.EventArgs e)
		{
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);
			var hardwareType = device.HardwareType;
			var deviceSupported = (device.NativePort != "USB") && ((hardwareType == "XID8300DS") || (hardwareType == "XID8300LS") || (hardwareType == "XID8600") || (hardwareType == "XID8100DS") || (hardwareType == "XID8100LS"));

			// A clone is used, so applying the UI values and removing the adjusting element leave
			// the shared profile as it was.
			var docSettings4Device = (System.Xml.XmlDocument)this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile).Clone();
			// The clone gets the values as they are on screen, including edits not yet written by
			// InvalidateDataCallback.
			this.settingDataItems_.DataToXml(docSettings4Device); // Overwrite with UI values

			if (deviceSupported)
			{
				bool found = false;
				// Removes the first "adjusting" grandchild of the root; both loops stop right
				// after the removal, so the ChildNodes enumeration does not continue over the
				// changed list.
				foreach (System.Xml.XmlNode node in docSettings4Device.FirstChild/*"/device_profile"*/.ChildNodes)
				{
					foreach (System.Xml.XmlNode nodeChild in node.ChildNodes)
					{
						if (nodeChild.Name == "adjusting")
						{
							node.RemoveChild(nodeChild);
							found = true;
							break;
						}
					}
					if (found)
					{
						break;
					}
				}
			}

			this._SetHardwareSettingsToDevice(docSettings4Device);
		}

		private void _SetHardwareSettingsToDevice(System.Xml.XmlDocument docProfile)
		{
			var groupName = this.pluginData_.Get<string>(CalbeTix.SharedDataStoreKey.SelectedGroupName);

			var productionLine = this.pluginData_.Get<WelviVik.Driver.ProductionLine>(CalbeTix.SharedDataStoreKey.ProductionLine);
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);

			// On success nothing is shown; on failure an information box with a translated text
			// appears.
			var success = WelviVik.Driver.PrinterDriver.SetHardwareSettingsToDevice(groupName, productionLine, device, docProfile);
			if (!success)
			{
				var message = msgSetHwSettingToDeviceFailed.Text;
				var caption = WelviVik.Localization.CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
				System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private System.Xml.XmlDocument _CreateHardwareSettingsPrinterProfile(System.Xml.XmlDocument profile)
		{
			var doc = new System.Xml.XmlDocument();

			var node = doc.ImportNode(profile.FirstChild, true);

			var attr = node.Attributes.Append(doc.CreateAttribute("device_id"));
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);
			attr.Value = device.DeviceId.ToString();

			var attr2 = node.Attributes.Append(doc.CreateAttribute("hardware_type"));
			attr2.Value = device.HardwareTypeDisplayName;

			doc.AppendChild(node);

			return doc;
		}

		private System.Xml.XmlDocument getEmptyData()
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			var doc = new System.Xml.XmlDocument();

			// fill the dataset containing the XID8100 settings
			var nodeProfile = doc.CreateElement("device_profile");
			var nodePrinterSettings = doc.CreateElement("printer_settings");
			nodePrinterSettings.SetAttribute("enabled", "false");
			nodePrinterSettings.SetAttribute("material_template", "-");

			var retransfer = doc.CreateElement("retransfer");
			retransfer.SetAttribute("film_code", "-");
			retransfer.SetAttribute("temperature", "-");
			retransfer.SetAttribute("speed_front", "-");
			retransfer.SetAttribute("speed_back", "-");
			retransfer.SetAttribute("speed", "-");
			nodePrinterSettings.AppendChild(retransfer);

			var bendRemedy = doc.CreateElement("bend_remedy");
			bendRemedy.SetAttribute("temperature", "-");
			bendRemedy.SetAttribute("speed", "-");
			bendRemedy.SetAttribute("cooling_time", "-");
			nodePrinterSettings.AppendChild(bendRemedy);

			var inkSettings = doc.CreateElement("ink_settings");
			inkSettings.SetAttribute("uv", "-");
			inkSettings.SetAttribute("special_ink_2", "-");
			inkSettings.SetAttribute("resin_black", "-");
			inkSettings.SetAttribute("resin_black_mode", "-");
			inkSettings.SetAttribute("ymc_level", "-");
			inkSettings.SetAttribute("ymc_print_mode", "-");
			inkSettings.SetAttribute("ymc_contrast", "-");
			inkSettings.SetAttribute("black_contrast", "-");
			inkSettings.SetAttribute("overlay_contrast", "-");
			inkSettings.SetAttribute("op_level", "-");
			inkSettings.SetAttribute("peel_mode", "-");
			inkSettings.SetAttribute("print_quality_black", "-");
			nodePrinterSettings.AppendChild(inkSettings);

			var adjusting = doc.CreateElement("adjusting");
			adjusting.SetAttribute("print_offset_x", "-");
			adjusting.SetAttribute("print_offset_y", "-");
			adjusting.SetAttribute("retransfer_offset_x", "-");
			nodePrinterSettings.AppendChild(adjusting);

			var cardHandling = doc.CreateElement("card_handling");
			cardHandling.SetAttribute("input", "-");
			cardHandling.SetAttribute("output", "-");
			nodePrinterSettings.AppendChild(cardHandling);

			var powerSaving = doc.CreateElement("power_saving");
			powerSaving.SetAttribute("sleep_time", "-");
			powerSaving.SetAttribute("standby_time", "-");
			nodePrinterSettings.AppendChild(powerSaving);

			var cardOutput = doc.CreateElement("card_output");
			cardOutput.SetAttribute("side_up", "-");
			nodePrinterSettings.AppendChild(cardOutput);

			var rejectedCards = doc.CreateElement("rejected_cards");
			rejectedCards.SetAttribute("use_rear_reject_bin", "-");
			nodePrinterSettings.AppendChild(rejectedCards);

			var other = doc.CreateElement("other");
			other.SetAttribute("iso_type", "-");
			other.SetAttribute("card_type", "-");
			other.SetAttribute("standby", "-");
			other.SetAttribute("standby_mode", "-");
			other.SetAttribute("standby_time", "-");
			other.SetAttribute("buzzer", "-");
			other.SetAttribute("K-Multipass", "-");
			nodePrinterSettings.AppendChild(other);

			nodeProfile.AppendChild(nodePrinterSettings);

			doc.AppendChild(nodeProfile);

			return doc;
		}

		public override void OnDataChangedCallback(CalbeTix.IPluginV2 sender, object what)
		{
			if (what is CalbeTix.SharedDataStoreKey)
			{
				var key = (CalbeTix.SharedDataStoreKey)what;
				// Only profile changes are handled; any other key or a non-key argument is
				// ignored.
				if (key == CalbeTix.SharedDataStoreKey.Profile)
				{
					// Runs first so that a hardware type change rebuilds the layout before the
					// profile values are loaded into it.
					this._RefreshDeviceInfo();

					var docProfile = this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile);

					this._RefreshUi(docProfile);
				}
			}
		}

		/// <summary>
		/// Refreshes the GUI with information from the profile.
		/// </summary>
		/// <param name="docProfile"></param>
		private void _RefreshUi(System.Xml.XmlDocument docProfile)
		{
			// transfer profile to UI
			this.settingDataItems_.XmlToData(docProfile);

			// Re-enables material selection even when edits were pending, because the data items
			// now match the given document.
			this.selectionBoxMaterial.Enabled = true;
			// Must follow XmlToData so the selected material matches the document just loaded.
			this._SetMaterialValueText(docProfile);
			this._UpdateDeviceButtons();
		}

		/// <summary>
		/// Selects the material template named in the profile.
		/// </summary>
		private void _SetMaterialValueText(System.Xml.XmlDocument docSettings)
		{
			// Example: material_template="-" with no material named "-" selects "Select"; a
			// missing printer_settings node leaves the selection untouched.
			var nodeSettings = docSettings.SelectSingleNode(SETTINGS_NODE);
			if (nodeSettings != null)
			{
				var attr = (System.Xml.XmlAttribute)nodeSettings.Attributes.GetNamedItem(ATTR_MATERIAL_TEMPLATE);
				if (attr != null && !string.IsNullOrEmpty(attr.Value) && this.materials_ != null && this.materials_.ContainsKey(attr.Value))
				{
					this.selectionBoxMaterial.SelectedValue = attr.Value;
					return;
				}
				this.selectionBoxMaterial.SelectedValue = MATERIAL_SELECT;
			}
		}

		private void _UpdateDeviceButtons()
		{
			var log = new WelviVik.Logging.SvLog(System.Reflection.MethodBase.GetCurrentMethod());
			log.svLogScope();

			var productionLine = this.pluginData_.Get<WelviVik.Driver.ProductionLine>(CalbeTix.SharedDataStoreKey.ProductionLine);
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);
			var hardwareType = device.HardwareType;

			// With the "all production lines" entry selected, both device buttons are disabled,
			// since there is no single line to talk to.
			if (WELVIVO.StringTools.IsEqualNoCase(productionLine.DisplayName, WelviVik.Driver.PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME))
			{
				this.buttonToDevice.Enabled = false;
				this.buttonFromDevice.Enabled = false;
			}
			else
			{
				// Only From Device is enabled here; To Device keeps its state until a successful
				// read enables it.
				this.buttonFromDevice.Enabled = true;
			}
			this.checkBoxSendWithPrintJob.Enabled = true;
		}

		private void _RefreshDeviceInfo()
		{
			var device = this.pluginData_.Get<WelviVik.Driver.Device>(CalbeTix.SharedDataStoreKey.Device);
			var docProfile = this.pluginData_.Get<System.Xml.XmlDocument>(CalbeTix.SharedDataStoreKey.Profile);

			// On the first call the cached type is null, so the controls are built as soon as a
			// device with a non-null type is present.
			if (this.currentActiveHardwareType_ != device.HardwareType)
			{
				this.currentActiveHardwareType_ = device.HardwareType;

				this.profileCache_ = this.pluginData_.Get<WelviVik.Driver.ProductionLineProfileCache>(CalbeTix.SharedDataStoreKey.ProfileCache);

				// The list always starts with "none", followed by the loaded material names in
				// dictionary order.
				this.selectionBoxMaterial.ClearItems();
				this.selectionBoxMaterial.AddItem(MATERIAL_NAME_NONE);

				this.materials_ = WelviVik.Driver.PrinterDriver.LoadMaterials(this.profileCache_, this.pluginData_.Get<string>(CalbeTix.SharedDataStoreKey.SelectedGroupName), device.HardwareType);
				if (this.materials_ != null)
				{
					// fill the selection box with the material names.
					foreach (var kvp in this.materials_) // KeyValuePair<string, System.Xml.XmlDocument>
					{
						this.selectionBoxMaterial.AddItem(kvp.Key);
					}
				}

				{
					string groupName = pluginData_.Get<string>(CalbeTix.SharedDataStoreKey.SelectedGroupName);
					// Loads the group's cached profile set before LoadLayout reads the layout from
					// it.
					profileCache_.AssertCachedGroup(groupName); // make sure that the psp set is load.
					// The layout is built inside panelFlowLayout, which is also the panel whose
					// bindings _InitSettingsControls reads afterward.
					_InitSettingsControls(WelviVik.Driver.PrinterDriver.LoadLayout(profileCache_, pluginData_.Get<string>(CalbeTix.SharedDataStoreKey.SelectedGroupName), device.HardwareType), docProfile, this.panelFlowLayout);
					this._UpdateRestoreButtons();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer container's components when disposing explicitly, before the base
			// class disposes the page and its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonToDevice = new WelviVik.Controls.ACButton();
			this.buttonFromDevice = new WelviVik.Controls.ACButton();
			this.toolTip = new WelviVik.ToolTip.ACToolTip();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.tableLayoutPanelMaterial = new WELVIVO.Common.TableLayoutPanelDB();
			this.labelMaterialSelection = new WelviVik.Controls.ACLabel();
			this.selectionBoxMaterial = new WelviVik.Controls.ACSettingsPicklistBox();
			this.labelMaterialCustomized = new WelviVik.Controls.ACLabel();
			this.menuStripGet = new System.Windows.Forms.MenuStrip();
			this.dropDownButtonGetCurrentPrinterSettings = new System.Windows.Forms.ToolStripDropDownButton();
			this.menuPrintersSelect = new System.Windows.Forms.ContextMenuStrip();
			this.panelRuler = new System.Windows.Forms.Panel();
			this.checkBoxSendWithPrintJob = new WelviVik.Controls.ACCheckBox();
			this.panelToFromDevice = new System.Windows.Forms.Panel();
			this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
			this.panelBottom.SuspendLayout();
			this.tableLayoutPanelMaterial.SuspendLayout();
			this.menuStripGet.SuspendLayout();
			this.panelToFromDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// panelFlowLayout
			// 
			this.panelFlowLayout.AutoScroll = true;
			this.panelFlowLayout.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFlowLayout.Location = new System.Drawing.Point(0, 27);
			this.panelFlowLayout.Name = "panelFlowLayout";
			this.panelFlowLayout.Size = new System.Drawing.Size(544, 313);
			this.panelFlowLayout.TabIndex = 0;
			// 
			// buttonToDevice
			// 
			this.buttonToDevice.AutoSize = true;
			this.buttonToDevice.Location = new System.Drawing.Point(120, 3);
			this.buttonToDevice.Name = "buttonToDevice";
			this.buttonToDevice.Size = new System.Drawing.Size(85, 23);
			this.buttonToDevice.TabIndex = 7;
			this.buttonToDevice.Text = "To Device";
			this.buttonToDevice.UseVisualStyleBackColor = true;
			this.buttonToDevice.Click += new System.EventHandler(this._OnButtonToDevice_Click);
			// 
			// buttonFromDevice
			// 
			this.buttonFromDevice.AutoSize = true;
			this.buttonFromDevice.Location = new System.Drawing.Point(3, 3);
			this.buttonFromDevice.Name = "buttonFromDevice";
			this.buttonFromDevice.Size = new System.Drawing.Size(85, 23);
			this.buttonFromDevice.TabIndex = 8;
			this.buttonFromDevice.Text = "From Device";
			this.buttonFromDevice.UseVisualStyleBackColor = true;
			this.buttonFromDevice.Click += new System.EventHandler(this._OnButtonFromDevice_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.OwnerDraw = true;
			this.toolTip.ReshowDelay = 100;
			// 
			// panelBottom
			// 
			this.panelBottom.AutoSize = true;
			this.panelBottom.Controls.Add(this.tableLayoutPanelMaterial);
			this.panelBottom.Controls.Add(this.menuStripGet);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 397);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(544, 27);
			this.panelBottom.TabIndex = 0;
			// 
			// tableLayoutPanelMaterial
			// 
			this.tableLayoutPanelMaterial.ColumnCount = 3;
			this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMaterial.Controls.Add(this.labelMaterialSelection, 0, 0);
			this.tableLayoutPanelMaterial.Controls.Add(this.selectionBoxMaterial, 1, 0);
			this.tableLayoutPanelMaterial.Controls.Add(this.labelMaterialCustomized, 2, 0);
			this.tableLayoutPanelMaterial.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanelMaterial.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMaterial.Name = "tableLayoutPanelMaterial";
			this.tableLayoutPanelMaterial.RowCount = 1;
			this.tableLayoutPanelMaterial.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMaterial.Size = new System.Drawing.Size(544, 27);
			this.tableLayoutPanelMaterial.TabIndex = 4;
			// 
			// labelMaterialSelection
			// 
			this.labelMaterialSelection.AutoSize = true;
			this.labelMaterialSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMaterialSelection.Location = new System.Drawing.Point(3, 0);
			this.labelMaterialSelection.Name = "labelMaterialSelection";
			this.labelMaterialSelection.Size = new System.Drawing.Size(142, 27);
			this.labelMaterialSelection.TabIndex = 0;
			this.labelMaterialSelection.Text = "Pre-defined material settings:";
			this.labelMaterialSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// selectionBoxMaterial
			// 
			this.selectionBoxMaterial.AutoSize = true;
			this.selectionBoxMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectionBoxMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectionBoxMaterial.ForeColor = System.Drawing.Color.Blue;
			this.selectionBoxMaterial.Location = new System.Drawing.Point(148, 0);
			this.selectionBoxMaterial.Margin = new System.Windows.Forms.Padding(0);
			this.selectionBoxMaterial.Name = "selectionBoxMaterial";
			this.selectionBoxMaterial.Setting = null;
			this.selectionBoxMaterial.Size = new System.Drawing.Size(1, 27);
			this.selectionBoxMaterial.TabIndex = 0;
			this.selectionBoxMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.selectionBoxMaterial.SelectedValue = null;
			// 
			// labelMaterialCustomized
			// 
			this.labelMaterialCustomized.AutoSize = true;
			this.labelMaterialCustomized.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelMaterialCustomized.Location = new System.Drawing.Point(151, 0);
			this.labelMaterialCustomized.Name = "labelMaterialCustomized";
			this.labelMaterialCustomized.Size = new System.Drawing.Size(0, 27);
			this.labelMaterialCustomized.TabIndex = 2;
			this.labelMaterialCustomized.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelMaterialCustomized.Visible = false;
			// 
			// menuStripGet
			// 
			this.menuStripGet.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.menuStripGet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropDownButtonGetCurrentPrinterSettings});
			this.menuStripGet.Location = new System.Drawing.Point(0, 27);
			this.menuStripGet.Name = "menuStripGet";
			this.menuStripGet.Size = new System.Drawing.Size(544, 26);
			this.menuStripGet.TabIndex = 5;
			this.menuStripGet.Text = "Get current device settings";
			this.menuStripGet.Visible = false;
			// 
			// dropDownButtonGetCurrentPrinterSettings
			// 
			this.dropDownButtonGetCurrentPrinterSettings.Name = "dropDownButtonGetCurrentPrinterSettings";
			this.dropDownButtonGetCurrentPrinterSettings.Size = new System.Drawing.Size(164, 19);
			this.dropDownButtonGetCurrentPrinterSettings.Text = "Get Current Printer Settings";
			// 
			// menuPrintersSelect
			// 
			this.menuPrintersSelect.Name = "menuPrintersSelect";
			this.menuPrintersSelect.Size = new System.Drawing.Size(61, 4);
			// 
			// panelRuler
			// 
			this.panelRuler.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRuler.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelRuler.Location = new System.Drawing.Point(0, 393);
			this.panelRuler.Name = "panelRuler";
			this.panelRuler.Size = new System.Drawing.Size(544, 4);
			this.panelRuler.TabIndex = 3;
			// 
			// checkBoxSendWithPrintJob
			// 
			this.checkBoxSendWithPrintJob.AutoSize = true;
			this.checkBoxSendWithPrintJob.Checked = true;
			this.checkBoxSendWithPrintJob.CheckedString = "true";
			this.checkBoxSendWithPrintJob.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSendWithPrintJob.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxSendWithPrintJob.Location = new System.Drawing.Point(0, 0);
			this.checkBoxSendWithPrintJob.Name = "checkBoxSendWithPrintJob";
			this.checkBoxSendWithPrintJob.Padding = new System.Windows.Forms.Padding(5);
			this.checkBoxSendWithPrintJob.Size = new System.Drawing.Size(544, 27);
			this.checkBoxSendWithPrintJob.TabIndex = 6;
			this.checkBoxSendWithPrintJob.Text = "&Send with Print Job";
			this.checkBoxSendWithPrintJob.UseVisualStyleBackColor = true;
			// 
			// panelToFromDevice
			// 
			this.panelToFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelToFromDevice.Controls.Add(this.pictureBoxInfo);
			this.panelToFromDevice.Controls.Add(this.buttonFromDevice);
			this.panelToFromDevice.Controls.Add(this.buttonToDevice);
			this.panelToFromDevice.Location = new System.Drawing.Point(0, 364);
			this.panelToFromDevice.Name = "panelToFromDevice";
			this.panelToFromDevice.Size = new System.Drawing.Size(544, 27);
			this.panelToFromDevice.TabIndex = 9;
			// 
			// pictureBoxInfo
			// 
			this.pictureBoxInfo.Image = global::HardwareSettingsPrinterPlugin.Properties.Resources.info;
			this.pictureBoxInfo.InitialImage = global::HardwareSettingsPrinterPlugin.Properties.Resources.info;
			this.pictureBoxInfo.Location = new System.Drawing.Point(94, 6);
			this.pictureBoxInfo.Name = "pictureBoxInfo";
			this.pictureBoxInfo.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxInfo.TabIndex = 10;
			this.pictureBoxInfo.TabStop = false;
			// 
			// HardwareSettingsPrinterPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.panelToFromDevice);
			this.Controls.Add(this.panelFlowLayout);
			this.Controls.Add(this.checkBoxSendWithPrintJob);
			this.Controls.Add(this.panelRuler);
			this.Controls.Add(this.panelBottom);
			this.Name = "HardwareSettingsPrinterPage";
			this.Size = new System.Drawing.Size(544, 424);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.tableLayoutPanelMaterial.ResumeLayout(false);
			this.tableLayoutPanelMaterial.PerformLayout();
			this.menuStripGet.ResumeLayout(false);
			this.menuStripGet.PerformLayout();
			this.panelToFromDevice.ResumeLayout(false);
			this.panelToFromDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

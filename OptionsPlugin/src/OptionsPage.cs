/*
 * Edits the driver's global options through a settings page. The constructor binds controls and
 * this page's Setting_* properties to option paths in an XML document. ShowPageCallback reloads
 * that document from PrinterDriver and pushes the stored values into the bindings. Any change
 * reported by the bindings triggers _SaveSettings, which writes the bound values back into the
 * same document and sends the whole document to the driver. docGlobalOptions_ is the state shared
 * by load and save. The password Reset button and the language Apply button also feed into these
 * load and save calls.
 */
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;
using CalbeTix;
using WELVIVO.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WelviVik.Controls;

namespace OptionsPlugin
{
  //---------------------------------------------------------------------------
  public class OptionsPage
    : PluginPageBaseV2
    , INotifyPropertyChanged
  {
    //-------------------------------------------------------------------------
    public event PropertyChangedEventHandler PropertyChanged;
    //-------------------------------------------------------------------------
    private void NotifyPropertyChanged(String info)
    {
      // PropertyChanged is null while nothing has subscribed, so it is raised only when a handler
      // exists; otherwise the call would throw a NullReferenceException.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    //-------------------------------------------------------------------------
    // Mono's data binding takes a changed value from the bound Setting_* properties only through
    // these <Property>Changed events, not through PropertyChanged.
    public event EventHandler Setting_PasswordHashChanged = delegate { };
    /// <summary>
    /// Each of these events starts with an empty delegate, so the setters can raise it without a
    /// null check.
    /// </summary>
    public event EventHandler Setting_RemoveSpoolFilesChanged = delegate { };
    public event EventHandler Setting_ShowErrorMessageChanged = delegate { };
    //-------------------------------------------------------------------------
    public LocalizationBinding MsgLanguageSetting { get { return msgLanguageSetting; } }
    //-------------------------------------------------------------------------
    //-------------------------------------------------------------------------
    private string _MakeGenericOptionName(string moduleName, string optionName)
    {
      // Names are inserted unescaped into the XPath, so they must not contain a double quote. For
      // example, _MakeDispOptionName("show_error_message") gives /options/module[@name="Job
      // Monitor"]/option[@name="show_error_message"].
      return "/options/module[@name=\"" + moduleName + "\"]" +
              "/option[@name=\"" + optionName + "\"]";
    }
    //-------------------------------------------------------------------------
    private string _MakeDispOptionName(string optionName)
    {
      // Options built here are looked up under the module whose name attribute is Job Monitor.
      return _MakeGenericOptionName("Job Monitor", optionName);
    }
    //-------------------------------------------------------------------------
    private string _MakeDmpOptionName(string optionName)
    {
      // Same path shape as the Job Monitor helper; only the module name differs. The debug helper
      // below points into this module too, but one level deeper.
      return _MakeGenericOptionName("Driver Master Process", optionName);
    }
    //-------------------------------------------------------------------------
    private string _MakeAcOptionName(string optionName)
    {
      // Device Configurator options, such as the legacy device and smart device line switches, are
      // looked up under this module name.
      return _MakeGenericOptionName("Device Configurator", optionName);
    }
    //-------------------------------------------------------------------------
    private string _MakeDebugOptionName(string optionName)
    {
      // Debug options sit under a /debug element inside the module, so _MakeGenericOptionName
      // cannot build this path.
      return "/options/module[@name=\"Driver Master Process\"]" +
             "/debug/option[@name=\"" + optionName + "\"]";
    }
    #region ---------------------------------------------------------------
    /// <summary>
    /// Holds every binding made in the constructor. XmlToData and DataToXml move values between all
    /// of these bindings and docGlobalOptions_ in one pass.
    /// </summary>
    private WelviVik.Settings.DataItems settingDataItems_ = new DataItems();
    //-------------------------------------------------------------------------
    public OptionsPage()
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // The controls must exist before the bindings below are made, because the fields they refer
      // to are still null until this call.
      InitializeComponent();

      //
      // V5.4 New Job Monitor options
      //
      settingDataItems_.AddBinding(this.checkBoxStartPaused, "CheckedString", _MakeDispOptionName("start_disp_paused"), "value", "false");
      //
      // V6.0 hidden advanced settings 'dbgRemoveSpoolFiles'
      //
      settingDataItems_.AddBinding(this, "Setting_RemoveSpoolFiles", _MakeDebugOptionName("dbgRemoveSpoolFiles"), "value", "true");
      //
      // V6.0 I-Button support
      //
      settingDataItems_.AddBinding(this, "Setting_ShowErrorMessage", _MakeDispOptionName("show_error_message"), "value", "true");
      // The two bindings above target this page's properties rather than controls: one spans two
      // radio buttons, and the other inverts the Keep checkbox. The remaining bindings target each
      // checkbox's CheckedString directly, with string defaults such as "true".
      settingDataItems_.AddBinding(checkBoxReprintButton, "CheckedString", _MakeDispOptionName("show_reprint_button"), "value", "true");
      settingDataItems_.AddBinding(checkBoxDeleteButton, "CheckedString", _MakeDispOptionName("show_delete_button"), "value", "true");
      // Automatic redistribution belongs to the Driver Master Process module, while the two
      // buttons above are Job Monitor options. _EnableOrDisableErrorHandlingSections still links
      // them on screen.
      settingDataItems_.AddBinding(checkBoxAutomaticReprint, "CheckedString", _MakeDmpOptionName("automatic_redistribution_on_error"), "value", "false");
      //
      // V6.0 Password support
      //
      settingDataItems_.AddBinding(this, "Setting_PasswordHash", _MakeAcOptionName("last_window_pos"), "value", WelviVik.Settings.Preferences.Instance.GetPasswordHash(""));
      // This is a Job Monitor option, while the next two are read and written under the Driver
      // Master Process module.
      settingDataItems_.AddBinding(this.checkBoxStartWithNewJobs, "CheckedString", _MakeDispOptionName("start_with_print_job"), "value", "false");
      settingDataItems_.AddBinding(this.checkBoxStartRecoveredJobs, "CheckedString", _MakeDmpOptionName("start_recovered_jobs_automatically"), "value", "false");
      settingDataItems_.AddBinding(this.checkBoxStartJobsSuspended, "CheckedString", _MakeDmpOptionName("suspend_new_jobs"), "value", "false");
      //
      // V6.0 legacy mode support
      //
      settingDataItems_.AddBinding(this.checkBoxEnableLegacyDevices, "CheckedString", _MakeAcOptionName("enable_legacy_devices"), "value", "false");
      // Its legacy devices neighbour is hidden in the designer, so this is the only Device
      // Configurator checkbox the user sees, though both are bound and saved.
      settingDataItems_.AddBinding(this.checkBoxEnableSmartDeviceLines, "CheckedString", _MakeAcOptionName("enable_smart_device_lines"), "value", "false");
      //
      // Auto save needs to be aware of these data item changes
      //
      settingDataItems_.NotifyValueChanged += new DataItems.ValueChangedCallback(_OnSettings_ValueChanged);

      // The same menu instance is handed out on every GetPluginMenuCallback call.
      pluginActionMenu_ = new OptionsActionMenu(this);
      // The keys are language codes and the values are display names. _FillLanguage looks up a
      // code to get its name, and Apply looks up a name to get its code.
      languages_ = Translator.Instance.QueryLanguages();
      foreach (KeyValuePair<String, String> pair in languages_)
      {
        // The combo box holds only display names and is sorted, so its order does not follow the
        // dictionary. Apply maps the display name back to a code.
        comboBoxLanguages.Items.Add(pair.Value);
      }
    }
    //-------------------------------------------------------------------------
    private void _OnSettings_ValueChanged(DataItem dataItem)
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // Every reported change saves the whole document at once, so the options need no separate
      // Apply. A change reported before the first successful load is dropped inside _SaveSettings.
      _SaveSettings();
    }
    #endregion
    #region ---------------------------------------------------------------
    private Dictionary<String, String> languages_;
    private String oldLanguageName_; // The language that was last stored or set by _FillLanguage().
    //-------------------------------------------------------------------------
    private void _FillLanguage()
    {
      // This is a code, not a display name, so it is matched against the dictionary keys.
      String currentLanguage = Localizer.Instance.GetCurrentLanguage();
      String displayedName;
      if (languages_.ContainsKey(currentLanguage))
      {
        displayedName = languages_[currentLanguage];
      }
      else
      {
        displayedName = currentLanguage;
        // An unknown language code is shown as its own entry, added once. With DropDownList
        // style, Text only selects an item that already exists, so the entry must be added first.
        if (!comboBoxLanguages.Items.Contains(currentLanguage))
        {
          comboBoxLanguages.Items.Add(currentLanguage);
        }
      }
      comboBoxLanguages.Text = displayedName;
      // Recording the shown name means that pressing Apply without picking another entry does
      // nothing.
      oldLanguageName_ = displayedName;
    }
    #endregion
    //-------------------------------------------------------------------------
    private void _RefreshSettings()
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // On success, docGlobalOptions_ holds the driver's options, and XmlToData copies the stored
      // values into the bound controls and properties. Bound items missing from the XML get the
      // defaults given in the constructor.
      if (PrinterDriver.GetGlobalOptions(out docGlobalOptions_))
      {
        settingDataItems_.XmlToData(docGlobalOptions_);
      }
      else
      {
        // If loading fails, docGlobalOptions_ is not refreshed. Disabling the page keeps clicks
        // from saving with it. The language is still filled in below.
        Enabled = false; // Avoids XML gets broken by accidental use on SetGlobalOptions().
      }

      // This runs even when the load failed, because the language comes from the Localizer and not
      // from the options document.
      _FillLanguage();
    }
    //-------------------------------------------------------------------------
    private void _SaveSettings()
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // Nothing is saved before a successful load: Mono writes a control's value back while the
      // binding is made, and saving then would replace the driver's options with only these items.
      // No save leaves no result, so the password handler shows no message.
      if (docGlobalOptions_ == null)
        return;

      // If DataToXml or SetGlobalOptions throws, this value stays in place rather than the result
      // of an earlier save. The password handler then reports a failure instead of an old success.
      lastSaveResult_ = new SdkCallResult(100000); // Pessimistic.
      // Order matters: the document must hold the current bound values before it is sent, or the
      // driver would receive the previous values.
      settingDataItems_.DataToXml(docGlobalOptions_);
      // The result is kept for _OnButtonReset_Click, which reads it right after setting the
      // password.
      lastSaveResult_ = PrinterDriver.SetGlobalOptions(docGlobalOptions_);
    }
    //-------------------------------------------------------------------------
    WelviVik.Driver.SdkCallResult lastSaveResult_ = null;
    //-------------------------------------------------------------------------
    public override void ShowPageCallback()
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // Each time the page is shown, the settings are reloaded from the driver and the controls
      // are overwritten.
      _RefreshSettings();
    }
    //-------------------------------------------------------------------------
    public override Control GetPluginMenuCallback()
    {
      // Returns the menu created in the constructor; it is never null after construction.
      return pluginActionMenu_;
    }
    #region ---------------------------------------------------------------
    /// <summary>
    /// Starts null and is set only through Setting_PasswordHash, either by a load through the
    /// binding or by the Reset dialog.
    /// </summary>
    private string passwordHash_;
    public string Setting_PasswordHash
    {
      get
      {
        return passwordHash_;
      }
      set
      {
        // The field is set before the events are raised, so any handler that reads the property
        // sees the new hash.
        passwordHash_ = value;
        NotifyPropertyChanged("Setting_PasswordHash");
        Setting_PasswordHashChanged(this, EventArgs.Empty);
      }
    }
    //-------------------------------------------------------------------------
    public string Setting_RemoveSpoolFiles
    {
      get
      {
        // The checkbox is named 'keep' whereas the value is 'remove', so we need to invert it.
        if (checkBoxKeepSpoolFiles.Checked == true)
          return "false";
        else
          return "true";
      }
      set
      {
        // Only "false", in any case, checks Keep. Any other value, including null, means remove.
        checkBoxKeepSpoolFiles.Checked = WELVIVO.StringTools.IsEqualNoCase(value, "false");
        NotifyPropertyChanged("Setting_RemoveSpoolFiles");
        Setting_RemoveSpoolFilesChanged(this, EventArgs.Empty);
      }
    }
    //-------------------------------------------------------------------------
    // V6.0 I-Button support
    public string Setting_ShowErrorMessage
    {
      get
      {
        // The Show button's CheckedString is the stored value. No messages is the other button of
        // the pair, so it needs no value of its own.
        return radioButtonShowMessages.CheckedString;
      }
      set
      {
        // Only "true", in any case, selects Show messages. Anything else selects No messages.
        if (WELVIVO.StringTools.IsEqualNoCase(value, "true"))
          radioButtonShowMessages.Checked = true;
        else
          radioButtonNoMessages.Checked = true;

        // This is re-evaluated on every set, including loads, so the enabled state of the section
        // follows stored values and not only clicks.
        _EnableOrDisableErrorHandlingSections();

        NotifyPropertyChanged("Setting_ShowErrorMessage");
        Setting_ShowErrorMessageChanged(this, EventArgs.Empty);
      }
    }
    //-------------------------------------------------------------------------
    // V6.0 legacy mode support
    public bool Setting_EnableLegacyDevices
    {
      get
      {
        return checkBoxEnableLegacyDevices.Checked;
      }
      set
      {
        // Not bound itself and raises no events; it only mirrors the checkbox.
        checkBoxEnableLegacyDevices.Checked = value;
      }
    }
    //-------------------------------------------------------------------------
    public bool Setting_EnableSmartDeviceLines
    {
      get
      {
        return checkBoxEnableSmartDeviceLines.Checked;
      }
      set
      {
        checkBoxEnableSmartDeviceLines.Checked = value;
      }
    }
    #endregion
    #region ---------------------------------------------------------------
    private void _OnButtonReset_Click(object sender, EventArgs e)
    {
      SvLog svLog = new SvLog(MethodInfo.GetCurrentMethod());
      svLog.svLogScope();

      // The current hash is passed by ref. The dialog may replace it, and only an OK result copies
      // it back into the setting.
      string oldPasswordHash = this.Setting_PasswordHash;
      // The using block disposes the dialog on every path out of this handler, including Cancel.
      using (ChangeAdminCenterPassword dialog = new ChangeAdminCenterPassword())
      {
        if (dialog.Execute(this, ref oldPasswordHash) == DialogResult.OK)
        {
          // Setting this raises PropertyChanged, and the binding is expected to save through
          // _OnSettings_ValueChanged before the next line. The check below then reads the result
          // of that save. If lastSaveResult_ is still null, no message is shown at all.
          this.Setting_PasswordHash = oldPasswordHash;
          if (lastSaveResult_ != null)
          {
            // An ErrorCode of 0 means the save succeeded. The pessimistic 100000 set at the start
            // of _SaveSettings, left in place when saving throws, lands in the else branch.
            if (lastSaveResult_.ErrorCode == 0)
            {
              MessageBox.Show(msgPasswordSet.Text, "Device Configurator");
            }
            else
            {
              // The untranslated message goes to the log, and the user sees the translated one.
              svLog.svLogError(lastSaveResult_.ErrorMessage);
              MessageBox.Show(lastSaveResult_.TranslatedErrorMessage, "Device Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
    }
    //-------------------------------------------------------------------------
    private void _OnButtonApplyLanguage_Click(object sender, EventArgs e)
    {
      String currentName = comboBoxLanguages.Text;
      if (oldLanguageName_ != currentName) // Don't set language if the selected entry didn't change.
      {
        oldLanguageName_ = currentName;

        // This is a reverse lookup from display name to code. If two codes share a display name,
        // the first one found wins.
        String languageName = "";
        // For example, with a pair whose key is "de" and whose value is "Deutsch", selecting
        // "Deutsch" sets languageName to "de".
        foreach (KeyValuePair<String, String> pair in languages_)
        {
          if (pair.Value == currentName)
          {
            languageName = pair.Key; // Found a human-readable name, which differs from the code name.
            break;
          }
        }
        if (String.IsNullOrEmpty(languageName))
        {
          // Entries added by _FillLanguage for unknown codes are their own display names, so they
          // pass through unchanged here.
          languageName = currentName; // Not found, so assume it's directly a code name.
        }

        // A changed language only takes effect after the restart described in the message. No
        // message is shown when the call returns null.
        if (Localizer.Instance.SetCurrentLanguage(languageName) != null)
        {
          // The stored options now hold the new language. Reloading them keeps the next option save
          // from writing the old language back.
          _RefreshSettings();
          // Read through the MsgLanguageSetting property, which returns the same static binding.
          MessageBox.Show(MsgLanguageSetting.Text, "Device Configurator");
        }
      }
    }
    //-------------------------------------------------------------------------
    private void _EnableOrDisableErrorHandlingSections()
    {
      // With Show messages selected, Reprint and Delete are enabled and Automatic reprinting is
      // disabled; with No messages selected, the reverse holds.
      bool enabled = radioButtonShowMessages.Checked;
      checkBoxReprintButton.Enabled = enabled;
      checkBoxDeleteButton.Enabled = enabled;
      // Manual Reprint and Delete buttons and automatic reprinting are mutually exclusive.
      // Disabling a checkbox keeps its checked state, so its value is still saved.
      checkBoxAutomaticReprint.Enabled = !enabled;
    }
    #endregion
    #region ---------------------------------------------------------------
    /// <summary>
    /// These bindings are created once for the class when its static fields initialize, before any
    /// page exists. Their Text gives the string shown in the message boxes.
    /// </summary>
    private static LocalizationBinding msgLanguageSetting = Localizer.Instance.CreateStaticTextBinding("Please restart the EDIsecure service, the 'Device Configurator' and the 'Job Monitor' to activate the new language setting.");
    private static LocalizationBinding msgPasswordSet = Localizer.Instance.CreateStaticTextBinding("The password has been successfully set.");
    private static LocalizationBinding msgPasswordRemoved = Localizer.Instance.CreateStaticTextBinding("The password has been successfully removed.");
    #endregion
    #region ---------------------------------------------------------------
    private void checkBoxKeepSpoolFiles_Click(object sender, EventArgs e)
    {
      // The value goes through the setter so that PropertyChanged fires and the binding saves it.
      // The checkbox itself is not bound.
      this.Setting_RemoveSpoolFiles = checkBoxKeepSpoolFiles.Checked ? "false" : "true";
    }
    //-------------------------------------------------------------------------
    private void radioButtonMessages_Click(object sender, EventArgs e)
    {
      // Both radio buttons share this handler, and the value is always read from the Show button.
      this.Setting_ShowErrorMessage = radioButtonShowMessages.CheckedString;
    }
    //-------------------------------------------------------------------------
    private void checkBoxEnableLegacyDevices_Click(object sender, EventArgs e)
    {
      // This setter raises no PropertyChanged. The save comes from the checkbox's own
      // CheckedString binding.
      this.Setting_EnableLegacyDevices = checkBoxEnableLegacyDevices.Checked;
      // Production line types are marked for reload, because the set of devices they depend on may
      // change with this option.
      ProductionLineTypes.Instance.IsReloadRequired = true;
    }
    //-------------------------------------------------------------------------
    private void checkBoxEnableSmartDeviceLines_Click(object sender, EventArgs e)
    {
      // Unlike the legacy devices handler, this sets no reload flag; the save comes from the
      // checkbox's own CheckedString binding.
      this.Setting_EnableSmartDeviceLines = checkBoxEnableSmartDeviceLines.Checked;
    }
    #endregion
    #region ---------------------------------------------------------------
    /// <summary>
    /// Null until the first GetGlobalOptions call. Load and save share it, so a save writes back
    /// every option the driver returned, with the bound items replaced.
    /// </summary>
    private XmlDocument docGlobalOptions_;
    #endregion
    #region Component Designer generated code ---------------------------------

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private WelviVik.Controls.RaisedPanel raisedPanelContent;
    private System.Windows.Forms.Panel panelGeneral;
    private System.Windows.Forms.Panel panelACPassword;
    private System.Windows.Forms.SplitContainer splitContainer;
    private WelviVik.Controls.ACGroupBox groupBoxGeneral;
    /// <summary>
    /// Hidden and disabled in the designer, yet still bound, so start_disp_paused is read and
    /// written back unchanged on each save.
    /// </summary>
    private WelviVik.Controls.ACCheckBox checkBoxStartPaused;
    private WelviVik.Controls.ACLabel labelGeneral;
    private WelviVik.Controls.ACCheckBox checkBoxKeepSpoolFiles;
    private WelviVik.Controls.ACGroupBox groupBoxErrorHandling;
    private WelviVik.Controls.ACCheckBox checkBoxAutomaticReprint;
    private WelviVik.Controls.ACCheckBox checkBoxReprintButton;
    private WelviVik.Controls.ACLabel labelDriverSettings;
    private WelviVik.Controls.ACLabel labelACPassword;
    private WelviVik.Controls.ACButton buttonReset;
    private System.Windows.Forms.Panel panelContentSeparator1;
    private WelviVik.Controls.ACRadioButton radioButtonNoMessages;
    private WelviVik.Controls.ACRadioButton radioButtonShowMessages;
    private WelviVik.Controls.ACCheckBox checkBoxDeleteButton;
    private System.Windows.Forms.Panel panelSelectLanguage;
    private WelviVik.Controls.ACButton buttonApplyLanguage;
    private System.Windows.Forms.ComboBox comboBoxLanguages;
    private WelviVik.Controls.ACLabel labelSelectLanguage;
    private WelviVik.Controls.ACCheckBox checkBoxStartJobsSuspended;
    private WelviVik.Controls.ACCheckBox checkBoxStartRecoveredJobs;
    private WelviVik.Controls.ACCheckBox checkBoxStartWithNewJobs;
    private WelviVik.Controls.ACCheckBox checkBoxEnableSmartDeviceLines;
    /// <summary>
    /// Hidden in the designer; its binding still carries enable_legacy_devices through each load
    /// and save.
    /// </summary>
    private WelviVik.Controls.ACCheckBox checkBoxEnableLegacyDevices;
    private WelviVik.Controls.ACLabel acLabelWizardSettings;
   
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer's component container is released only on an explicit dispose, not from a
      // finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Created in the constructor after the bindings are made, and returned by
    /// GetPluginMenuCallback.
    /// </summary>
    private OptionsActionMenu pluginActionMenu_;


    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.raisedPanelContent = new WelviVik.Controls.RaisedPanel();
      this.checkBoxEnableSmartDeviceLines = new WelviVik.Controls.ACCheckBox();
      this.checkBoxEnableLegacyDevices = new WelviVik.Controls.ACCheckBox();
      this.acLabelWizardSettings = new WelviVik.Controls.ACLabel(this.components);
      this.panelSelectLanguage = new System.Windows.Forms.Panel();
      this.labelSelectLanguage = new WelviVik.Controls.ACLabel(this.components);
      this.buttonApplyLanguage = new WelviVik.Controls.ACButton();
      this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
      this.panelACPassword = new System.Windows.Forms.Panel();
      this.buttonReset = new WelviVik.Controls.ACButton();
      this.labelDriverSettings = new WelviVik.Controls.ACLabel(this.components);
      this.labelACPassword = new WelviVik.Controls.ACLabel(this.components);
      this.panelContentSeparator1 = new System.Windows.Forms.Panel();
      this.panelGeneral = new System.Windows.Forms.Panel();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.groupBoxGeneral = new WelviVik.Controls.ACGroupBox();
      this.checkBoxStartJobsSuspended = new WelviVik.Controls.ACCheckBox();
      this.checkBoxStartRecoveredJobs = new WelviVik.Controls.ACCheckBox();
      this.checkBoxStartWithNewJobs = new WelviVik.Controls.ACCheckBox();
      this.checkBoxKeepSpoolFiles = new WelviVik.Controls.ACCheckBox();
      this.checkBoxStartPaused = new WelviVik.Controls.ACCheckBox();
      this.groupBoxErrorHandling = new WelviVik.Controls.ACGroupBox();
      this.checkBoxAutomaticReprint = new WelviVik.Controls.ACCheckBox();
      this.radioButtonNoMessages = new WelviVik.Controls.ACRadioButton();
      this.checkBoxDeleteButton = new WelviVik.Controls.ACCheckBox();
      this.checkBoxReprintButton = new WelviVik.Controls.ACCheckBox();
      this.radioButtonShowMessages = new WelviVik.Controls.ACRadioButton();
      this.labelGeneral = new WelviVik.Controls.ACLabel(this.components);
      this.raisedPanelContent.SuspendLayout();
      this.panelSelectLanguage.SuspendLayout();
      this.panelACPassword.SuspendLayout();
      this.panelGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.groupBoxGeneral.SuspendLayout();
      this.groupBoxErrorHandling.SuspendLayout();
      this.SuspendLayout();
      // 
      // raisedPanelContent
      // 
      this.raisedPanelContent.Controls.Add(this.checkBoxEnableSmartDeviceLines);
      this.raisedPanelContent.Controls.Add(this.checkBoxEnableLegacyDevices);
      this.raisedPanelContent.Controls.Add(this.acLabelWizardSettings);
      this.raisedPanelContent.Controls.Add(this.panelSelectLanguage);
      this.raisedPanelContent.Controls.Add(this.panelACPassword);
      this.raisedPanelContent.Controls.Add(this.panelContentSeparator1);
      this.raisedPanelContent.Controls.Add(this.panelGeneral);
      this.raisedPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.raisedPanelContent.Location = new System.Drawing.Point(0, 0);
      this.raisedPanelContent.Name = "raisedPanelContent";
      this.raisedPanelContent.Padding = new System.Windows.Forms.Padding(5);
      this.raisedPanelContent.Size = new System.Drawing.Size(784, 449);
      this.raisedPanelContent.TabIndex = 1;
      // 
      // checkBoxEnableSmartDeviceLines
      // 
      this.checkBoxEnableSmartDeviceLines.AutoSize = true;
      this.checkBoxEnableSmartDeviceLines.CheckedString = "false";
      this.checkBoxEnableSmartDeviceLines.Location = new System.Drawing.Point(15, 368);
      this.checkBoxEnableSmartDeviceLines.Name = "checkBoxEnableSmartDeviceLines";
      this.checkBoxEnableSmartDeviceLines.Size = new System.Drawing.Size(154, 17);
      this.checkBoxEnableSmartDeviceLines.TabIndex = 6;
      this.checkBoxEnableSmartDeviceLines.Text = "Enable Smart Device Lines";
      this.checkBoxEnableSmartDeviceLines.UseVisualStyleBackColor = true;
      this.checkBoxEnableSmartDeviceLines.Click += new System.EventHandler(this.checkBoxEnableSmartDeviceLines_Click);
      // 
      // checkBoxEnableLegacyDevices
      // 
      this.checkBoxEnableLegacyDevices.AutoSize = true;
      this.checkBoxEnableLegacyDevices.CheckedString = "false";
      this.checkBoxEnableLegacyDevices.Location = new System.Drawing.Point(15, 394);
      this.checkBoxEnableLegacyDevices.Name = "checkBoxEnableLegacyDevices";
      this.checkBoxEnableLegacyDevices.Size = new System.Drawing.Size(133, 17);
      this.checkBoxEnableLegacyDevices.TabIndex = 5;
      this.checkBoxEnableLegacyDevices.Text = "Enable legacy devices";
      this.checkBoxEnableLegacyDevices.UseVisualStyleBackColor = true;
      this.checkBoxEnableLegacyDevices.Visible = false;
      this.checkBoxEnableLegacyDevices.Click += new System.EventHandler(this.checkBoxEnableLegacyDevices_Click);
      // 
      // acLabelWizardSettings
      // 
      this.acLabelWizardSettings.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.acLabelWizardSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.acLabelWizardSettings.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.acLabelWizardSettings.Location = new System.Drawing.Point(5, 339);
      this.acLabelWizardSettings.Margin = new System.Windows.Forms.Padding(3);
      this.acLabelWizardSettings.Name = "acLabelWizardSettings";
      this.acLabelWizardSettings.Size = new System.Drawing.Size(774, 17);
      this.acLabelWizardSettings.TabIndex = 3;
      this.acLabelWizardSettings.Text = "Wizard Settings";
      this.acLabelWizardSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelSelectLanguage
      // 
      this.panelSelectLanguage.Controls.Add(this.labelSelectLanguage);
      this.panelSelectLanguage.Controls.Add(this.buttonApplyLanguage);
      this.panelSelectLanguage.Controls.Add(this.comboBoxLanguages);
      this.panelSelectLanguage.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSelectLanguage.Location = new System.Drawing.Point(5, 238);
      this.panelSelectLanguage.Name = "panelSelectLanguage";
      this.panelSelectLanguage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.panelSelectLanguage.Size = new System.Drawing.Size(774, 75);
      this.panelSelectLanguage.TabIndex = 2;
      // 
      // labelSelectLanguage
      // 
      this.labelSelectLanguage.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.labelSelectLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSelectLanguage.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.labelSelectLanguage.Location = new System.Drawing.Point(0, 21);
      this.labelSelectLanguage.Margin = new System.Windows.Forms.Padding(3);
      this.labelSelectLanguage.Name = "labelSelectLanguage";
      this.labelSelectLanguage.Size = new System.Drawing.Size(774, 17);
      this.labelSelectLanguage.TabIndex = 0;
      this.labelSelectLanguage.Text = "Select Language";
      this.labelSelectLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonApplyLanguage
      // 
      this.buttonApplyLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.buttonApplyLanguage.Location = new System.Drawing.Point(354, 49);
      this.buttonApplyLanguage.Name = "buttonApplyLanguage";
      this.buttonApplyLanguage.Size = new System.Drawing.Size(103, 23);
      this.buttonApplyLanguage.TabIndex = 2;
      this.buttonApplyLanguage.Text = "&Apply";
      this.buttonApplyLanguage.UseVisualStyleBackColor = true;
      this.buttonApplyLanguage.Click += new System.EventHandler(this._OnButtonApplyLanguage_Click);
      // 
      // comboBoxLanguages
      // 
      this.comboBoxLanguages.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.comboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxLanguages.FormattingEnabled = true;
      this.comboBoxLanguages.Location = new System.Drawing.Point(178, 49);
      this.comboBoxLanguages.Name = "comboBoxLanguages";
      this.comboBoxLanguages.Size = new System.Drawing.Size(160, 21);
      this.comboBoxLanguages.Sorted = true;
      this.comboBoxLanguages.TabIndex = 1;
      this.comboBoxLanguages.Tag = "";
      // 
      // panelACPassword
      // 
      this.panelACPassword.AutoSize = true;
      this.panelACPassword.Controls.Add(this.buttonReset);
      this.panelACPassword.Controls.Add(this.labelDriverSettings);
      this.panelACPassword.Controls.Add(this.labelACPassword);
      this.panelACPassword.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelACPassword.Location = new System.Drawing.Point(5, 173);
      this.panelACPassword.Name = "panelACPassword";
      this.panelACPassword.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.panelACPassword.Size = new System.Drawing.Size(774, 65);
      this.panelACPassword.TabIndex = 0;
      // 
      // buttonReset
      // 
      this.buttonReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.buttonReset.Location = new System.Drawing.Point(354, 39);
      this.buttonReset.Name = "buttonReset";
      this.buttonReset.Size = new System.Drawing.Size(103, 23);
      this.buttonReset.TabIndex = 2;
      this.buttonReset.Text = "&Reset";
      this.buttonReset.UseVisualStyleBackColor = true;
      this.buttonReset.Click += new System.EventHandler(this._OnButtonReset_Click);
      // 
      // labelDriverSettings
      // 
      this.labelDriverSettings.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.labelDriverSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDriverSettings.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.labelDriverSettings.Location = new System.Drawing.Point(0, 11);
      this.labelDriverSettings.Name = "labelDriverSettings";
      this.labelDriverSettings.Size = new System.Drawing.Size(774, 17);
      this.labelDriverSettings.TabIndex = 0;
      this.labelDriverSettings.Text = "Device Configurator";
      this.labelDriverSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // labelACPassword
      // 
      this.labelACPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.labelACPassword.Location = new System.Drawing.Point(11, 44);
      this.labelACPassword.Name = "labelACPassword";
      this.labelACPassword.Size = new System.Drawing.Size(337, 18);
      this.labelACPassword.TabIndex = 1;
      this.labelACPassword.Text = "Password";
      this.labelACPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // panelContentSeparator1
      // 
      this.panelContentSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelContentSeparator1.Location = new System.Drawing.Point(5, 168);
      this.panelContentSeparator1.Name = "panelContentSeparator1";
      this.panelContentSeparator1.Size = new System.Drawing.Size(774, 5);
      this.panelContentSeparator1.TabIndex = 2;
      // 
      // panelGeneral
      // 
      this.panelGeneral.Controls.Add(this.splitContainer);
      this.panelGeneral.Controls.Add(this.labelGeneral);
      this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGeneral.Location = new System.Drawing.Point(5, 5);
      this.panelGeneral.Name = "panelGeneral";
      this.panelGeneral.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.panelGeneral.Size = new System.Drawing.Size(774, 163);
      this.panelGeneral.TabIndex = 0;
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.Location = new System.Drawing.Point(0, 22);
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.groupBoxGeneral);
      this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.groupBoxErrorHandling);
      this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.splitContainer.Size = new System.Drawing.Size(774, 141);
      this.splitContainer.SplitterDistance = 385;
      this.splitContainer.TabIndex = 1;
      // 
      // groupBoxGeneral
      // 
      this.groupBoxGeneral.Controls.Add(this.checkBoxStartJobsSuspended);
      this.groupBoxGeneral.Controls.Add(this.checkBoxStartRecoveredJobs);
      this.groupBoxGeneral.Controls.Add(this.checkBoxStartWithNewJobs);
      this.groupBoxGeneral.Controls.Add(this.checkBoxKeepSpoolFiles);
      this.groupBoxGeneral.Controls.Add(this.checkBoxStartPaused);
      this.groupBoxGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxGeneral.Location = new System.Drawing.Point(0, 5);
      this.groupBoxGeneral.Name = "groupBoxGeneral";
      this.groupBoxGeneral.Size = new System.Drawing.Size(385, 136);
      this.groupBoxGeneral.TabIndex = 0;
      this.groupBoxGeneral.TabStop = false;
      // 
      // checkBoxStartJobsSuspended
      // 
      this.checkBoxStartJobsSuspended.AutoSize = true;
      this.checkBoxStartJobsSuspended.CheckedString = "false";
      this.checkBoxStartJobsSuspended.Location = new System.Drawing.Point(15, 79);
      this.checkBoxStartJobsSuspended.Name = "checkBoxStartJobsSuspended";
      this.checkBoxStartJobsSuspended.Size = new System.Drawing.Size(200, 17);
      this.checkBoxStartJobsSuspended.TabIndex = 3;
      this.checkBoxStartJobsSuspended.Text = "Set \'Suspended\' status for new jobs  ";
      this.checkBoxStartJobsSuspended.UseVisualStyleBackColor = true;
      // 
      // checkBoxStartRecoveredJobs
      // 
      this.checkBoxStartRecoveredJobs.AutoSize = true;
      this.checkBoxStartRecoveredJobs.CheckedString = "false";
      this.checkBoxStartRecoveredJobs.Location = new System.Drawing.Point(15, 49);
      this.checkBoxStartRecoveredJobs.Name = "checkBoxStartRecoveredJobs";
      this.checkBoxStartRecoveredJobs.Size = new System.Drawing.Size(191, 17);
      this.checkBoxStartRecoveredJobs.TabIndex = 2;
      this.checkBoxStartRecoveredJobs.Text = "Start recovered jobs automatically  ";
      this.checkBoxStartRecoveredJobs.UseVisualStyleBackColor = true;
      // 
      // checkBoxStartWithNewJobs
      // 
      this.checkBoxStartWithNewJobs.AutoSize = true;
      this.checkBoxStartWithNewJobs.CheckedString = "false";
      this.checkBoxStartWithNewJobs.Location = new System.Drawing.Point(15, 19);
      this.checkBoxStartWithNewJobs.Name = "checkBoxStartWithNewJobs";
      this.checkBoxStartWithNewJobs.Size = new System.Drawing.Size(208, 17);
      this.checkBoxStartWithNewJobs.TabIndex = 1;
      this.checkBoxStartWithNewJobs.Text = "Start Job Monitor by starting new jobs  ";
      this.checkBoxStartWithNewJobs.UseVisualStyleBackColor = true;
      // 
      // checkBoxKeepSpoolFiles
      // 
      this.checkBoxKeepSpoolFiles.AutoSize = true;
      this.checkBoxKeepSpoolFiles.CheckedString = "false";
      this.checkBoxKeepSpoolFiles.Location = new System.Drawing.Point(15, 109);
      this.checkBoxKeepSpoolFiles.Name = "checkBoxKeepSpoolFiles";
      this.checkBoxKeepSpoolFiles.Size = new System.Drawing.Size(100, 17);
      this.checkBoxKeepSpoolFiles.TabIndex = 4;
      this.checkBoxKeepSpoolFiles.Text = "Keep spool files";
      this.checkBoxKeepSpoolFiles.UseVisualStyleBackColor = true;
      this.checkBoxKeepSpoolFiles.Click += new System.EventHandler(this.checkBoxKeepSpoolFiles_Click);
      // 
      // checkBoxStartPaused
      // 
      this.checkBoxStartPaused.AutoSize = true;
      this.checkBoxStartPaused.CheckedString = "false";
      this.checkBoxStartPaused.Enabled = false;
      this.checkBoxStartPaused.Location = new System.Drawing.Point(311, 19);
      this.checkBoxStartPaused.Name = "checkBoxStartPaused";
      this.checkBoxStartPaused.Size = new System.Drawing.Size(61, 17);
      this.checkBoxStartPaused.TabIndex = 0;
      this.checkBoxStartPaused.Text = "Dummy";
      this.checkBoxStartPaused.UseVisualStyleBackColor = true;
      this.checkBoxStartPaused.Visible = false;
      // 
      // groupBoxErrorHandling
      // 
      this.groupBoxErrorHandling.Controls.Add(this.checkBoxAutomaticReprint);
      this.groupBoxErrorHandling.Controls.Add(this.radioButtonNoMessages);
      this.groupBoxErrorHandling.Controls.Add(this.checkBoxDeleteButton);
      this.groupBoxErrorHandling.Controls.Add(this.checkBoxReprintButton);
      this.groupBoxErrorHandling.Controls.Add(this.radioButtonShowMessages);
      this.groupBoxErrorHandling.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxErrorHandling.Location = new System.Drawing.Point(0, 5);
      this.groupBoxErrorHandling.Name = "groupBoxErrorHandling";
      this.groupBoxErrorHandling.Size = new System.Drawing.Size(385, 136);
      this.groupBoxErrorHandling.TabIndex = 0;
      this.groupBoxErrorHandling.TabStop = false;
      this.groupBoxErrorHandling.Text = "Device error handling";
      // 
      // checkBoxAutomaticReprint
      // 
      this.checkBoxAutomaticReprint.AutoSize = true;
      this.checkBoxAutomaticReprint.CheckedString = "false";
      this.checkBoxAutomaticReprint.Location = new System.Drawing.Point(35, 112);
      this.checkBoxAutomaticReprint.Name = "checkBoxAutomaticReprint";
      this.checkBoxAutomaticReprint.Size = new System.Drawing.Size(119, 17);
      this.checkBoxAutomaticReprint.TabIndex = 4;
      this.checkBoxAutomaticReprint.Text = "&Automatic reprinting";
      this.checkBoxAutomaticReprint.UseVisualStyleBackColor = true;
      // 
      // radioButtonNoMessages
      // 
      this.radioButtonNoMessages.AutoSize = true;
      this.radioButtonNoMessages.CheckedString = "false";
      this.radioButtonNoMessages.Location = new System.Drawing.Point(16, 89);
      this.radioButtonNoMessages.Name = "radioButtonNoMessages";
      this.radioButtonNoMessages.Size = new System.Drawing.Size(89, 17);
      this.radioButtonNoMessages.TabIndex = 3;
      this.radioButtonNoMessages.TabStop = true;
      this.radioButtonNoMessages.Text = "No messages";
      this.radioButtonNoMessages.UseVisualStyleBackColor = true;
      this.radioButtonNoMessages.Click += new System.EventHandler(this.radioButtonMessages_Click);
      // 
      // checkBoxDeleteButton
      // 
      this.checkBoxDeleteButton.AutoSize = true;
      this.checkBoxDeleteButton.CheckedString = "false";
      this.checkBoxDeleteButton.Location = new System.Drawing.Point(35, 66);
      this.checkBoxDeleteButton.Name = "checkBoxDeleteButton";
      this.checkBoxDeleteButton.Size = new System.Drawing.Size(126, 17);
      this.checkBoxDeleteButton.TabIndex = 2;
      this.checkBoxDeleteButton.Text = "Enable Delete button";
      this.checkBoxDeleteButton.UseVisualStyleBackColor = true;
      // 
      // checkBoxReprintButton
      // 
      this.checkBoxReprintButton.AutoSize = true;
      this.checkBoxReprintButton.CheckedString = "false";
      this.checkBoxReprintButton.Location = new System.Drawing.Point(35, 43);
      this.checkBoxReprintButton.Name = "checkBoxReprintButton";
      this.checkBoxReprintButton.Size = new System.Drawing.Size(129, 17);
      this.checkBoxReprintButton.TabIndex = 1;
      this.checkBoxReprintButton.Text = "Enable Reprint button";
      this.checkBoxReprintButton.UseVisualStyleBackColor = true;
      // 
      // radioButtonShowMessages
      // 
      this.radioButtonShowMessages.AutoSize = true;
      this.radioButtonShowMessages.CheckedString = "false";
      this.radioButtonShowMessages.Location = new System.Drawing.Point(16, 21);
      this.radioButtonShowMessages.Name = "radioButtonShowMessages";
      this.radioButtonShowMessages.Size = new System.Drawing.Size(102, 17);
      this.radioButtonShowMessages.TabIndex = 0;
      this.radioButtonShowMessages.TabStop = true;
      this.radioButtonShowMessages.Text = "Show messages";
      this.radioButtonShowMessages.UseVisualStyleBackColor = true;
      this.radioButtonShowMessages.Click += new System.EventHandler(this.radioButtonMessages_Click);
      // 
      // labelGeneral
      // 
      this.labelGeneral.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelGeneral.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.labelGeneral.Location = new System.Drawing.Point(0, 5);
      this.labelGeneral.Name = "labelGeneral";
      this.labelGeneral.Size = new System.Drawing.Size(774, 17);
      this.labelGeneral.TabIndex = 0;
      this.labelGeneral.Text = "General";
      this.labelGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // OptionsPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.raisedPanelContent);
      this.Name = "OptionsPage";
      this.Size = new System.Drawing.Size(784, 449);
      this.raisedPanelContent.ResumeLayout(false);
      this.raisedPanelContent.PerformLayout();
      this.panelSelectLanguage.ResumeLayout(false);
      this.panelACPassword.ResumeLayout(false);
      this.panelGeneral.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.groupBoxGeneral.ResumeLayout(false);
      this.groupBoxGeneral.PerformLayout();
      this.groupBoxErrorHandling.ResumeLayout(false);
      this.groupBoxErrorHandling.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}

/*
 * A WinForms settings page that lets staff change or delete the locking password of the selected
 * device through the printer driver. The constructor builds the controls and translates them. The
 * show and data-changed callbacks re-check the selected production line and turn the inputs on or
 * off. The button click validates the three password fields and builds an XML payload. It then
 * hands the payload to _UpdatePassword, which refuses remote profiles and calls the driver, and
 * the outcome is reported in message boxes. The selected line and the device are read from the
 * shared pluginData_ store each time they are needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;
using WELVIVO;
using WELVIVO.Common;

namespace DevicePasswordControlPlugin
{
  /// <summary>
  /// Settings page for the locking password of the selected device. Staff enter the old password
  /// and the new one twice; leaving the new one empty deletes the password.
  /// </summary>
  public class DevicePasswordControlPage : PluginPageBaseV2
  {
    /// <summary>
    /// Translation runs after InitializeComponent, once the controls and their designer texts
    /// exist.
    /// </summary>
    public DevicePasswordControlPage()
    {
        SvLog Log = new SvLog(MethodInfo.GetCurrentMethod());
        using (Log.svLogScope())
        {
        // Init components for visual designer
        InitializeComponent();

        Localizer.Instance.TranslateComponent(this);
      }
    }

    #region PluginPageBaseV2 member implementation

    /// <summary>
    /// Any data change re-reads the selected line and re-evaluates which inputs are enabled. The
    /// sender and what arguments are not looked at.
    /// </summary>
    public override void OnDataChangedCallback(IPluginV2 sender, object what)
    {
      _RefreshUi();
    }

    /// <summary>
    /// Logs and returns true without clearing anything, so the text boxes keep what was typed.
    /// </summary>
    public override bool InvalidateDataCallback()
    {
      WorkflowTracker.Instance.Log(NAME + ": InvalidateDataCallback");

      return true;
    }

    /// <summary>
    /// Showing the page refreshes enablement, because the selected line may have changed while the
    /// page was hidden.
    /// </summary>
    public override void ShowPageCallback()
    {
      WorkflowTracker.Instance.Log(NAME + ": ShowCallback");

      _RefreshUi();
    }

    public override void HidePageCallback()
    {
      WorkflowTracker.Instance.Log(NAME + ": HideCallback");
    }

    #endregion

    #region private

    /// <summary>
    /// Replaces passwordDataItems_ with a new, empty DataItems on each call.
    /// </summary>
    private void _InitSettingsControls()
    {
        SvLog Log = new SvLog(MethodInfo.GetCurrentMethod());
        using (Log.svLogScope())
        {
        passwordDataItems_ = new DataItems();
      }
    }

    /// <summary>
    /// The refresh consists only of the enablement update.
    /// </summary>
    private void _RefreshUi()
    {
      _UpdateControlsState();
    }

    /// <summary>
    /// The selected line is read from the shared store on each call, so enablement always follows
    /// the current selection.
    /// </summary>
    private void _UpdateControlsState()
    {
      ProductionLine productionLine = pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);

      // Input is disabled while the "all production lines" entry is selected, since a password
      // belongs to one line. The name is compared ignoring case.
      bool enable = 
        !StringTools.IsEqualNoCase(productionLine.DisplayName, 
                                        PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME);

      // global actions
      buttonSetDevicePassword.Enabled = enable;
      textBoxPasswordOld.Enabled = enable;
      textBoxPasswordNew1.Enabled = enable;
      textBoxPasswordNew2.Enabled = enable;
    }

    #region Private members

    #region Button events

    /// <summary>
    /// Example: old "abc" with new fields "xyz" and "xyz" sends new_password="xyz" and shows the
    /// set message. Old "abc" with both new fields empty sends new_password="" and shows the
    /// deleted message.
    /// </summary>
    private void _OnButtonSetPassword_Click(object sender, EventArgs e)
    {
      string oldPw = textBoxPasswordOld.Text;
      string newPw1 = textBoxPasswordNew1.Text;
      string newPw2 = textBoxPasswordNew2.Text;
      
      // Validate
      if (newPw1 != newPw2)
      {
        // The mismatch check runs before the empty check, so new fields "" and "x" count as a
        // typing error. Nothing is sent in that case.
        string msg = msgTypingError_.Text;
        string caption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
        MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      else if (oldPw.Length == 0 && newPw1.Length == 0 && newPw2.Length == 0)
      {
        // All three fields empty means there is nothing to do, so the page returns without a
        // message or a driver call. An empty old password with a new one still goes on and sets a
        // first password.
        return;
      }

      // Builds the payload for the driver, for example <passwords old_password="abc"
      // new_password="xyz"/>. An empty new_password asks the driver to remove the password.
      XmlDocument docPwd = new XmlDocument();
      // The root element must be appended to the document before attributes are added to it.
      XmlNode rootNode = docPwd.AppendChild(docPwd.CreateElement("passwords"));

      XmlAttribute oldPwAttr = rootNode.Attributes.Append(docPwd.CreateAttribute("old_password"));
      oldPwAttr.Value = oldPw;

      XmlAttribute newPwAttr = rootNode.Attributes.Append(docPwd.CreateAttribute("new_password"));
      // The check above makes both new fields equal, so only the first is sent.
      newPwAttr.Value = newPw1;

      // _UpdatePassword shows its own error messages, so only the success message is needed here.
      bool saved = _UpdatePassword(docPwd);
      if (saved)
      {
        string infoMsg = "";

        // The success message follows the same rule as the payload: an empty new password means
        // the password was deleted.
        if (newPw1.Length == 0)
        {
          infoMsg = msgPasswordDeleted_.Text;
        }
        else
        {
          infoMsg = msgPasswordSet_.Text;
        }

        string infoCaption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;

        MessageBox.Show(infoMsg, infoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Returns true only when the line is not remote and the driver call succeeded. Each failure
    /// path shows its own error message before returning false.
    /// </summary>
    private bool _UpdatePassword(XmlDocument docPasswordData)
    {
      // The line is read again here instead of being cached, so a profile switched since the page
      // was shown is still caught.
      ProductionLine productionLine = pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);

      // Check for remote hardware profile
      if(productionLine.RemoteIp != null && productionLine.RemoteIp.Length > 0)
      {
        // A line with a non-empty RemoteIp is a remote hardware profile. It is refused before the
        // device is read or the driver is called.
        MessageBox.Show(CommonTranslationTexts.Instance.RemoteHardwareSettingMessage.Text,
                        CommonTranslationTexts.Instance.BrandedProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

        return false;
      }

      // The device comes from the shared store under DEVICE_FIELD. It goes to the driver together
      // with the line and the payload.
      Device device = pluginData_.Get<Device>(SharedDataStoreKey.DEVICE_FIELD);

      // A false result reports failure and returns false, so the caller shows no success message.
      if (!PrinterDriver.UpdateDevicePassword(productionLine, device, docPasswordData))
      {
        string msg     = msgUpdateDevicePasswordFailed_.Text;
        string caption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
        
        MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    private void _OnLeavePasswordPlugin(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Shows a Yes/No question built from the profile-changed texts and returns whichever of Yes or
    /// No was chosen.
    /// </summary>
    private DialogResult _AskSaveChanges()
    {
        SvLog Log = new SvLog(MethodInfo.GetCurrentMethod());
        using (Log.svLogScope())
        {
        string infoMsg = CommonTranslationTexts.Instance.MsgProfileChanged.Text;
        string infoCaption = CommonTranslationTexts.Instance.MsgCaptionProfileChangeNotification.Text;

        // No is the default button, so pressing Enter does not confirm.
        DialogResult result = MessageBox.Show(infoMsg, 
                                              infoCaption, 
                                              MessageBoxButtons.YesNo, 
                                              MessageBoxIcon.Question, 
                                              MessageBoxDefaultButton.Button2);
        return result;
      }
    }


    #endregion

    #region Textboxes and events

    private void _OnEnterPasswordPlugin(object sender, EventArgs e)
    {
    }

    #endregion

    #endregion

    #endregion

    #region members

    /// <summary>
    /// These bindings are static, so all instances of the page share them.
    /// </summary>
    private static LocalizationBinding msgUpdateDevicePasswordFailed_ = Localizer.Instance.CreateStaticTextBinding("Update device password failed.");
    /// <summary>
    /// The bindings are created once, when the type is initialized, and their Text is read each
    /// time a message is shown.
    /// </summary>
    private static LocalizationBinding msgPasswordDeleted_ = Localizer.Instance.CreateStaticTextBinding("Locking password deleted.");
    private static LocalizationBinding msgPasswordSet_ = Localizer.Instance.CreateStaticTextBinding("New password set to device.\nYou can lock and unlock the printer in the Job Monitor.");
    private static LocalizationBinding msgTypingError_ = Localizer.Instance.CreateStaticTextBinding("Typing error in the new password.");

    /// <summary>
    /// Assigned a new DataItems by _InitSettingsControls.
    /// </summary>
    private DataItems passwordDataItems_;

    #endregion

    #region Visual designer stuff

    #region Dispose

    /// <summary>
    /// Disposing the components container also disposes every component created with it, such as
    /// the labels built with this.components, before the base class cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Visual component designer generated code

    /// <summary>
    /// Builds a four-by-four table with column widths of 15, 25, 45 and 15 percent. Labels sit in
    /// column 1 and text boxes in column 2 on rows 0 to 2. The button spans columns 1 and 2 on row
    /// 3. The tab order runs old password, new password, reentered password, then the button. All
    /// three password boxes mask their input through UseSystemPasswordChar.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panelSeparator = new System.Windows.Forms.Panel();
        this.panelContentSeparator1 = new System.Windows.Forms.Panel();
        this.panelDevicePassword = new System.Windows.Forms.Panel();
        this.tableLayoutPanelDevicePassword = new WELVIVO.Common.TableLayoutPanelDB(this.components);
        this.buttonSetDevicePassword = new WelviVik.Controls.ACButton();
        this.labelPasswordOld = new WelviVik.Controls.ACLabel(this.components);
        this.textBoxPasswordOld = new System.Windows.Forms.TextBox();
        this.labelPasswordNew1 = new WelviVik.Controls.ACLabel(this.components);
        this.textBoxPasswordNew1 = new System.Windows.Forms.TextBox();
        this.labelPasswordNew2 = new WelviVik.Controls.ACLabel(this.components);
        this.textBoxPasswordNew2 = new System.Windows.Forms.TextBox();
        this.labelDevicePassword = new WelviVik.Controls.ACLabel(this.components);
        this.panelContentSeparator2 = new System.Windows.Forms.Panel();
        this.raisedPanelContent = new WelviVik.Controls.RaisedPanel();
        this.panelDevicePassword.SuspendLayout();
        this.tableLayoutPanelDevicePassword.SuspendLayout();
        this.raisedPanelContent.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelSeparator
        // 
        this.panelSeparator.Location = new System.Drawing.Point(0, 0);
        this.panelSeparator.Name = "panelSeparator";
        this.panelSeparator.Size = new System.Drawing.Size(200, 100);
        this.panelSeparator.TabIndex = 5;
        // 
        // panelContentSeparator1
        // 
        this.panelContentSeparator1.Location = new System.Drawing.Point(0, 0);
        this.panelContentSeparator1.Name = "panelContentSeparator1";
        this.panelContentSeparator1.Size = new System.Drawing.Size(200, 100);
        this.panelContentSeparator1.TabIndex = 0;
        // 
        // panelDevicePassword
        // 
        this.panelDevicePassword.AutoSize = true;
        this.panelDevicePassword.Controls.Add(this.tableLayoutPanelDevicePassword);
        this.panelDevicePassword.Controls.Add(this.labelDevicePassword);
        this.panelDevicePassword.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelDevicePassword.Location = new System.Drawing.Point(5, 5);
        this.panelDevicePassword.Name = "panelDevicePassword";
        this.panelDevicePassword.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.panelDevicePassword.Size = new System.Drawing.Size(444, 316);
        this.panelDevicePassword.TabIndex = 0;
        // 
        // tableLayoutPanelDevicePassword
        // 
        this.tableLayoutPanelDevicePassword.ColumnCount = 4;
        this.tableLayoutPanelDevicePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
        this.tableLayoutPanelDevicePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanelDevicePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
        this.tableLayoutPanelDevicePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
        this.tableLayoutPanelDevicePassword.Controls.Add(this.buttonSetDevicePassword, 1, 3);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.labelPasswordOld, 1, 0);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.textBoxPasswordOld, 2, 0);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.labelPasswordNew1, 1, 1);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.textBoxPasswordNew1, 2, 1);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.labelPasswordNew2, 1, 2);
        this.tableLayoutPanelDevicePassword.Controls.Add(this.textBoxPasswordNew2, 2, 2);
        this.tableLayoutPanelDevicePassword.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableLayoutPanelDevicePassword.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
        this.tableLayoutPanelDevicePassword.Location = new System.Drawing.Point(0, 22);
        this.tableLayoutPanelDevicePassword.Name = "tableLayoutPanelDevicePassword";
        this.tableLayoutPanelDevicePassword.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.tableLayoutPanelDevicePassword.RowCount = 4;
        this.tableLayoutPanelDevicePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanelDevicePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanelDevicePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanelDevicePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanelDevicePassword.Size = new System.Drawing.Size(444, 294);
        this.tableLayoutPanelDevicePassword.TabIndex = 1;
        // 
        // buttonSetDevicePassword
        // 
        this.buttonSetDevicePassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonSetDevicePassword.AutoSize = true;
        this.buttonSetDevicePassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelDevicePassword.SetColumnSpan(this.buttonSetDevicePassword, 2);
        this.buttonSetDevicePassword.Location = new System.Drawing.Point(180, 224);
        this.buttonSetDevicePassword.Name = "buttonSetDevicePassword";
        this.buttonSetDevicePassword.Size = new System.Drawing.Size(82, 67);
        this.buttonSetDevicePassword.TabIndex = 6;
        this.buttonSetDevicePassword.Text = "Set &Password";
        this.buttonSetDevicePassword.UseVisualStyleBackColor = true;
        this.buttonSetDevicePassword.Click += new System.EventHandler(this._OnButtonSetPassword_Click);
        // 
        // labelPasswordOld
        // 
        this.labelPasswordOld.AutoSize = true;
        this.labelPasswordOld.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelPasswordOld.Location = new System.Drawing.Point(69, 5);
        this.labelPasswordOld.Name = "labelPasswordOld";
        this.labelPasswordOld.Size = new System.Drawing.Size(105, 72);
        this.labelPasswordOld.TabIndex = 0;
        this.labelPasswordOld.Text = "&Enter old password";
        this.labelPasswordOld.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // textBoxPasswordOld
        // 
        this.textBoxPasswordOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxPasswordOld.Location = new System.Drawing.Point(180, 31);
        this.textBoxPasswordOld.Name = "textBoxPasswordOld";
        this.textBoxPasswordOld.Size = new System.Drawing.Size(193, 20);
        this.textBoxPasswordOld.TabIndex = 1;
        this.textBoxPasswordOld.UseSystemPasswordChar = true;
        this.textBoxPasswordOld.WordWrap = false;
        // 
        // labelPasswordNew1
        // 
        this.labelPasswordNew1.AutoSize = true;
        this.labelPasswordNew1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelPasswordNew1.Location = new System.Drawing.Point(69, 77);
        this.labelPasswordNew1.Name = "labelPasswordNew1";
        this.labelPasswordNew1.Size = new System.Drawing.Size(105, 72);
        this.labelPasswordNew1.TabIndex = 2;
        this.labelPasswordNew1.Text = "Enter &new password";
        this.labelPasswordNew1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // textBoxPasswordNew1
        // 
        this.textBoxPasswordNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxPasswordNew1.Location = new System.Drawing.Point(180, 103);
        this.textBoxPasswordNew1.Name = "textBoxPasswordNew1";
        this.textBoxPasswordNew1.Size = new System.Drawing.Size(193, 20);
        this.textBoxPasswordNew1.TabIndex = 3;
        this.textBoxPasswordNew1.UseSystemPasswordChar = true;
        // 
        // labelPasswordNew2
        // 
        this.labelPasswordNew2.AutoSize = true;
        this.labelPasswordNew2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelPasswordNew2.Location = new System.Drawing.Point(69, 149);
        this.labelPasswordNew2.Name = "labelPasswordNew2";
        this.labelPasswordNew2.Size = new System.Drawing.Size(105, 72);
        this.labelPasswordNew2.TabIndex = 4;
        this.labelPasswordNew2.Text = "&Reenter new password";
        this.labelPasswordNew2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // textBoxPasswordNew2
        // 
        this.textBoxPasswordNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxPasswordNew2.Location = new System.Drawing.Point(180, 175);
        this.textBoxPasswordNew2.Name = "textBoxPasswordNew2";
        this.textBoxPasswordNew2.Size = new System.Drawing.Size(193, 20);
        this.textBoxPasswordNew2.TabIndex = 5;
        this.textBoxPasswordNew2.UseSystemPasswordChar = true;
        // 
        // labelDevicePassword
        // 
        this.labelDevicePassword.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelDevicePassword.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelDevicePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelDevicePassword.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.labelDevicePassword.Location = new System.Drawing.Point(0, 5);
        this.labelDevicePassword.Name = "labelDevicePassword";
        this.labelDevicePassword.Size = new System.Drawing.Size(444, 17);
        this.labelDevicePassword.TabIndex = 0;
        this.labelDevicePassword.Text = "Device locking password";
        this.labelDevicePassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // panelContentSeparator2
        // 
        this.panelContentSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelContentSeparator2.Location = new System.Drawing.Point(5, 143);
        this.panelContentSeparator2.Name = "panelContentSeparator2";
        this.panelContentSeparator2.Size = new System.Drawing.Size(346, 5);
        this.panelContentSeparator2.TabIndex = 1;
        // 
        // raisedPanelContent
        // 
        this.raisedPanelContent.Controls.Add(this.panelDevicePassword);
        this.raisedPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
        this.raisedPanelContent.Location = new System.Drawing.Point(0, 0);
        this.raisedPanelContent.Name = "raisedPanelContent";
        this.raisedPanelContent.Padding = new System.Windows.Forms.Padding(5);
        this.raisedPanelContent.Size = new System.Drawing.Size(454, 342);
        this.raisedPanelContent.TabIndex = 4;
        this.raisedPanelContent.Leave += new System.EventHandler(this._OnLeavePasswordPlugin);
        // 
        // DevicePasswordControlPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.raisedPanelContent);
        this.Controls.Add(this.panelSeparator);
        this.Name = "DevicePasswordControlPage";
        this.Size = new System.Drawing.Size(454, 342);
        this.Enter += new System.EventHandler(this._OnEnterPasswordPlugin);
        this.panelDevicePassword.ResumeLayout(false);
        this.tableLayoutPanelDevicePassword.ResumeLayout(false);
        this.tableLayoutPanelDevicePassword.PerformLayout();
        this.raisedPanelContent.ResumeLayout(false);
        this.raisedPanelContent.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private Panel panelSeparator;
    private Panel panelContentSeparator1;

    /// <summary>
    /// Holds the designer components that were given this container, so that Dispose can release
    /// them together.
    /// </summary>
    private IContainer      components;
    private Panel           panelDevicePassword;
    private TableLayoutPanelDB    tableLayoutPanelDevicePassword;
    private ACButton        buttonSetDevicePassword;
    private ACLabel         labelPasswordOld;
    private TextBox         textBoxPasswordOld;
    private ACLabel         labelPasswordNew1;
    private TextBox         textBoxPasswordNew1;
    private ACLabel         labelPasswordNew2;
    private TextBox         textBoxPasswordNew2;
    private ACLabel         labelDevicePassword;
    private Panel           panelContentSeparator2;
    private RaisedPanel     raisedPanelContent;

    #endregion
  }
}

/*
 * Shows an about box with the branded product name, driver version, vendor and license details,
 * and lets the user copy the computer ID or activate a new license file. The Shown event calls
 * _UpdateAboutText, which queries the driver for licenses and fills both info labels. The
 * add-license handler passes a temporary copy of the chosen XML file to the driver. After a
 * successful activation it refreshes the vendor data and calls _UpdateAboutText again. The copy
 * button reads the computer ID through a property that caches the driver's answer in computerId_.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CalbeTix;
using WelviVik.Controls;
using AboutPlugin.Properties;
using WelviVik.Logging;
using WelviVik.Localization;
using WelviVik.Driver;
using WelviVik.Vendor;

namespace AboutPlugin
{
	/// <summary>
	/// A fixed-size, modal-style dialog centered on its parent. Its labels start with designer
	/// placeholder text until _UpdateAboutText fills them.
	/// </summary>
	public class AboutDialog : PluginDialogBaseV2
	{
	    /// <summary>
	    /// Stays null until a computer ID query returns a document; read only through the
	    /// ComputerId property.
	    /// </summary>
	    private string computerId_;
		
		public AboutDialog()
		{
		    SvLog svLog = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            svLog.svLogScope();
            
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
	        
	        // This must follow InitializeComponent, because the designer assigns its own title
	        // there and this line replaces it.
	        this.Text = string.Format(Localizer.Instance.GetTranslation("About {0}"), CommonTranslationTexts.Instance.BrandedProductName);
		}

	    /// <summary>
	    /// Rebuilds both labels from scratch by assigning their Text, so calling it again after a
	    /// license change replaces the old content instead of adding to it.
	    /// </summary>
	    private void _UpdateAboutText()
	    {
	        SvLog svLog = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            svLog.svLogScope();
            
	        // Each translated line must keep its placeholder, because the joined text is formatted
	        // once below. {0} is the driver version, {1} the year range and {2} the vendor name.
	        labelProductInfo.Text = CommonTranslationTexts.Instance.BrandedProductName + "\r\n" +
	                                Localizer.Instance.GetTranslation("Version {0}") + "\r\n\r\n" +
	                                Localizer.Instance.GetTranslation("Copyright (c) {1} {2}") + "\r\n" +
	                                Localizer.Instance.GetTranslation("All rights reserved");
	        labelProductInfo.Text = string.Format(labelProductInfo.Text, PrinterDriver.GetDriverVersion(), "2012-2020", VendorData.VendorName);

	        // The result is expected to have a licenses root whose license children carry the
	        // attributes read below.
	        XmlDocument licensesDoc = SdkHelper.Instance.CallDriver("query_licenses").DocResult;

	        // Each builder starts with a translated label. licError is never shown alone; it is
	        // only copied into licExp as the prefix of a status line.
	        StringBuilder licInfo = new StringBuilder();
	        licInfo.Append(Localizer.Instance.GetTranslation("Allowed device lines count") + ": ");
	        StringBuilder licExp = new StringBuilder();
	        licExp.Append(Localizer.Instance.GetTranslation("Expiration") + ": ");
	        StringBuilder licError = new StringBuilder();
	        licError.Append(Localizer.Instance.GetTranslation("Status") + ": ");

	        // Counts are joined in licInfo, each followed by a comma and spaces. Expirations are
	        // appended to licExp with no separator, and licExp is placed after all the counts.
	        foreach (XmlNode licenseNode in licensesDoc.SelectNodes("licenses/license"))
	        {
	            XmlNode deviceLinesCountAttr = licenseNode.Attributes.GetNamedItem("device_lines_count");
	            XmlNode expirationAttr = licenseNode.Attributes.GetNamedItem("expiration");
	            XmlNode errorAttr = licenseNode.Attributes.GetNamedItem("error");

	            // A license missing either the count or the expiration attribute is skipped
	            // entirely. Its error attribute is then ignored as well.
	            if ((null != deviceLinesCountAttr) && (null != expirationAttr))
	            {
	                var expiration = expirationAttr.Value;
	                // The literal "Unlimited" is replaced by its translated text instead of being
	                // parsed as a date.
	                if (expiration == "Unlimited")
	                {
	                    expiration = CommonTranslationTexts.Instance.Unlimited.Text;
	                }
	                else
	                {
	                    // The expiration is read as year-month-day. For example, "2021-03-15" is
	                    // shown as the local short date. Any parse or range failure keeps the raw
	                    // attribute text.
	                    try
	                    {
	                        string[] Ymd = expiration.Split('-');
	                        DateTime expdt = new DateTime(Int32.Parse(Ymd[0]), Int32.Parse(Ymd[1]), Int32.Parse(Ymd[2]));
	                        expiration = expdt.ToShortDateString();
	                    }
	                    catch (Exception)
	                    {

	                    }
	                }

	                // For two licenses with counts 5 and 10, licInfo grows to the count prefix
	                // followed by "5,      10,      ", in document order.
	                licInfo.Append(deviceLinesCountAttr.Value + ",      ");
	                licExp.Append(expiration);

	                // The status line appears only for a license that carries an error. Its
	                // "Status: " prefix comes from licError.
	                if (errorAttr != null)
	                {
	                    // The blank lines put the status below this license's expiration, ahead of
	                    // any later license's expiration.
	                    licExp.Append("\n\n");
	                    licExp.Append(licError);
	                    licExp.Append(errorAttr.Value);
	                }
	            }
	        }

	        // If no license qualifies, the label still gets both prefixes and no values, which
	        // replaces the designer's default text.
	        licInfo.Append(licExp);

	        labelLicenses.Text = licInfo.ToString();
	    }
		
		/// <summary>
		/// Runs only after the user picks a file; cancelling leaves filenameToCopyFrom null, so the
		/// rest is skipped.
		/// </summary>
		void _OnButtonAddLicense_Click(object sender, EventArgs e)
		{
	        string filenameToCopyFrom = null;
	        using (var openFileDialog = new OpenFileDialog())
	        {
	            openFileDialog.Title = CommonTranslationTexts.Instance.TitleAddLicenses.Text;
	            // The translated description is joined to the pattern with a pipe, so the dialog
	            // lists only .xml files.
	            openFileDialog.Filter = CommonTranslationTexts.Instance.FilterAddLicenses.Text + @"|*.xml";
	            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
	            {
	                filenameToCopyFrom = openFileDialog.FileName;
	            }
	        }

	        if (!String.IsNullOrEmpty(filenameToCopyFrom))
	        {
	            // Copy to TEMP before attempting to add!
	            var tempFilename = Path.GetTempFileName();
	            try
	            {
	                // Overwrite must be true because GetTempFileName has already created an empty
	                // file at that path.
	                File.Copy(filenameToCopyFrom, tempFilename, true);

	                var parameters = new Dictionary<string, string>();
	                parameters.Add("license_file", tempFilename);
	                // The driver receives the path of the temporary copy, not the user's original
	                // file.
	                var licensesDoc = SdkHelper.Instance.CallDriver("add_licenses", parameters).DocResult;

	                // The copy is deleted as soon as the driver call returns, before its result is
	                // checked.
	                File.Delete(tempFilename);

	                // A null result from the driver counts as a failed activation.
	                if (null != licensesDoc)
	                {
	                    string message = CommonTranslationTexts.Instance.MsgAddLicensesSucceeded.Text;
	                    string caption = CommonTranslationTexts.Instance.BrandedProductName;

	                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

	                    // This has to run before _UpdateAboutText, which reads
	                    // VendorData.VendorName when it rebuilds the text.
	                    VendorData.Invalidate();
	                    _UpdateAboutText();
	                }
	                else
	                {
	                    string message = CommonTranslationTexts.Instance.MsgAddLicensesFailed.Text;
	                    string caption = CommonTranslationTexts.Instance.BrandedProductName;

	                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
	                }
	            }
	            catch (Exception ex)
	            {
	                // Copy, driver or delete errors are only logged, and no message box is shown.
	                WelviVik.Logging.Logger.LogException(ex);
	            }
	        }  
	    }

		void _OnShown(object sender, EventArgs e)
		{
	        // The details are built when the form is shown, and they are rebuilt after a license
	        // is added.
	        _UpdateAboutText();
	    }

        /// <summary>
        /// The value is cached after the first non-null driver result. If the driver returns null,
        /// the field stays null and the next access asks the driver again.
        /// </summary>
        private string ComputerId
        {
            get
            {
                if (null == computerId_)
                {
                    var notAvailableString = Localizer.Instance.GetTranslation("Unknown");

                    var computerIdDoc = SdkHelper.Instance.CallDriver("query_this_computer_id").DocResult;
                    if (null != computerIdDoc)
                    {
                        // The ID is taken from the first attribute of the result's root element.
                        computerId_ = computerIdDoc.DocumentElement.Attributes.Item(0).InnerText;
                    }
                }

                return computerId_;
            }
        }

        /// <summary>
        /// Puts the ID on the clipboard and then shows it in a message. The translated text must
        /// contain {0}, which receives the ID.
        /// </summary>
        void _OnButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
            // The second read below uses the cached value when the first query succeeded.
            Clipboard.SetText(ComputerId);

            string message = String.Format(CommonTranslationTexts.Instance.MsgCopyToClipboardClick.Text, ComputerId);
            string caption = CommonTranslationTexts.Instance.TitleCopyToClipboardClick.Text;

            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The components container owns components created with it, such as labelUpgradeSteps. It
        /// is disposed only on explicit disposal and before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private WelviVik.Controls.ACButton buttonOk;
        private System.Windows.Forms.Panel panelLicenseAndExpiration;
        private System.Windows.Forms.Label labelLicenses;
        private System.Windows.Forms.Panel panelProductInfo;
        private System.Windows.Forms.Label labelProductInfo;
        private WelviVik.Controls.ACLabel labelUpgradeSteps;
        private WelviVik.Controls.ACButton buttonAddLicense;

        /// <summary>
        /// Builds the layout and also subscribes Shown and both button Click events; the handlers
        /// above run only through these subscriptions. buttonOk has no handler and closes the
        /// dialog through its DialogResult when the form is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOk = new WelviVik.Controls.ACButton();
            this.panelLicenseAndExpiration = new System.Windows.Forms.Panel();
            this.labelLicenses = new System.Windows.Forms.Label();
            this.panelProductInfo = new System.Windows.Forms.Panel();
            this.labelProductInfo = new System.Windows.Forms.Label();
            this.labelUpgradeSteps = new WelviVik.Controls.ACLabel(this.components);
            this.buttonAddLicense = new WelviVik.Controls.ACButton();
            this.buttonCopyToClipboard = new System.Windows.Forms.Button();
            this.LicenseInfo = new System.Windows.Forms.Label();
            this.panelLicenseAndExpiration.SuspendLayout();
            this.panelProductInfo.SuspendLayout();
            this.SuspendLayout();
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(191, 324);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(135, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Close";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.panelLicenseAndExpiration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLicenseAndExpiration.Controls.Add(this.labelLicenses);
            this.panelLicenseAndExpiration.Location = new System.Drawing.Point(22, 147);
            this.panelLicenseAndExpiration.Name = "panelLicenseAndExpiration";
            this.panelLicenseAndExpiration.Size = new System.Drawing.Size(304, 55);
            this.panelLicenseAndExpiration.TabIndex = 4;
            this.labelLicenses.Location = new System.Drawing.Point(1, -2);
            this.labelLicenses.Name = "labelLicenses";
            this.labelLicenses.Size = new System.Drawing.Size(299, 55);
            this.labelLicenses.TabIndex = 1;
            this.labelLicenses.Text = "No licenses available.";
            this.labelLicenses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.panelProductInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelProductInfo.Controls.Add(this.labelProductInfo);
            this.panelProductInfo.Location = new System.Drawing.Point(22, 12);
            this.panelProductInfo.Name = "panelProductInfo";
            this.panelProductInfo.Size = new System.Drawing.Size(304, 100);
            this.panelProductInfo.TabIndex = 5;
            this.labelProductInfo.Location = new System.Drawing.Point(6, 0);
            this.labelProductInfo.Name = "labelProductInfo";
            this.labelProductInfo.Size = new System.Drawing.Size(291, 96);
            this.labelProductInfo.TabIndex = 0;
            this.labelProductInfo.Text = "Copyright";
            this.labelProductInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUpgradeSteps.AutoSize = true;
            this.labelUpgradeSteps.Location = new System.Drawing.Point(22, 219);
            this.labelUpgradeSteps.Name = "labelUpgradeSteps";
            this.labelUpgradeSteps.Size = new System.Drawing.Size(150, 13);
            this.labelUpgradeSteps.TabIndex = 6;
            this.labelUpgradeSteps.Text = "Steps to upgrade your license:";
            this.buttonAddLicense.Location = new System.Drawing.Point(22, 267);
            this.buttonAddLicense.Name = "buttonAddLicense";
            this.buttonAddLicense.Size = new System.Drawing.Size(304, 23);
            this.buttonAddLicense.TabIndex = 8;
            this.buttonAddLicense.Text = "2. Activate the new license file...";
            this.buttonAddLicense.UseVisualStyleBackColor = true;
            this.buttonAddLicense.Click += new System.EventHandler(this._OnButtonAddLicense_Click);
            this.buttonCopyToClipboard.Location = new System.Drawing.Point(22, 237);
            this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
            this.buttonCopyToClipboard.Size = new System.Drawing.Size(304, 23);
            this.buttonCopyToClipboard.TabIndex = 9;
            this.buttonCopyToClipboard.Text = "1. Copy the Computer ID to the clipboard";
            this.buttonCopyToClipboard.UseVisualStyleBackColor = true;
            this.buttonCopyToClipboard.Click += new System.EventHandler(this._OnButtonCopyToClipboard_Click);
            this.LicenseInfo.AutoSize = true;
            this.LicenseInfo.Location = new System.Drawing.Point(25, 128);
            this.LicenseInfo.Name = "LicenseInfo";
            this.LicenseInfo.Size = new System.Drawing.Size(101, 13);
            this.LicenseInfo.TabIndex = 10;
            this.LicenseInfo.Text = "License information:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 364);
            this.Controls.Add(this.LicenseInfo);
            this.Controls.Add(this.buttonCopyToClipboard);
            this.Controls.Add(this.buttonAddLicense);
            this.Controls.Add(this.labelUpgradeSteps);
            this.Controls.Add(this.panelProductInfo);
            this.Controls.Add(this.panelLicenseAndExpiration);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Device Configurator";
            this.Shown += new System.EventHandler(this._OnShown);
            this.panelLicenseAndExpiration.ResumeLayout(false);
            this.panelProductInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button buttonCopyToClipboard;
        private Label LicenseInfo;
	}
}

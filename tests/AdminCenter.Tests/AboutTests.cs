/*
 * Tests that drive the About page through its private click handlers and through dialog answers
 * queued before each call that opens a modal dialog. The first test reads and closes the about
 * dialog twice. The second checks that copying puts the driver's query_this_computer_id value on
 * the clipboard and in the message. The third expects that activating a licence file picked
 * through Mono's file dialog is refused and that the driver's licence list stays empty.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using WelviVik;
using WelviVik.Driver;
using WelviVik.Vendor;
using Xunit;

namespace AdminCenter.Tests
{
    public class AboutTests
    {
        public AboutTests() { DriverFixture.Ensure(); }

        /// <summary>
        /// Calls the named private handler with a null sender and empty arguments, as a click
        /// would; a handler that is not found leaves GetMethod null and the call throws.
        /// </summary>
        static void Invoke(Form about, string handler)
        {
            about.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(about, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheAboutTabShowsProductVersionVendorAndNoLicencesAndOpensAgainAfterClose()
        {
            CalbeTix.IPluginV2 about = OptionsTests.Show<CalbeTix.IPluginV2>("About");
            // The second round checks that the about dialog opens again after the first one was
            // closed with OK.
            for (int i = 0; i < 2; i++)
            {
                string product = null, licences = null;
                // This is queued before ShowPluginIfDialog, which shows AboutDialog modally; the
                // timer reads both labels and clicks OK so that the call returns.
                DriverFixture.OnForm<Form>(f =>
                {
                    product = OptionsTests.Get<Label>(f, "labelProductInfo").Text;
                    licences = OptionsTests.Get<Label>(f, "labelLicenses").Text;
                    OptionsTests.Get<Button>(f, "buttonOk").PerformClick();
                }, f => f.GetType().Name == "AboutDialog");
                Assert.True(Globals.PluginManagerV2Instance.ShowPluginIfDialog("About"));
                Assert.Contains("Version " + PrinterDriver.GetDriverVersion() + "\r\n", product);
                Assert.Contains("Copyright (c) 2012-2020 " + VendorData.VendorName, product);
                // Both captions are followed by nothing because the driver holds no licence.
                Assert.Equal("Allowed device lines count: Expiration: ", licences);
            }
        }

        [Fact]
        public void CopyPutsTheComputerIdOnTheClipboardAndNamesIt()
        {
            Form about = OptionsTests.Show<Form>("About");
            // The id is the value of the first attribute on the reply's root element.
            string id = SdkHelper.Instance.CallDriver("query_this_computer_id").DocResult.DocumentElement.Attributes[0].Value;
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Invoke(about, "_OnButtonCopyToClipboard_Click");
            Assert.Equal(id, Clipboard.GetText());
            Assert.Contains("Your Computer Id " + id + " has been copied", message());
        }

        [Fact]
        public void ActivatingALicenceFileIsRefused()
        {
            Form about = OptionsTests.Show<Form>("About");
            string file = Path.Combine(DriverFixture.DataDir, "license.xml");
            File.WriteAllText(file, "<licenses><license device_lines_count=\"5\" expiration=\"Unlimited\"/></licenses>");
            // Mono's file dialog opens in the folder it keeps in its own settings; from a virtual
            // one (Desktop) a typed path is not opened, so it starts in the file's folder.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
                .Invoke(null, new object[] { "FileDialog", "LastFolder", DriverFixture.DataDir });
            // Mono's file dialog form: type the name and press Open.
            DriverFixture.OnForm<Form>(f =>
            {
                // The DialogForm keeps its FileDialog in the field "owner"; typing the full path
                // and calling OnClickOpenSaveButton stands for pressing Open.
                object dialog = DriverFixture.F(f, "owner");
                ((ComboBox)DriverFixture.F(dialog, "fileNameComboBox")).Text = file;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(dialog, new object[] { null, EventArgs.Empty });
            }, f => f.GetType().Name == "DialogForm");
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Invoke(about, "_OnButtonAddLicense_Click");
            Assert.Equal("Updating license file failed.", message());
            // After the refusal the driver still answers with an empty licences element.
            Assert.Equal("<licenses />", SdkHelper.Instance.CallDriver("query_licenses").DocResult.OuterXml);
        }
    }
}

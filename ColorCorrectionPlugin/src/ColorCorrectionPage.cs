using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using CalbeTix;
using WelviVik.Logging;
using WelviVik.Settings;

namespace ColorCorrectionPlugin
{
  /// <summary>
  /// Color Correction Plugin.
  /// </summary>
  public partial class ColorCorrectionPage : CalbeTix.PluginPageBaseV2
  {
    private const string SETTINGS_NODE = "/device_profile/color/color_correction";

    private const float LUMINANCE_RED = 0.3086f;
    private const float LUMINANCE_GREEN = 0.6094f;
    private const float LUMINANCE_BLUE = 0.082f;

    /// <summary>
    /// Colour Correction Settings Data items
    /// </summary>
    private WelviVik.Settings.DataItems settingDataItems_;

    private bool adjustPreviewEnabled_ = false;


    private bool isInitialized_ = false;

    /// <summary>
    /// Assigning the trackbar internal Digitals (Digits) to the actual settings Digitals values
    /// Load additional pictures required for this function of the plugin
    /// adding the OnDataChangeCallback ampleMethod to Other Event Handler of settingDataItem
    /// </summary>
    public ColorCorrectionPage()
    {
        var method = MethodInfo.GetCurrentMethod();
        var logEntry = new SvLog(method);
        logEntry.svLogScope();

        InitializeComponent();

      // init data items
      settingDataItems_ = new DataItems();

      // Each slider carries its DataItem in Tag, defaulting to "0". The handlers and
      // _DataToDisplay cast Tag back, so every slider used there needs one.
      trackBrightness.Tag = new DataItem(settingDataItems_, SETTINGS_NODE, "brightness", "0");
      trackContrast.Tag = new DataItem(settingDataItems_, SETTINGS_NODE, "contrast", "0");
      trackSharpness.Tag = new DataItem(settingDataItems_, SETTINGS_NODE, "sharpness", "0");
      trackSaturation.Tag = new DataItem(settingDataItems_, SETTINGS_NODE, "saturation", "0");
      // The colour shifts are stored one level deeper, under the "color" child of the settings
      // node.
      trackRed.Tag = new DataItem(settingDataItems_, SETTINGS_NODE + "/color", "red", "0");
      trackGreen.Tag = new DataItem(settingDataItems_, SETTINGS_NODE + "/color", "green", "0");
      trackBlue.Tag = new DataItem(settingDataItems_, SETTINGS_NODE + "/color", "blue", "0");

        // This is subscribed after all items exist, so any value change is reported as a change of
        // the shared device profile.
        settingDataItems_.NotifyValueChanged += _OnSettings_ValueChanged;
    }

    private void _OnSettings_ValueChanged(DataItem dataItem)
    {
        // This tells the framework that the shared DEVICE_PROFILE document is now out of date.
        _NotifyDataChanged(SharedDataStoreKey.DEVICE_PROFILE);
    }

    /// <summary>
    /// Provides the path as a string witch contains the path to the current
    /// Directory in which all files of the Colour Correction Plugin are stored
    /// </summary>
    /// <returns>String witch contains the full directory path to the saved
    /// plugin files in this case the Directory COLOUR _CORRETION PLUGIN</returns>
    public string GetAssemblyDirectory()
    {
      string codeBase = Assembly.GetExecutingAssembly().CodeBase;
      UriBuilder uri = new UriBuilder(codeBase);
      // CodeBase is a file URI whose path is escaped, so "%20" must become a space again before it
      // is used as a file path.
      string path = Uri.UnescapeDataString(uri.Path);
      return Path.GetDirectoryName(path);
    }

    #region IPlugInV2 members

    /// <summary>
    /// Get the current values out of all TrackBar objects in the tool in the current settings
    /// document - duing this the Xml Document is updated
    /// </summary>
    /// <returns>returns a boolean value about the valide state of the query </returns>
    public override bool InvalidateDataCallback( )
    {
        XmlDocument doc = pluginData_.Get<XmlDocument>(SharedDataStoreKey.DEVICE_PROFILE);

      // This writes every slider value held in the data items into the shared profile document. It
      // always reports success.
      settingDataItems_.DataToXml(doc);
      return true;
    }

    /// <summary>
    /// Get the current settings document information out of pluginData_ which means
    /// out of all information in the Colour Correction Plugin which is displayed at the current time.
    /// Assign Images "Clrmgmt.jpg" with unchanged parameters to Preview and Original.
    /// RefreshDialog();
    /// </summary>
    public override void ShowPageCallback()
    {
        XmlDocument doc = pluginData_.Get<XmlDocument>(SharedDataStoreKey.DEVICE_PROFILE);

      // The sample picture is loaded only on the first show, and that same Image object is shared
      // by both boxes. Later shows only reload values from the profile.
      if (isInitialized_ == false)
      {
        // The file must sit next to the plugin assembly. Image.FromFile throws if it is missing or
        // unreadable.
        Image image = Image.FromFile(Path.Combine(GetAssemblyDirectory(), "clrmgmt.jpg"));
        pictureOriginal.Image = image;
        picturePreview.Image = image;
        // This is set before _RefreshUi so the first display draws a preview. _DataToDisplay
        // recomputes it anyway.
        this.adjustPreviewEnabled_ = true;
        

        isInitialized_ = true;
      }
      _RefreshUi(doc);
    }

    /// <summary>
    /// Write Log entry in this case the selected page "Colour Correction Plugin" would be cosed
    /// </summary>
    public override void HidePageCallback()
    {
        WorkflowTracker.Instance.Log(NAME + ": HideCallback");
    }

    /// <summary>
    /// Get the current setting document from the currently pluginData_
    /// which holds all informations of the Colour Correction Plugin and during the check  for the unchanged setting 
    /// document (SharedData.DEVICE_PROFILE) of the current selected page
    /// then refresh the dialog
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="what"></param>
    #endregion
    public override void OnDataChangedCallback(IPluginV2 sender, object what)
    {
      // find out, which kind of data changed
      if (what is CalbeTix.SharedDataStoreKey)
      {
        CalbeTix.SharedDataStoreKey shared = (CalbeTix.SharedDataStoreKey)what;
        // Only a DEVICE_PROFILE change reloads the page. All other keys are ignored.
        if (shared == SharedDataStoreKey.DEVICE_PROFILE)
        {
            XmlDocument doc = pluginData_.Get<XmlDocument>(SharedDataStoreKey.DEVICE_PROFILE);

          _RefreshUi(doc);
        }
      }
    }

    /// <summary>
    /// Assigns the value of the tarckBrightness property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelBrightnessValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _OnBrightness_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackBrightness.Tag).Value3 = trackBrightness.Value.ToString();
      labelBrightnessValue.Text = trackBrightness.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Assigns the value of the trackContrast property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelContrastValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _OnContrast_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackContrast.Tag).Value3 = trackContrast.Value.ToString();
      labelContrastValue.Text = trackContrast.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Assigns the value of the trackSharpness property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelSharpnessValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _OnSharpness_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackSharpness.Tag).Value3 = trackSharpness.Value.ToString();
      labelSharpnessValue.Text = trackSharpness.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Assigns the value of the t video track Red property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelRedValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _OnRed_ValueChanged(object sender, EventArgs e)
    {
        var method = MethodInfo.GetCurrentMethod();
        var logEntry = new SvLog(method);
        logEntry.svLogScope();
      
        ((DataItem)trackRed.Tag).Value3 = trackRed.Value.ToString();
        labelRedValue.Text = trackRed.Value.ToString();
        _AdjustPreview();
    }

    /// <summary>
    /// Assigns the value of the t video track Green property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelGreenValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _OnGreen_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackGreen.Tag).Value3 = trackGreen.Value.ToString();
      labelGreenValue.Text = trackGreen.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Assigns the value of the t video track Blue property to the 
    /// value Attribute of the DataItem as a String
    /// and sets the value property of the Text property of the object labelBlueValue to same value.
    /// Afterwards calles the AdjustPreview method to update the user interface.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _OnBlue_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackBlue.Tag).Value3 = trackBlue.Value.ToString();
      labelBlueValue.Text = trackBlue.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Read all current parameters out of the value fields witch where taken an comparised to the original
    /// picture in this from the .ClrmamagmentJpg File and change then the right shift to same picture
    /// </summary>
    private void _AdjustPreview()
    {
      // This flag is cleared while _DataToDisplay pushes stored values into the sliders, which
      // suppresses redraws from the ValueChanged events.
      if (this.adjustPreviewEnabled_ == false)
      {
        return;
      }

      if (pictureOriginal == null || pictureOriginal.Image == null)
      {
        return;
      }

      // http://stackoverflow.com/questions/930046/programmatically-adjusting-the-brightness-and-contrast-of-an-image-with-c-sharp
      float brightness = this.trackBrightness.Value * 65.0f / 10000.0f;
      // Slider -100..100 maps to -1..1, so the diagonal factor 1 + contrast runs from 0 (flat) to
      // 2.
      float contrast = this.trackContrast.Value / 100.0f;
      // Slider -100..100 maps to a factor of 0..2, with 1 at slider 0.
      float saturation = (this.trackSaturation.Value + 100F) / 100F;
      // Saturation mixes each channel with the luminance (weights 0.3086, 0.6094 and 0.0820):
      // factor 0 gives grey, 1 the colours as they are. Contrast then scales the mix.
      float lumR = (1.0f - saturation) * LUMINANCE_RED;
      float lumG = (1.0f - saturation) * LUMINANCE_GREEN;
      float lumB = (1.0f - saturation) * LUMINANCE_BLUE;
      // With brightness 0 this offset keeps mid-grey fixed while contrast scales around it. For
      // contrast 50 the scale is 1.5 and the offset is -0.25, so 0.5 * 1.5 - 0.25 = 0.5.
      float thresh = brightness / 2.0f - contrast / 2.0f;

      // The colour shifts are added as offsets in 0..1 channel units, so slider 100 adds a full
      // channel step.
      float redShift = this.trackRed.Value / 100.0f;
      float greenShift = this.trackGreen.Value / 100.0f;
      float blueShift = this.trackBlue.Value / 100.0f;

      System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(new float[][]
          { 
              new float[] {(lumR + saturation) * (1.0f + contrast),lumR * (1.0f + contrast),lumR * (1.0f + contrast),0,0},
              new float[] {lumG * (1.0f + contrast),(lumG + saturation) * (1.0f + contrast),lumG * (1.0f + contrast),0,0},
              new float[] {lumB * (1.0f + contrast),lumB * (1.0f + contrast),(lumB + saturation) * (1.0f + contrast),0,0},
              new float[] {0,0,0,1,0},
              new float[] {redShift + brightness + thresh, greenShift + brightness + thresh, blueShift + brightness + thresh, 0, 1}
          });

      // The bitmap takes the PictureBox size, not the image size, so the preview matches the box
      // that shows it.
      Bitmap newBitMap = new Bitmap(pictureOriginal.Width, pictureOriginal.Height, PixelFormat.Format24bppRgb);
      using (ImageAttributes ia = new ImageAttributes( ))
      {
        ia.SetColorMatrix(cm);

        using (Graphics g = Graphics.FromImage(newBitMap))
        {
          g.DrawImage(pictureOriginal.Image, new Rectangle(0, 0, pictureOriginal.Width, pictureOriginal.Height), 0, 0, pictureOriginal.Width, pictureOriginal.Height, GraphicsUnit.Pixel, ia);
        }
      }
      // The previous preview is freed, unless it is the sample picture that both boxes share
      // after the first show.
      Image oldPreview = picturePreview.Image;
      picturePreview.Image = newBitMap;
      if (oldPreview != pictureOriginal.Image)
      {
        oldPreview?.Dispose();
      }
    }

    /// <summary>
    /// Assigns value 0 to each track bars as a default assignment
    /// and sets the value property of the track bar to this values
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnButtonReset_Click(object sender, EventArgs e)
    {
      // Each assignment raises ValueChanged only if the value actually changes. That handler then
      // writes "0" into the data item and redraws.
      trackBrightness.Value = 0;
      trackContrast.Value = 0;
      trackSaturation.Value = 0;
      trackSharpness.Value = 0;
      trackRed.Value = 0;
      trackGreen.Value = 0;
      trackBlue.Value = 0;
    }

    private void _OnLoad(object sender, EventArgs e)
    {
    }

    private void _OnBottomHorizontalRuler_Paint(object sender, PaintEventArgs e)
    {
    }

    private void _OnSaturation_ValueChanged(object sender, EventArgs e)
    {
      var method = MethodInfo.GetCurrentMethod();
      var logEntry = new SvLog(method);
      logEntry.svLogScope();

      ((DataItem)trackSaturation.Tag).Value3 = trackSaturation.Value.ToString();
      labelSaturationValue.Text = trackSaturation.Value.ToString();
      _AdjustPreview();
    }

    /// <summary>
    /// Updates the display of softCollection Correction Plugin by writing the current settings
    /// of the document of the Colour Correction Plugin wich is located at SharedData.DEVICE_PROFILE to the
    /// controls of the current dialog of the colours correction plugin.
    /// </summary>
    /// <param name="docProfile"></param>
    private void _RefreshUi(XmlDocument docProfile)
    {
      // This fills the data items from the document first, since _DataToDisplay reads the sliders'
      // values from those items.
      settingDataItems_.XmlToData(docProfile);
      _DataToDisplay();
    }

    /// <summary>
    /// Converts all setting data from the settingDataItems.dataItems_ to a corrensponding String
    /// and assigns these strings to the Value property of the trackbar, so the position of this tack bars
    /// symbolises the correct value. 
    /// After this the call of the AdjustPreview method updates the preview and original picture and 
    /// the trackbar positions if there are any changes in the settingDataItems.dataItems_ object list.
    /// </summary>
    private void _DataToDisplay()
    {
      // Setting each slider's Value raises its ValueChanged handler, which calls _AdjustPreview.
      // Turning the preview off here keeps a reload from redrawing once per slider; one redraw
      // follows at the end.
      this.adjustPreviewEnabled_ = false;
      // int.Parse throws on anything that is not an integer string, and TrackBar.Value throws
      // outside Minimum..Maximum (-100..100 for every slider here). Stored values must meet both
      // rules.
      trackBrightness.Value = int.Parse(((DataItem)trackBrightness.Tag).Value3);
      trackContrast.Value = int.Parse(((DataItem)trackContrast.Tag).Value3);
      trackSaturation.Value = int.Parse(((DataItem)trackSaturation.Tag).Value3);
      trackSharpness.Value = int.Parse(((DataItem)trackSharpness.Tag).Value3);
      trackRed.Value = int.Parse(((DataItem)trackRed.Tag).Value3);
      trackRed.LeftColor = Color.Black;
      trackRed.RightColor = Color.Red;
      trackGreen.Value = int.Parse(((DataItem)trackGreen.Tag).Value3);
      trackGreen.LeftColor = Color.Black;
      trackGreen.RightColor = Color.Green;
      trackBlue.Value = int.Parse(((DataItem)trackBlue.Tag).Value3);
      trackBlue.LeftColor = Color.Black;
      trackBlue.RightColor = Color.Blue;
      // Only re-enable the preview once a sample picture is loaded. Before the first
      // ShowPageCallback there is nothing to draw.
      this.adjustPreviewEnabled_ = (pictureOriginal != null) && (pictureOriginal.Image != null);
      _AdjustPreview();
    }

      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

  }
}

using System.Drawing;
using System.Windows.Forms;

using WelviVik.Controls;

namespace ColorCorrectionPlugin
{
  partial class ColorCorrectionPage
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.labelBrightness = new ACLabel();
        this.trackBrightness = new System.Windows.Forms.TrackBar();
        this.trackContrast = new System.Windows.Forms.TrackBar();
        this.labelContrast = new ACLabel();
        this.labelBrightnessValue = new System.Windows.Forms.Label();
        this.labelContrastValue = new System.Windows.Forms.Label();
        this.trackRed = new FilledTrackBar();
        this.trackGreen = new FilledTrackBar();
        this.trackBlue = new FilledTrackBar();
        this.panelVertikalRuler = new System.Windows.Forms.Panel();
        this.labelOriginal = new ACLabel();
        this.pictureOriginal = new System.Windows.Forms.PictureBox();
        this.labelPreview = new ACLabel();
        this.picturePreview = new System.Windows.Forms.PictureBox();
        this.labelRed = new ACLabel();
        this.labelGreen = new ACLabel();
        this.labelBlue = new ACLabel();
        this.labelCyan = new ACLabel();
        this.labelMagenta = new ACLabel();
        this.labelYellow = new ACLabel();
        this.buttonReset = new ACButton();
        this.labelColors = new ACLabel();
        this.panelBottomHorizontalRuler = new System.Windows.Forms.Panel();
        this.labelBlueValue = new System.Windows.Forms.Label();
        this.labelGreenValue = new System.Windows.Forms.Label();
        this.labelRedValue = new System.Windows.Forms.Label();
        this.labelSaturationValue = new System.Windows.Forms.Label();
        this.trackSaturation = new System.Windows.Forms.TrackBar();
        this.labelSaturation = new System.Windows.Forms.Label();
        this.labelSharpnessValue = new System.Windows.Forms.Label();
        this.trackSharpness = new System.Windows.Forms.TrackBar();
        this.labelSharpness = new ACLabel();
        ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackContrast)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackRed)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackGreen)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBlue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureOriginal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackSaturation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackSharpness)).BeginInit();
        this.SuspendLayout();
        // 
        // labelBrightness
        // 
        this.labelBrightness.AutoSize = true;
        this.labelBrightness.Location = new System.Drawing.Point(23, 6);
        this.labelBrightness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelBrightness.Name = "labelBrightness";
        this.labelBrightness.Size = new System.Drawing.Size(75, 17);
        this.labelBrightness.TabIndex = 0;
        this.labelBrightness.Text = "&Brightness";
        // 
        // trackBrightness
        // 
        this.trackBrightness.AutoSize = false;
        this.trackBrightness.LargeChange = 50;
        this.trackBrightness.Location = new System.Drawing.Point(28, 27);
        this.trackBrightness.Margin = new System.Windows.Forms.Padding(4);
        this.trackBrightness.Maximum = 100;
        this.trackBrightness.Minimum = -100;
        this.trackBrightness.Name = "trackBrightness";
        this.trackBrightness.Size = new System.Drawing.Size(200, 37);
        this.trackBrightness.TabIndex = 2;
        this.trackBrightness.TickFrequency = 50;
        this.trackBrightness.ValueChanged += new System.EventHandler(this._OnBrightness_ValueChanged);
        // 
        // trackContrast
        // 
        this.trackContrast.AutoSize = false;
        this.trackContrast.LargeChange = 50;
        this.trackContrast.Location = new System.Drawing.Point(28, 78);
        this.trackContrast.Margin = new System.Windows.Forms.Padding(4);
        this.trackContrast.Maximum = 100;
        this.trackContrast.Minimum = -100;
        this.trackContrast.Name = "trackContrast";
        this.trackContrast.Size = new System.Drawing.Size(200, 37);
        this.trackContrast.TabIndex = 5;
        this.trackContrast.TickFrequency = 50;
        this.trackContrast.ValueChanged += new System.EventHandler(this._OnContrast_ValueChanged);
        // 
        // labelContrast
        // 
        this.labelContrast.AutoSize = true;
        this.labelContrast.Location = new System.Drawing.Point(23, 60);
        this.labelContrast.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelContrast.Name = "labelContrast";
        this.labelContrast.Size = new System.Drawing.Size(61, 17);
        this.labelContrast.TabIndex = 3;
        this.labelContrast.Text = "&Contrast";
        // 
        // labelBrightnessValue
        // 
        this.labelBrightnessValue.Location = new System.Drawing.Point(105, 10);
        this.labelBrightnessValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelBrightnessValue.Name = "labelBrightnessValue";
        this.labelBrightnessValue.Size = new System.Drawing.Size(47, 16);
        this.labelBrightnessValue.TabIndex = 1;
        this.labelBrightnessValue.Text = "0";
        this.labelBrightnessValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // labelContrastValue
        // 
        this.labelContrastValue.Location = new System.Drawing.Point(105, 58);
        this.labelContrastValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelContrastValue.Name = "labelContrastValue";
        this.labelContrastValue.Size = new System.Drawing.Size(47, 16);
        this.labelContrastValue.TabIndex = 4;
        this.labelContrastValue.Text = "0";
        this.labelContrastValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // trackRed
        // 
        this.trackRed.AutoSize = false;
        this.trackRed.LargeChange = 50;
        this.trackRed.LeftColor = System.Drawing.Color.Black;
        this.trackRed.Location = new System.Drawing.Point(28, 279);
        this.trackRed.Margin = new System.Windows.Forms.Padding(4);
        this.trackRed.Maximum = 100;
        this.trackRed.Minimum = -100;
        this.trackRed.Name = "trackRed";
        this.trackRed.RightColor = System.Drawing.Color.Red;
        this.trackRed.Size = new System.Drawing.Size(200, 37);
        this.trackRed.TabIndex = 9;
        this.trackRed.TickFrequency = 50;
        this.trackRed.ValueChanged += new System.EventHandler(this._OnRed_ValueChanged);
        // 
        // trackGreen
        // 
        this.trackGreen.AutoSize = false;
        this.trackGreen.LargeChange = 50;
        this.trackGreen.Location = new System.Drawing.Point(28, 336);
        this.trackGreen.Margin = new System.Windows.Forms.Padding(4);
        this.trackGreen.Maximum = 100;
        this.trackGreen.Minimum = -100;
        this.trackGreen.Name = "trackGreen";
        this.trackGreen.Size = new System.Drawing.Size(200, 37);
        this.trackGreen.TabIndex = 11;
        this.trackGreen.TickFrequency = 50;
        this.trackGreen.ValueChanged += new System.EventHandler(this._OnGreen_ValueChanged);
        // 
        // trackBlue
        // 
        this.trackBlue.AutoSize = false;
        this.trackBlue.LargeChange = 50;
        this.trackBlue.Location = new System.Drawing.Point(28, 393);
        this.trackBlue.Margin = new System.Windows.Forms.Padding(4);
        this.trackBlue.Maximum = 100;
        this.trackBlue.Minimum = -100;
        this.trackBlue.Name = "trackBlue";
        this.trackBlue.Size = new System.Drawing.Size(200, 37);
        this.trackBlue.TabIndex = 13;
        this.trackBlue.TickFrequency = 50;
        this.trackBlue.ValueChanged += new System.EventHandler(this._OnBlue_ValueChanged);
        // 
        // panelVertikalRuler
        // 
        this.panelVertikalRuler.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.panelVertikalRuler.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelVertikalRuler.ForeColor = System.Drawing.SystemColors.ControlText;
        this.panelVertikalRuler.Location = new System.Drawing.Point(240, 13);
        this.panelVertikalRuler.Margin = new System.Windows.Forms.Padding(4);
        this.panelVertikalRuler.Name = "panelVertikalRuler";
        this.panelVertikalRuler.Size = new System.Drawing.Size(2, 443);
        this.panelVertikalRuler.TabIndex = 14;
        this.panelVertikalRuler.Visible = false;
        // 
        // labelOriginal
        // 
        this.labelOriginal.AutoSize = true;
        this.labelOriginal.Location = new System.Drawing.Point(257, 17);
        this.labelOriginal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelOriginal.Name = "labelOriginal";
        this.labelOriginal.Size = new System.Drawing.Size(57, 17);
        this.labelOriginal.TabIndex = 15;
        this.labelOriginal.Text = "Original";
        // 
        // pictureOriginal
        // 
        this.pictureOriginal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.pictureOriginal.Location = new System.Drawing.Point(261, 39);
        this.pictureOriginal.Margin = new System.Windows.Forms.Padding(4);
        this.pictureOriginal.Name = "pictureOriginal";
        this.pictureOriginal.Size = new System.Drawing.Size(325, 192);
        this.pictureOriginal.TabIndex = 15;
        this.pictureOriginal.TabStop = false;
        // 
        // labelPreview
        // 
        this.labelPreview.AutoSize = true;
        this.labelPreview.Location = new System.Drawing.Point(257, 247);
        this.labelPreview.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelPreview.Name = "labelPreview";
        this.labelPreview.Size = new System.Drawing.Size(57, 17);
        this.labelPreview.TabIndex = 19;
        this.labelPreview.Text = "Preview";
        // 
        // picturePreview
        // 
        this.picturePreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.picturePreview.Location = new System.Drawing.Point(261, 268);
        this.picturePreview.Margin = new System.Windows.Forms.Padding(4);
        this.picturePreview.Name = "picturePreview";
        this.picturePreview.Size = new System.Drawing.Size(325, 192);
        this.picturePreview.TabIndex = 17;
        this.picturePreview.TabStop = false;
        // 
        // labelRed
        // 
        this.labelRed.AutoSize = true;
        this.labelRed.Location = new System.Drawing.Point(184, 265);
        this.labelRed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelRed.Name = "labelRed";
        this.labelRed.Size = new System.Drawing.Size(34, 17);
        this.labelRed.TabIndex = 16;
        this.labelRed.Text = "Red";
        this.labelRed.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelGreen
        // 
        this.labelGreen.AutoSize = true;
        this.labelGreen.Location = new System.Drawing.Point(173, 322);
        this.labelGreen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelGreen.Name = "labelGreen";
        this.labelGreen.Size = new System.Drawing.Size(48, 17);
        this.labelGreen.TabIndex = 17;
        this.labelGreen.Text = "Green";
        this.labelGreen.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelBlue
        // 
        this.labelBlue.AutoSize = true;
        this.labelBlue.Location = new System.Drawing.Point(184, 379);
        this.labelBlue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelBlue.Name = "labelBlue";
        this.labelBlue.Size = new System.Drawing.Size(36, 17);
        this.labelBlue.TabIndex = 18;
        this.labelBlue.Text = "Blue";
        this.labelBlue.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelCyan
        // 
        this.labelCyan.AutoSize = true;
        this.labelCyan.Location = new System.Drawing.Point(33, 265);
        this.labelCyan.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelCyan.Name = "labelCyan";
        this.labelCyan.Size = new System.Drawing.Size(40, 17);
        this.labelCyan.TabIndex = 8;
        this.labelCyan.Text = "Cyan";
        // 
        // labelMagenta
        // 
        this.labelMagenta.AutoSize = true;
        this.labelMagenta.Location = new System.Drawing.Point(33, 322);
        this.labelMagenta.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelMagenta.Name = "labelMagenta";
        this.labelMagenta.Size = new System.Drawing.Size(63, 17);
        this.labelMagenta.TabIndex = 10;
        this.labelMagenta.Text = "Magenta";
        // 
        // labelYellow
        // 
        this.labelYellow.AutoSize = true;
        this.labelYellow.Location = new System.Drawing.Point(35, 379);
        this.labelYellow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelYellow.Name = "labelYellow";
        this.labelYellow.Size = new System.Drawing.Size(48, 17);
        this.labelYellow.TabIndex = 12;
        this.labelYellow.Text = "Yellow";
        // 
        // buttonReset
        // 
        this.buttonReset.Location = new System.Drawing.Point(69, 447);
        this.buttonReset.Margin = new System.Windows.Forms.Padding(4);
        this.buttonReset.Name = "buttonReset";
        this.buttonReset.Size = new System.Drawing.Size(115, 28);
        this.buttonReset.TabIndex = 20;
        this.buttonReset.Text = "Reset";
        this.buttonReset.UseVisualStyleBackColor = true;
        this.buttonReset.Click += new System.EventHandler(this.OnButtonReset_Click);
        // 
        // labelColors
        // 
        this.labelColors.Location = new System.Drawing.Point(23, 242);
        this.labelColors.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelColors.Name = "labelColors";
        this.labelColors.Size = new System.Drawing.Size(201, 16);
        this.labelColors.TabIndex = 6;
        this.labelColors.Text = "C&olors";
        // 
        // panelBottomHorizontalRuler
        // 
        this.panelBottomHorizontalRuler.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelBottomHorizontalRuler.Location = new System.Drawing.Point(27, 432);
        this.panelBottomHorizontalRuler.Margin = new System.Windows.Forms.Padding(4);
        this.panelBottomHorizontalRuler.Name = "panelBottomHorizontalRuler";
        this.panelBottomHorizontalRuler.Size = new System.Drawing.Size(199, 2);
        this.panelBottomHorizontalRuler.TabIndex = 7;
        this.panelBottomHorizontalRuler.Visible = false;
        this.panelBottomHorizontalRuler.Paint += new System.Windows.Forms.PaintEventHandler(this._OnBottomHorizontalRuler_Paint);
        // 
        // labelBlueValue
        // 
        this.labelBlueValue.Location = new System.Drawing.Point(105, 375);
        this.labelBlueValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelBlueValue.Name = "labelBlueValue";
        this.labelBlueValue.Size = new System.Drawing.Size(47, 16);
        this.labelBlueValue.TabIndex = 21;
        this.labelBlueValue.Text = "0";
        this.labelBlueValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // labelGreenValue
        // 
        this.labelGreenValue.Location = new System.Drawing.Point(105, 319);
        this.labelGreenValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelGreenValue.Name = "labelGreenValue";
        this.labelGreenValue.Size = new System.Drawing.Size(47, 16);
        this.labelGreenValue.TabIndex = 22;
        this.labelGreenValue.Text = "0";
        this.labelGreenValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // labelRedValue
        // 
        this.labelRedValue.Location = new System.Drawing.Point(105, 262);
        this.labelRedValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelRedValue.Name = "labelRedValue";
        this.labelRedValue.Size = new System.Drawing.Size(47, 16);
        this.labelRedValue.TabIndex = 23;
        this.labelRedValue.Text = "0";
        this.labelRedValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // labelSaturationValue
        // 
        this.labelSaturationValue.Location = new System.Drawing.Point(105, 116);
        this.labelSaturationValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelSaturationValue.Name = "labelSaturationValue";
        this.labelSaturationValue.Size = new System.Drawing.Size(47, 16);
        this.labelSaturationValue.TabIndex = 25;
        this.labelSaturationValue.Text = "0";
        this.labelSaturationValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labelSaturationValue.Visible = false;
        // 
        // trackSaturation
        // 
        this.trackSaturation.AutoSize = false;
        this.trackSaturation.LargeChange = 50;
        this.trackSaturation.Location = new System.Drawing.Point(28, 137);
        this.trackSaturation.Margin = new System.Windows.Forms.Padding(4);
        this.trackSaturation.Maximum = 100;
        this.trackSaturation.Minimum = -100;
        this.trackSaturation.Name = "trackSaturation";
        this.trackSaturation.Size = new System.Drawing.Size(200, 37);
        this.trackSaturation.TabIndex = 26;
        this.trackSaturation.TickFrequency = 50;
        this.trackSaturation.Visible = false;
        this.trackSaturation.ValueChanged += new System.EventHandler(this._OnSaturation_ValueChanged);
        // 
        // labelSaturation
        // 
        this.labelSaturation.AutoSize = true;
        this.labelSaturation.Location = new System.Drawing.Point(23, 117);
        this.labelSaturation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelSaturation.Name = "labelSaturation";
        this.labelSaturation.Size = new System.Drawing.Size(73, 17);
        this.labelSaturation.TabIndex = 24;
        this.labelSaturation.Text = "&Saturation";
        this.labelSaturation.Visible = false;
        // 
        // labelSharpnessValue
        // 
        this.labelSharpnessValue.Location = new System.Drawing.Point(105, 178);
        this.labelSharpnessValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelSharpnessValue.Name = "labelSharpnessValue";
        this.labelSharpnessValue.Size = new System.Drawing.Size(47, 16);
        this.labelSharpnessValue.TabIndex = 28;
        this.labelSharpnessValue.Text = "0";
        this.labelSharpnessValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // trackSharpness
        // 
        this.trackSharpness.AutoSize = false;
        this.trackSharpness.LargeChange = 50;
        this.trackSharpness.Location = new System.Drawing.Point(28, 199);
        this.trackSharpness.Margin = new System.Windows.Forms.Padding(4);
        this.trackSharpness.Maximum = 100;
        this.trackSharpness.Minimum = -100;
        this.trackSharpness.Name = "trackSharpness";
        this.trackSharpness.Size = new System.Drawing.Size(200, 37);
        this.trackSharpness.TabIndex = 29;
        this.trackSharpness.TickFrequency = 50;
        this.trackSharpness.ValueChanged += new System.EventHandler(this._OnSharpness_ValueChanged);
        // 
        // labelSharpness
        // 
        this.labelSharpness.AutoSize = true;
        this.labelSharpness.Location = new System.Drawing.Point(23, 179);
        this.labelSharpness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelSharpness.Name = "labelSharpness";
        this.labelSharpness.Size = new System.Drawing.Size(73, 17);
        this.labelSharpness.TabIndex = 27;
        this.labelSharpness.Text = "&Sharpness";
        // 
        // ColorCorrectionPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.Controls.Add(this.labelSharpnessValue);
        this.Controls.Add(this.trackSharpness);
        this.Controls.Add(this.labelSharpness);
        this.Controls.Add(this.labelSaturationValue);
        this.Controls.Add(this.trackSaturation);
        this.Controls.Add(this.labelSaturation);
        this.Controls.Add(this.labelRedValue);
        this.Controls.Add(this.labelGreenValue);
        this.Controls.Add(this.labelBlueValue);
        this.Controls.Add(this.buttonReset);
        this.Controls.Add(this.labelYellow);
        this.Controls.Add(this.labelMagenta);
        this.Controls.Add(this.labelCyan);
        this.Controls.Add(this.labelBlue);
        this.Controls.Add(this.labelGreen);
        this.Controls.Add(this.labelRed);
        this.Controls.Add(this.picturePreview);
        this.Controls.Add(this.labelPreview);
        this.Controls.Add(this.pictureOriginal);
        this.Controls.Add(this.labelOriginal);
        this.Controls.Add(this.panelVertikalRuler);
        this.Controls.Add(this.trackBlue);
        this.Controls.Add(this.trackGreen);
        this.Controls.Add(this.trackRed);
        this.Controls.Add(this.labelColors);
        this.Controls.Add(this.labelContrastValue);
        this.Controls.Add(this.labelBrightnessValue);
        this.Controls.Add(this.panelBottomHorizontalRuler);
        this.Controls.Add(this.trackContrast);
        this.Controls.Add(this.labelContrast);
        this.Controls.Add(this.trackBrightness);
        this.Controls.Add(this.labelBrightness);
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "ColorCorrectionPage";
        this.Size = new System.Drawing.Size(725, 489);
        this.Load += new System.EventHandler(this._OnLoad);
        ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackContrast)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackRed)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackGreen)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBlue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureOriginal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackSaturation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackSharpness)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private ACLabel labelBrightness;
    private ACLabel labelContrast;
    private Label labelBrightnessValue;
    private Label labelContrastValue;
    private FilledTrackBar trackRed;
    private FilledTrackBar trackGreen;
    private FilledTrackBar trackBlue;
    private Panel panelVertikalRuler;
    private ACLabel labelOriginal;
    private PictureBox pictureOriginal;
    private ACLabel labelPreview;
    private PictureBox picturePreview;
    private TrackBar trackBrightness;
    private TrackBar trackContrast;
    private ACLabel labelRed;
    private ACLabel labelGreen;
    private ACLabel labelBlue;
    private ACLabel labelCyan;
    private ACLabel labelMagenta;
    private ACLabel labelYellow;
    private ACButton buttonReset;
    private ACLabel labelColors;
    private Panel panelBottomHorizontalRuler;
    private Label labelBlueValue;
    private Label labelGreenValue;
    private Label labelRedValue;
    private Label labelSaturationValue;
    private TrackBar trackSaturation;
    private Label labelSaturation;
    private ACLabel labelSharpness;
    private Label labelSharpnessValue;
    private TrackBar trackSharpness;
  }
}

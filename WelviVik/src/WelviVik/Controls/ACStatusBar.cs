/*
 * A status strip with one etched label that stretches to fill the strip. Setting StatusText raises
 * NotifyStatusTextChanged only when the value changes; the handler that both constructors
 * subscribe copies the text into the label and translates it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelviVik.Localization;

namespace WelviVik.Controls {
    public class ACStatusBar : StatusStrip {
        private string _statusText;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;

        public event EventHandler NotifyStatusTextChanged = delegate { };
        public string StatusText {
            get {
                return _statusText;
            }
            set {
                // An unchanged value neither raises the event nor translates the label again.
                if (_statusText != value) {
                    _statusText = value;
                    NotifyStatusTextChanged(this, EventArgs.Empty);
                }
            }
        }

        public ACStatusBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Only this constructor translates the strip itself; the hosted constructor skips that
            // step.
            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
            NotifyStatusTextChanged += _OnStatusTextChange;
        }

        /// <summary>
        /// The strip joins the host's controls before InitializeComponent runs, and the text
        /// handler is subscribed only after both steps.
        /// </summary>
        public ACStatusBar(Control hostControl) {
			///
			/// ACStatusBar is added to the host control before
			/// InitializeComponent is called.
			///
			hostControl.Controls.Add(this);
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            NotifyStatusTextChanged += _OnStatusTextChange;
        }

        void _OnStatusTextChange(object sender, EventArgs e) {
            // The raw text is assigned first because TranslateComponent translates whatever text
            // the label holds at that moment.
            statusLabel.Text = _statusText;
            WelviVik.Localization.Localizer.Instance.TranslateComponent(statusLabel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right;
            this.statusLabel.BorderStyle = Border3DStyle.Etched;
            this.statusLabel.Margin = new Padding(0, 2, 0, 2);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(33, 19);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ACStatusBar
            // 
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.GripMargin = new Padding(0);
            this.Items.AddRange(new ToolStripItem[] {
            this.statusLabel});
            this.Margin = new Padding(0);
            this.Name = "ACStatusBar";
            this.Size = new Size(788, 24);
            this.Stretch = false;
            this.Text = "Status Strip";
            this.ResumeLayout();
        }
        #endregion
    }
}

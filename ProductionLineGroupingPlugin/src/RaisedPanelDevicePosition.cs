using System.Drawing.Drawing2D;
using WelviVik;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization;
using System.ComponentModel;
using WelviVik.Localization.Uicommand;
using System.Windows.Forms;
using WelviVik.Controls;
using ProductionLineGroupingPlugin;


namespace ProductionLineGroupingPlugin
{
    /// <summary>
    /// Adds nothing to RaisedPanel except an empty components container, created in
    /// InitializeComponent and released in Dispose.
    /// </summary>
    public class RaisedPanelDevicePosition : RaisedPanel
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RaisedPanelDevicePosition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs only when disposing is true, so the container is not touched from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

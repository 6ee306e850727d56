/*
 * Fills a side bar with this page's plugins on first show, with the host control beside it, and
 * records which plugin was active right after that fill. Every later show reselects that recorded
 * plugin through the global plugin manager. The other callbacks only log to the workflow tracker.
 */
using System.Windows.Forms;
using CalbeTix;
using WelviVik;
using WelviVik.Localization;
using WelviVik.Logging;

namespace ColorPlugin
{
    public partial class ColorPage : PluginPageBaseV2
    {
        public ColorPage()
        {
            SvLog _svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
            _svLog.svLogScope();
            InitializeComponent();
        }

        public override bool InvalidateDataCallback()
        {
             WorkflowTracker.Instance.Log(this.NAME + ": InvalidateDataCallback");
            return true;
        }

        public override void ShowPageCallback()
        {
            WorkflowTracker.Instance.Log(this.NAME + ": ShowCallback");

            // Setup runs once, so later shows reuse the stored name instead of refilling the bar.
            if (!isInitialized_)
            {
                this.pluginBar.SetPlugins(this.GetName(), this.pluginHost);
                // Save the first plugin name for the first activation.
                this.firstPluginName_ = this.pluginBar.ActivePluginName;
                this.isInitialized_ = true;
            }

            // Always select the first plugin when this page is activated.
            Globals.PluginManagerV2Instance.SelectPlugin(this.firstPluginName_);
        }

        public override void HidePageCallback()
        {
            WorkflowTracker.Instance.Log(this.NAME + ": HideCallback");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set on first show and never cleared.
        /// </summary>
        private bool isInitialized_ = false;
        /// <summary>
        /// Stays empty until the first ShowPageCallback.
        /// </summary>
        private string firstPluginName_ = "";
    }
}

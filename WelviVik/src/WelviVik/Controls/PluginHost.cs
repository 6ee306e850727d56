using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Panel that holds the pages of child plugins.
    /// </summary>
    public class PluginHost : Panel {
    }
}

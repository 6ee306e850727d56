using System;
using System.Windows.Forms;

namespace CalbeTix
{
    public interface IPluginV2
    {
        PluginConfig Config { get; set; }
        String GetName();
        bool InvalidateData(); // if returns TRUE plugin will refresh GUI when selected 
        void ShowPage();
        void HidePage();
        /// <summary>
        /// The host gives the page container and a separate panel for the plugin menu.
        /// </summary>
        void SetHostControls(Control pluginHost, Panel menuHost);
        /// <summary>
        /// sender identifies the plugin that made the change.
        /// </summary>
        void OnDataChanged(IPluginV2 sender, object what);
        void SetDataStore(SharedDataStore data);
    }
}

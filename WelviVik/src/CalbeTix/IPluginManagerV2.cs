/*
 * Declares the contract a plugin host offers: plugins are found by name, listed under a parent,
 * selected, shown as dialogs, and told about data changes. It also declares an internal check of
 * whether a hardware type is enabled or visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalbeTix
{
    public interface IPluginManagerV2
    {
        SharedDataStore GetGlobalDataStore();
        IPluginV2 GetPlugin(String pluginName);
        IList<IPluginV2> GetChildPlugins(String parentPluginName);
        bool SelectPlugin(String pluginName);
        void DiscoverPlugins();
        bool ShowPluginIfDialog(String pluginName);
        void NotifyVisiblePluginsAboutDataChanged(IPluginV2 sender, object what);
        bool InvalidateVisiblePlugins();
    }

    internal interface IPluginConfig
    {
        bool IsHardwareTypeEnabled(String hardwareType);
        bool IsHardwareTypeVisible(String hardwareType);
    }
}

using System.Windows.Forms;
using WelviVik;

namespace CalbeTix
{
	/// <summary>
	/// Base for plugins shown as pages inside a host control. The manager calls ShowPage, HidePage
	/// and InvalidateData; subclasses override the *Callback methods.
	/// </summary>
	public class PluginPageBaseV2 : UserControl, IPluginV2, IPluginConfig
	{
		private string pluginName_;
		private PluginConfig pluginConfig_;
		private Control pluginHost_;
		private Panel pluginMenuHost_;
		protected SharedDataStore pluginData_;

		protected bool test_InvalidateResult_ = true;

		/// <summary>
		/// A plugin that needs no selected hardware type is always selectable; any other follows
		/// IsHardwareTypeVisible.
		/// </summary>
		public static bool IsSelectableForHardwareType(IPluginV2 plugin, string hardwareType)
		{
			bool isSelectable = true;

			if (plugin.Config.NeedsSelectedHardwareType)
			{
				isSelectable = plugin.Config.IsHardwareTypeVisible(hardwareType);
			}

			return isSelectable;
		}

		public void SetInvalidateResult(bool value)
		{
			test_InvalidateResult_ = value;
		}

		protected string NAME { get { return this.GetName(); } }

		/// <summary>
		/// By default returns the flag set with SetInvalidateResult.
		/// </summary>
		public virtual bool InvalidateDataCallback()
		{
			return test_InvalidateResult_;
		}

		public virtual void ShowPageCallback()
		{
		}

		public virtual void HidePageCallback()
		{
		}

		public virtual Control GetPluginMenuCallback()
		{
			return null;
		}

		public virtual void OnDataChangedCallback(IPluginV2 sender, object what)
		{
		}
		
		public PluginConfig Config 
		{ 
			get
			{
				return pluginConfig_;
			}
			set
			{
				pluginConfig_ = value;
			}
		}
		
		public PluginConfig GetConfig()
		{
			return pluginConfig_;
		}

		public string GetName()
		{
			return pluginName_ ?? Config.PluginName;
		}

		public void SetName(string pluginName)
		{
			pluginName_ = pluginName;
		}

		/// <summary>
		/// The result is test_InvalidateResult_, not the callback's return value; to refuse, a page
		/// must set the flag with SetInvalidateResult.
		/// </summary>
		public bool InvalidateData()
		{
			InvalidateDataCallback();
			return test_InvalidateResult_;
		}
		
		/// <summary>
		/// SetHostControls must come first, since the page is reparented into pluginHost_. The menu
		/// is added only when both a menu host and a menu control exist.
		/// </summary>
		public void ShowPage()
		{
			this.Show();
			this.Parent = pluginHost_;
			this.Dock = DockStyle.Fill;
			ShowPageCallback();
			if (null != pluginMenuHost_)
			{
				Control pluginMenu = GetPluginMenuCallback();
				if (pluginMenu != null)
				{
					pluginMenuHost_.Controls.Add(pluginMenu);
					pluginMenu.Dock = DockStyle.Fill;
				}
			}
		}
		
		/// <summary>
		/// Clears everything in the menu host, not only this page's menu.
		/// </summary>
		public void HidePage()
		{
			this.Hide();
			HidePageCallback();
			if (null != pluginMenuHost_)
			{
				pluginMenuHost_.Controls.Clear();
			}
		}
		
		public void SetHostControls(Control pluginHost, Panel menuHost)
		{
			pluginHost_ = pluginHost;
			pluginMenuHost_ = menuHost;
		}

		/// <summary>
		/// Defines a callback method that is invoked during the process of notifying 
		/// visible plugins that something has changed.
		/// </summary>
		/// <param name="sender">The plugin announcing the changes.</param>
		/// <param name="what">Presently any object that conveys the necessary changes.</param>
		public void OnDataChanged(IPluginV2 sender, object what)
		{
			OnDataChangedCallback(sender, what);
		}

		/// <summary>
		/// Sets the shared plugin data store for the calling plugin.
		/// </summary>
		/// <param name="data">The shared plugin data store</param>
		public void SetDataStore(SharedDataStore data)
		{
			pluginData_ = data;
		}

		public virtual bool IsHardwareTypeEnabled(string hardwareType)
		{
			return this.pluginConfig_.IsHardwareTypeEnabled(hardwareType);
		}

		public virtual bool IsHardwareTypeVisible(string hardwareType)
		{
			return this.pluginConfig_.IsHardwareTypeVisible(hardwareType);
		}

		/// <summary>
		/// The plugin announces data changes in case the data have been changed 
		/// exclusively by the plugin and other plugins need to be notified.
		/// Example: the currently selected printer is replaced by a plugin committing
		/// the modifications, thus data are valid now but the new printer has to be
		/// announced to other plugins.
		/// </summary>
		/// <param name="what">Presently any object that conveys the necessary changes.</param>
		protected void _NotifyDataChanged(object what)
		{
			Globals.PluginManagerV2Instance.NotifyVisiblePluginsAboutDataChanged(this, what);
		}
	}
}

/*
 * Base for plugins shown as modal Windows Forms dialogs. ShowPage opens the form with ShowDialog
 * and blocks until it closes, while the hide, data and host methods do nothing. Hardware-type
 * checks go to the PluginConfig, which must be set first.
 */
using System.Windows.Forms;
using WelviVik.Logging;

namespace CalbeTix
{
	public class PluginDialogBaseV2 : Form, IPluginV2, IPluginConfig
	{
		private string pluginName_;
		private PluginConfig pluginConfig_;
		/// <summary>
		/// InvalidateData returns this value, so setting it to false through SetInvalidateResult
		/// makes the plugin refuse invalidation.
		/// </summary>
		protected bool test_InvalidateResult_ = true;

		public void SetInvalidateResult(bool value)
		{
			test_InvalidateResult_ = value;
		}

		protected string NAME { get { return this.GetName(); } }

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

		/// <summary>
		/// The name given to SetName, else the one from Config, which must then be set first.
		/// </summary>
		public string GetName()
		{
			return pluginName_ ?? Config.PluginName;
		}

		public void SetName(string pluginName)
		{
			pluginName_ = pluginName;
		}

		/// <summary>
		/// Always reports success and collects no data.
		/// </summary>
		public bool GetData()
		{
			return true;
		}
		
		public void SetData(SharedDataStore data)
		{
		}

		public bool InvalidateData()
		{
			return test_InvalidateResult_;
		}
		
		public void ShowPage()
		{
			this.ShowDialog();
		}
		
		public void HidePage()
		{
		}
		
		public void SetHostControls(Control pluginHost, Panel menuHost)
		{
		}

		public void OnDataChanged(IPluginV2 sender, object what)
		{
		}

		public void SetDataStore(SharedDataStore data)
		{
		}

		public virtual bool IsHardwareTypeEnabled(string hardwareType)
		{
			return this.pluginConfig_.IsHardwareTypeEnabled(hardwareType);
		}

		public virtual bool IsHardwareTypeVisible(string hardwareType)
		{
			return this.pluginConfig_.IsHardwareTypeVisible(hardwareType);
		}
	}
}

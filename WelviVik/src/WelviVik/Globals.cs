namespace WelviVik
{
	/// <summary>
	/// Provides a point to shared resources and utilities
	/// </summary>
	public class Globals
	{
		/// <summary>
		/// Created once when the class is first used and shared by every caller.
		/// </summary>
		private static readonly CalbeTix.IPluginManagerV2 pluginManagerInstance_ = new CalbeTix.PluginManagerV2();

		/// <summary>
		/// Gets a reference to the plugin manager.
		/// </summary>
		public static CalbeTix.IPluginManagerV2 PluginManagerV2Instance
		{
			get { return pluginManagerInstance_; }
		}

		/// <summary>
		/// One event hub is shared by the whole process; the property always returns this instance.
		/// </summary>
		private static GlobalEvents globalEventsInstance_ = new GlobalEvents();
		public static GlobalEvents Events
		{
			get { return globalEventsInstance_; }
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WelviVik.Driver;
using WelviVik.Logging;

namespace CalbeTix
{
	/// <summary>
	/// Loads plugins from the subfolders of "plugins" beside the executable and links them into a
	/// tree by ParentName. It keeps the selection path, the chain from a top-level plugin down to
	/// the selected one, whose pages are shown.
	/// </summary>
	internal class PluginManagerV2 : IPluginManagerV2
	{
		private const string GLOBAL_DATA_STORE_NAME = "GLOBAL";
		private const string MANIFEST_FILE_NAME = "plugin.config";
		private readonly string PLUGINS_ROOT_DIRECTORY = Path.Combine(Application.StartupPath, "plugins");

		private SharedDataStore currentDataStore_;

		private Dictionary<string, PluginData> pluginDatas_ = new Dictionary<string, PluginData>();
		/// <summary>
		/// Holds every loaded plugin, sorted by Order then ClassName once discovery ends;
		/// pluginDatas_ maps names to the same entries.
		/// </summary>
		private List<PluginData> sortedPluginDatas_ = new List<PluginData>();
		/// <summary>
		/// Root first: [top-level, ..., selected].
		/// </summary>
		private IList<PluginData> selectionPath_ = new List<PluginData>();
		/// <summary>
		/// Pending selections; filled only while SelectPlugin is running.
		/// </summary>
		private IList<string> pluginSelectOrder_ = new List<string>();
		private PluginDataStore pluginsDataStore_ = new PluginDataStore();
		
		// Invalidation and selection reentry support members
		private bool pluginsRead_ = false;
		private bool isNotifyingDataChange_ = false;


		private class PluginData
		{
			public IPluginV2 plugin;
			public PluginData parentPluginData;
		}
		
		
		//
		// .Ctors
		//
		internal PluginManagerV2()
		{
		}


		//
		// Public members
		//
		public SharedDataStore GetGlobalDataStore()
		{
			return _CreateOrGetDataStore(GLOBAL_DATA_STORE_NAME);
		}

		public IPluginV2 GetPlugin(string pluginName)
		{
			IPluginV2 retVal = null;
			PluginData pluginData = _GetPluginData(pluginName);
			if (pluginData != null)
			{
				retVal = pluginData.plugin;
			}
			return retVal;
		}

		private PluginData _GetPluginData(string pluginName)
		{
			PluginData pluginData = null;
			if (pluginDatas_.ContainsKey(pluginName))
			{
				pluginData = pluginDatas_[pluginName];
			}
			return pluginData;
		}

		public IList<IPluginV2> GetChildPlugins(string parentPluginName)
		{
			// A null or empty name, and likewise an unknown one (GetPlugin gives null), lists the
			// top-level plugins.
			IPluginV2 parentPlugin = string.IsNullOrEmpty(parentPluginName) ? null : this.GetPlugin(parentPluginName);
			return _GetChildPlugins(parentPlugin);
		}

		/// <summary>
		/// If the plugin is a dialog plugin 
		/// it is shown automatically.
		/// </summary>
		/// <param name="pluginName">The name of the plugin</param>
		public bool ShowPluginIfDialog(string pluginName)
		{
			// The name must belong to a loaded plugin; pluginData is dereferenced without a check.
			PluginData pluginData = _GetPluginData(pluginName);
			bool isDialog = pluginData.plugin is PluginDialogBaseV2;
			
			if (isDialog)
			{
				pluginData.plugin.ShowPage();
			}

			return isDialog;
		}

		/// <summary>
		/// Every plugin on the selection path except the sender is told. A notice raised by a
		/// handler during this loop is dropped, not queued. A handler that throws ends the loop,
		/// and later notices are sent again.
		/// </summary>
		public void NotifyVisiblePluginsAboutDataChanged(IPluginV2 sender, object what)
		{
			if (isNotifyingDataChange_)
			{
				// Break the recursive loop
				return;
			}

			isNotifyingDataChange_ = true;

			try
			{
				foreach (PluginData pluginData in selectionPath_)
				{
					if (pluginData.plugin == sender)
					{
						continue;
					}
					pluginData.plugin.OnDataChanged(sender, what);
				}
			}
			finally
			{
				isNotifyingDataChange_ = false;
			}
		}

		public bool InvalidateVisiblePlugins()
		{
			bool noErrors = true;

			// Root to leaf. The first plugin that refuses stops the loop, and the plugins after it
			// are not asked.
			foreach (PluginData pluginData in selectionPath_)
			{
				noErrors = pluginData.plugin.InvalidateData();
				if (!noErrors)
				{
					break;
				}
			}

			return noErrors;
		}

		/// <summary>
		/// Hides all plugin pages which are currently selected, but are not part of 
		/// the new selected plugin's part. Then diplays all plugin pages needed to represent
		/// the newly selected plugin.
		/// Example: Suppose the currently visible plugins are Tab1, _Tab1Page1, _Page1Btn1. 
		/// Pressing the button whose plugin name is _Tab1Page2 will select the tab Tab1, 
		/// hide the page _Tab1Page1 and display the page _Tab1Page2 without doing anything
		/// related to _Page1Btn1.
		/// </summary>
		public bool SelectPlugin(string pluginName)
		{
			// A call made while a selection is running, e.g. from ShowPage, is queued behind it
			// and returns true at once. Processing stops at the first selection that is refused or
			// throws, and the selections still queued are dropped.
			pluginSelectOrder_.Add(pluginName);
			if (pluginSelectOrder_.Count > 1)
			{
				// Break the endless recursive loop
				return true;
			}

			bool selectionMade = false;

			try
			{
				while (pluginSelectOrder_.Count > 0)
				{
					string nextPluginToBeSelected = pluginSelectOrder_[0];
					selectionMade = _SelectPlugin_NonReentrant(nextPluginToBeSelected);
					pluginSelectOrder_.RemoveAt(0);

					if (!selectionMade)
					{
						break;
					}
				}
			}
			finally
			{
				pluginSelectOrder_.Clear();
			}

			return selectionMade;
		}

		/// <summary>
		/// The name must belong to a loaded plugin. The new path is shown and stored only if every
		/// deselected plugin agreed to invalidate.
		/// </summary>
		private bool _SelectPlugin_NonReentrant(string pluginName)
		{
			WorkflowTracker.Instance.Log("---Selecting plugin: " + pluginName + "---");

			PluginData pluginData = _GetPluginData(pluginName);
			IList<PluginData> pluginSelectionPath = _CreateSelectionPath(pluginData);
			int differingPositionIndex;
			bool isPluginSelected = _DeselectDifferingPlugins(selectionPath_, pluginSelectionPath, out differingPositionIndex);
			// With no differing position nothing was hidden or shown, so the path of the shown
			// plugins stays as it is (selecting a shown parent keeps its shown children on it).
			if (isPluginSelected && differingPositionIndex != -1)
			{
				_SelectPlugins(pluginSelectionPath, differingPositionIndex);
				selectionPath_ = pluginSelectionPath;
			}

			return isPluginSelected;
		}

		private void _SelectPlugin(PluginData pluginData)
		{
			IPluginV2 plugin = pluginData.plugin;
			plugin.ShowPage();
		}

		/// <summary>
		/// differingPosition: 0 when either path is empty; otherwise the first mismatch. Old
		/// [A,B,C] and new [A,D] give 1, so C and B are invalidated and hidden and D is shown. Old
		/// [A] and new [A,B] give 1, so only B is shown. With no mismatch and a new path no longer
		/// than the old one it stays -1, and nothing is hidden or shown.
		/// </summary>
		private bool _DeselectDifferingPlugins(IList<PluginData> oldPath, IList<PluginData> newPath, out int differingPosition)
		{
			int minPathNodes = Math.Min(oldPath.Count, newPath.Count);
			differingPosition = minPathNodes == 0 ? 0 : -1;
			int i;
			for (i = 0; i < minPathNodes; i++)
			{
				if (oldPath[i] != newPath[i])
				{
					differingPosition = i;
					break;
				}
			}

			bool pluginsInvalidated = true;
			if (differingPosition != -1)
			{
				// The selection paths differ at some point...
				pluginsInvalidated = _InvalidatePlugins(oldPath, differingPosition);
				if (pluginsInvalidated)
				{
					_GetDataAndHidePlugins(oldPath, differingPosition);
				}
			}
			else if (newPath.Count > oldPath.Count)
			{
				// Every node of the new selection path is contained in the old path
				// ergo nothing has to be deselected. The newly selected plugin is a
				// child node of the old selected plugin. Start invalidating using the
				// position where the old path ends.
				differingPosition = oldPath.Count;
			}

			return pluginsInvalidated;
		}

		private void _SelectPlugins(IList<PluginData> pluginPath, int startPosition)
		{
			if (startPosition == -1)
			{
				return;
			}

			for (int i = startPosition; i < pluginPath.Count; i++)
			{
				if (i == 0)
				{
					// Only index 0 switches the current store, that is, only when the top-level
					// plugin changes.
					currentDataStore_ = _CreateOrGetDataStore(pluginPath[i].plugin.GetName());
				}
				_SelectPlugin(pluginPath[i]);
			}
		}

		private IList<IPluginV2> _GetChildPlugins(IPluginV2 parentPlugin)
		{
			PluginData parentPluginData = parentPlugin != null ? _GetPluginData(parentPlugin.GetName()) : null;
			IList<IPluginV2> childSortedPlugins = new List<IPluginV2>();
			foreach (PluginData pluginData in sortedPluginDatas_)
			{
				if (pluginData.parentPluginData == parentPluginData)
				{
					childSortedPlugins.Add(pluginData.plugin);
				}
			}

			return childSortedPlugins;
		}

		private IList<PluginData> _CreateSelectionPath(PluginData pluginData)
		{
			IList<PluginData> pluginSelectionPath = new List<PluginData>();
			
			// ParentName links must not form a cycle, or this loop never ends.
			do
			{
				pluginSelectionPath.Insert(0, pluginData);
				pluginData = pluginData.parentPluginData;
			}while(pluginData != null);

			return pluginSelectionPath;
		}

		private bool _InvalidatePlugins(IList<PluginData> pluginPath, int differingPosition)
		{
			bool pluginsInvalidated = true;

			// Leaf first, down to differingPosition. On the first refusal the loop stops and
			// nothing is hidden.
			for (int i = pluginPath.Count - 1; i >= differingPosition; --i)
			{
				IPluginV2 plugin = pluginPath[i].plugin;
				if (!plugin.InvalidateData())
				{
					pluginsInvalidated = false;
					break;
				}
			}

			return pluginsInvalidated;
		}

		private void _GetDataAndHidePlugins(IList<PluginData> pluginPath, int differingPosition)
		{
			// Same range and order as the invalidation.
			for (int i = pluginPath.Count - 1; i >= differingPosition; --i)
			{
				IPluginV2 plugin = pluginPath[i].plugin;
				plugin.HidePage();
			}
		}

		private string _MakePluginConfigName(string pluginName)
		{
			return Path.Combine(@"..\..\Config", pluginName + @"\" + MANIFEST_FILE_NAME);
		}

		public void DiscoverPlugins()
		{
			SvLog oSvLog = new SvLog(MethodBase.GetCurrentMethod());

			try
			{
				// Every subfolder must contain plugin.config. A missing one makes the reader throw
				// before any plugin is loaded; the catch logs it, and the steps after the catch
				// run on an empty set.
				string[] pluginDirectories = Directory.GetDirectories(PLUGINS_ROOT_DIRECTORY);

			// Load profile configurations directly from the manifest files...

			string stringAccu = "<results>";
			// One result element per folder, in folder order, because result i is later paired
			// with pluginDirectories[i]. Manifest text is embedded as is, so an XML declaration
			// inside it stops the document from parsing.
			foreach (string loadPluginPath in pluginDirectories)
			{
				string pluginConfigPath = _GetPluginConfigurationPath(loadPluginPath);
				string pluginConfiguration = "";
				using (StreamReader readConfigFile = new StreamReader(pluginConfigPath, System.Text.Encoding.UTF8))
				{
					pluginConfiguration = readConfigFile.ReadToEnd();
				}

				if (pluginConfiguration.Length > 0)
				{
					stringAccu += "<result accepted=\"true\">";
					stringAccu += pluginConfiguration;
					stringAccu += "</result>";
				}
				else
				{
					// An empty manifest still gets an element, so the folder indices stay aligned.
					stringAccu += "<result accepted=\"true\" />";
				}
			}

			stringAccu += "</results>";

			XmlDocument docPluginConfigurations = new XmlDocument();
			docPluginConfigurations.InnerXml = stringAccu;

				// Load plugins...
				_SetPluginInfoToAndLoadPlugins(docPluginConfigurations, pluginDirectories);
			}
			catch (Exception ex)
			{
				for (Exception exception = ex; exception != null; exception = exception.InnerException)
				{
					oSvLog.svLogError(exception.GetType() + ": " + exception.Message);
					oSvLog.svLogError(exception.StackTrace);
				}
			}

			// These run even after a failed discovery. Parents must be linked before the data
			// stores are handed out, since each store is chosen by the top-level ancestor.
			_SetPropertyParentInChildPlugins();
			_InitPlugins();
			pluginsRead_ = true;
			// This order is what GetChildPlugins returns.
			sortedPluginDatas_.Sort(_PluginSorter);
		}

		private string _MakeGetPluginInfosCommand(string[] potentialPluginDirectories)
		{
			SvLog oSvLog = new SvLog(MethodBase.GetCurrentMethod());
			System.Text.StringBuilder sCommand = new System.Text.StringBuilder(0x1000);

			sCommand.Append("<commands>");

			oSvLog.svLogInfo("Discovering plugins ...");
			foreach(string pluginPath in potentialPluginDirectories)
			{
				oSvLog.svLogInfo("Discovering in directory \"" + pluginPath + "\" ...");
				if (_IsPluginDirectory(pluginPath))
				{
					string pluginConfigPath = _GetPluginConfigurationPath(pluginPath);
					sCommand.Append(PrinterDriver.MakeLoadProfileCommandString(pluginConfigPath));
				}
			}

			sCommand.Append("</commands>");
			return sCommand.ToString();
		}
		
		/// <summary>
		/// Returns null when loading fails or the class does not implement IPluginV2. On failure
		/// the assembly's types and interfaces are logged to help match ClassName.
		/// </summary>
		private IPluginV2 _LoadPluginAssembly(string pluginPath, string className)
		{
			SvLog oSvLog = new SvLog(MethodBase.GetCurrentMethod());
			oSvLog.svLogScope();
			IPluginV2 plugin = null;
			Assembly assembly = null;

			try
			{
				assembly = Assembly.LoadFile(pluginPath);
				// throwOnError is true, so a wrong ClassName reaches the catch.
				Type assemblyType = assembly.GetType(className, true);
				object assemblyInstance = assembly.CreateInstance(assemblyType.FullName);
				if (assemblyInstance is IPluginV2)
				{
					plugin = assemblyInstance as IPluginV2;
				}
			}
			catch(Exception ex)
			{
				oSvLog.svLogError(ex.GetType() + ": " + ex.Message);
				if (assembly != null)
				{
					foreach (Type type in assembly.GetTypes())
					{
						oSvLog.svLogInfo(string.Format("Found type: {0}: {1}", type.UnderlyingSystemType, type.FullName));
						if (type.IsClass)
						{
							foreach(Type interfaceType in type.GetInterfaces())
							{
								oSvLog.svLogInfo(string.Format("Found interface: {0}", interfaceType.FullName));
							}
						}
					}
				}
			}
			return plugin;
		}
		
		private bool _IsPluginDirectory(string pluginDirectory)
		{
			string metaDataPath = _GetPluginConfigurationPath(pluginDirectory);
			return File.Exists(metaDataPath);
		}

		private void _SetPluginInfoToAndLoadPlugins(XmlNode docPluginConfigurations, string[] pluginDirectories)
		{
			SvLog oSvLog = new SvLog(MethodBase.GetCurrentMethod());

			System.Xml.XmlNodeList listNodes = docPluginConfigurations.SelectNodes("/results/result");
			Dictionary<string, bool> loadedPlugins = new Dictionary<string, bool>();
			int pluginDirectoryIndex = 0;

			foreach (XmlNode item in listNodes)
			{
				// This runs outside the try, so a manifest that fails to deserialize ends the
				// whole loop and lands in DiscoverPlugins' catch. The index advances once per
				// result to stay paired with its folder.
				PluginConfig config = PluginConfig.CreateFromXml(item.FirstChild, pluginDirectories[pluginDirectoryIndex]);
				++pluginDirectoryIndex;

				XmlAttribute resultAttribute = item.Attributes["accepted"];
				if (resultAttribute != null && WELVIVO.StringTools.IsEqualNoCase(resultAttribute.Value, "true"))
				{
					// result attribute is set to "true" so read all informations from profile
					try
					{
						PluginData currentPluginData = new PluginData();
						IPluginV2 plugin = _LoadPluginAssembly(Path.Combine(config.PluginDirectory, config.DllName), config.ClassName);
						if (plugin != null)
						{
							// attach plugin configurations to an instance representing a plugin
							plugin.Config = config;

							currentPluginData.plugin = plugin;
							sortedPluginDatas_.Add(currentPluginData);
							string pluginName = currentPluginData.plugin.GetName();
							pluginDatas_[pluginName] = currentPluginData;
							// PluginName must be unique: a repeat makes Add throw after the
							// entries above are made, and the catch logs it as a load error.
							loadedPlugins.Add(pluginName, true);
							oSvLog.svLogInfo("Plugin discovered: " + config.DisplayName);
						}
					}
					catch (Exception ex)
					{
						oSvLog.svLogError("Error loading plugin: " + config.DisplayName);
						continue;
					}
				}
				else
				{
					oSvLog.svLogError("Error with plugin configuration of: " + config.DisplayName);
					continue;
				}
			}
		}

		private string _GetPluginConfigurationPath(string pluginDirectory)
		{
			return Path.Combine(pluginDirectory, MANIFEST_FILE_NAME);
		}

		private void _SetPropertyParentInChildPlugins()
		{
			foreach (PluginData itemPlugin in sortedPluginDatas_)
			{ 
				// A ParentName naming no loaded plugin leaves the entry top-level. ContainsKey
				// throws on null, so a manifest needs a ParentName element, left empty for a
				// top-level plugin.
				if (pluginDatas_.ContainsKey(itemPlugin.plugin.Config.ParentName))
				{
					itemPlugin.parentPluginData = pluginDatas_[itemPlugin.plugin.Config.ParentName];
				}
			}
		}

		private void _InitPlugins()
		{
			// All plugins of one tree share the store of their top-level plugin; this is the same
			// store _SelectPlugins makes current.
			foreach (PluginData pluginData in sortedPluginDatas_)
			{
				// Each plugin uses the data store of its top level plugin.

				SharedDataStore dataStore = _CreateOrGetDataStore(_GetTopLevelPlugin(pluginData).plugin.GetName());
				pluginData.plugin.SetDataStore(dataStore);
			}
		}

		private PluginData _GetTopLevelPlugin(PluginData pluginData)
		{
			while (pluginData.parentPluginData != null)
			{
				pluginData = pluginData.parentPluginData;
			}

			return pluginData;
		}

		/// <summary>
		/// "GLOBAL" shares this map with plugin names, so a top-level plugin of that name would
		/// share the global store.
		/// </summary>
		private SharedDataStore _CreateOrGetDataStore(string pluginName)
		{
			SharedDataStore pluginDataStore;
			
			if (!pluginsDataStore_.TryGet<SharedDataStore>(pluginName, out pluginDataStore))
			{
				pluginDataStore = new SharedDataStore();
				pluginsDataStore_.Set(pluginName, pluginDataStore);
			}

			return pluginDataStore;
		}

		/// <summary>
		/// Order first, then ClassName: Order 1 sorts before 2, and with equal Order "APage" sorts
		/// before "BPage".
		/// </summary>
		private static int _PluginSorter(PluginData x, PluginData y)
		{
			int order = x.plugin.Config.Order - y.plugin.Config.Order;
			if (order == 0)
			{
				order = string.Compare(x.plugin.Config.ClassName, y.plugin.Config.ClassName);
			}

			return order;
		}

	}
}

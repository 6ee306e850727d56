/*
 * Holds one plugin's manifest settings, which XmlSerializer fills from an XML node, plus the
 * plugin directory passed alongside that node. Questions about whether a hardware type is visible
 * or enabled go to a SupportedHardwareTypes object. That object is built from the visible and
 * enabled type lists on the first query and then reused, and each answer is logged to
 * WorkflowTracker.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using WELVIVO;
using WelviVik.Logging;

namespace CalbeTix
{
	[Serializable]
	public class PluginConfig
	{
		[NonSerialized]
		private string pluginDirectory_;

		[NonSerialized]
		private SupportedHardwareTypes supportedHardwareTypes_;

		public static PluginConfig CreateFromXml(XmlNode nodePluginConfig, string pluginDirectory)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(PluginConfig));
			PluginConfig config = serializer.Deserialize(new XmlNodeReader(nodePluginConfig)) as PluginConfig;
			// The directory is not part of the XML, so it is set after deserializing.
			config.pluginDirectory_ = pluginDirectory;

			return config;
		}

		public string PluginDirectory
		{
			get { return pluginDirectory_; }
		}

		[XmlElement("PluginName")]
		public string PluginName { get; set; }

		[XmlElement("DisplayName")]
		public string DisplayName { get; set; }

		[XmlElement("ParentName")]
		public string ParentName { get; set; }

		[XmlElement("LayoutType")]
		public string LayoutType { get; set; }

		[XmlElement("Order")]
		public int Order { get; set; }

		[XmlElement("DllName")]
		public string DllName { get; set; }

		[XmlElement("ClassName")]
		public string ClassName { get; set; }

		[XmlArray("InterfaceVersions")]
		public List<string> InterfaceVersions { get; set; }

		[XmlArray("EnabledHardwareTypes")]
		[XmlArrayItem("EnabledHardwareType")]
		public string[] EnabledHardwareTypes { get; set; }

		[XmlArray("VisibleHardwareTypes")]
		[XmlArrayItem("VisibleHardwareType")]
		public string[] VisibleHardwareTypes { get; set; }

		[XmlElement("NeedsSelectedHardwareType")]
		public bool NeedsSelectedHardwareType { get; set; }

		[XmlElement("ModalDialog")]
		public bool IsModalDialog { get; set; }

		internal bool IsHardwareTypeVisible(string hardwareType)
		{
			bool isVisible = true;

			// With no EnabledHardwareTypes list every hardware type counts as visible, even an
			// empty one, and NeedsSelectedHardwareType is not consulted.
			if (this.EnabledHardwareTypes != null)
			{
				isVisible = _SupportedHardwareTypesInstance().IsVisible(hardwareType);
				// A null or empty type means none is selected, so a plugin that needs one is
				// hidden here, and disabled below, whatever the lists say.
				if (string.IsNullOrEmpty(hardwareType))
				{
					isVisible &= !NeedsSelectedHardwareType;
				}
			}

			WorkflowTracker.Instance.Log("PluginConfig: IsHardwareTypeVisible (" + hardwareType + "): " + (isVisible ? "true" : "false")); 
			return isVisible;
		}

		internal bool IsHardwareTypeEnabled(string hardwareType)
		{
			bool isEnabled = _SupportedHardwareTypesInstance().IsEnabled(hardwareType);
			if (string.IsNullOrEmpty(hardwareType))
			{
				isEnabled &= !NeedsSelectedHardwareType;
			}

			WorkflowTracker.Instance.Log("PluginConfig: IsHardwareTypeEnabled (" + hardwareType + "): " + (isEnabled ? "true" : "false")); 
			return isEnabled;
		}
		
		private string[] _GetArrayLC(string[] array)
		{
			int size = array != null ? array.Length : 0;
			string[] retVal = new string[size];

			for (int i = 0; i < size; ++i)
			{
				retVal[i] = array[i].ToLower();
			}

			return retVal;
		}

		private SupportedHardwareTypes _SupportedHardwareTypesInstance()
		{
			// Built on the first query and then reused, so replacing either array property after
			// that does not reach it.
			if (supportedHardwareTypes_ == null)
			{
				supportedHardwareTypes_ = new SupportedHardwareTypes(VisibleHardwareTypes, EnabledHardwareTypes);
			}

			return supportedHardwareTypes_;
		}
	}
}

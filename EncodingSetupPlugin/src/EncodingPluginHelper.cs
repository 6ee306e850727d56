/*
 * Builds plugin and format-template file names from a bare name and recovers the name by stripping
 * a three-character prefix.
 */
namespace EncodingSetupPlugin
{
	using WelviVik.Settings;

	using System.IO;
	internal class EncodingPluginHelper
	{

		public static string GetPluginDir(string pluginName)
		{
			string common_encoding_path = Preferences.Instance.CommonEncodingDir;
			return Path.Combine(common_encoding_path, pluginName);
		}

		public static string GetPluginPath(string pluginName)
		{
			return Path.Combine(GetPluginDir(pluginName), "pi_" + pluginName + ".dll");
		}

		public static string GetPluginName(string pluginPath)
		{
			// Drops the "pi_" prefix from the file name, so "pi_foo.dll" gives "foo"; names
			// shorter than three characters throw.
			return Path.GetFileNameWithoutExtension(pluginPath).Substring(3);
		}

		public static string GetFormatTemplateFileName(string formatTemplateName)
		{
			return "ft_" + formatTemplateName + ".xml";
		}

		public static string GetFormatTemplateName(string formatTemplatePath)
		{
			// Drops the "ft_" prefix, so "ft_bar.xml" gives "bar".
			return Path.GetFileNameWithoutExtension(formatTemplatePath).Substring(3);
		}
	}
}

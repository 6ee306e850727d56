// Stand-in for the installers of ACEF encoder plug-ins (run by stubs/install.sh): copies each built
// stand-in plug-in FOLDER/pi_<name>.dll to Preferences.CommonEncodingDir/<name>/pi_<name>.dll, as a
// new file: a running program that has the old one loaded keeps its copy.
// Usage: mono InstallEncoders.exe FOLDER
using System;
using System.IO;
using WelviVik.Settings;

class InstallEncoders
{
    static void Main(string[] args)
    {
        string encodingDir = Preferences.Instance.CommonEncodingDir.Replace('\\', Path.DirectorySeparatorChar);
        foreach (string plugin in Directory.GetFiles(args[0], "pi_*.dll"))
        {
            string name = Path.GetFileNameWithoutExtension(plugin).Substring(3);
            string target = Path.Combine(encodingDir, name, Path.GetFileName(plugin));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Delete(target);
            File.Copy(plugin, target);
            Console.WriteLine("encoder plug-in: " + target);
        }
    }
}

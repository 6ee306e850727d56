// Stand-in for the installers of ACEF encoder plug-ins (run by stubs/install.sh): copies each built
// stand-in plug-in FOLDER/pi_<name>.dll to Preferences.CommonEncodingDir/<name>/pi_<name>.dll.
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
            Directory.CreateDirectory(Path.Combine(encodingDir, name));
            File.Copy(plugin, Path.Combine(encodingDir, name, Path.GetFileName(plugin)), true);
            Console.WriteLine("encoder plug-in: " + Path.Combine(encodingDir, name, Path.GetFileName(plugin)));
        }
    }
}

// Stand-in for the product's installer (run by stubs/install.sh): writes the registry value that
// PrinterDriver.GetInstallationDirectory reads, creates the driver's data folder with the seed
// global_options.xml, the text table texts.xml in Preferences.CommonDriverDir, where Program reads
// it (each only when missing), and Preferences.LogDir.
// Usage: mono Install.exe ROOT SEED_FOLDER
using System;
using System.IO;
using Microsoft.Win32;
using WelviVik.Driver;
using WelviVik.Settings;

class Install
{
    static string UnixPath(string path)
    {
        return path.Replace('\\', Path.DirectorySeparatorChar);
    }

    static void Main(string[] args)
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PrinterDriver.REGISTRY_32_INSTALLATION_KEY))
        {
            key.SetValue(PrinterDriver.REGISTRY_INSTALLATION_VALUE, args[0]);
        }
        string common = UnixPath(Preferences.Instance.CommonDriverDir);
        string data = Environment.GetEnvironmentVariable("ADMINCENTER_DRIVER_DATA");
        data = string.IsNullOrEmpty(data) ? common : UnixPath(data);
        Directory.CreateDirectory(UnixPath(Preferences.Instance.LogDir));
        foreach (string target in new string[] { Path.Combine(data, "global_options.xml"), Path.Combine(common, "texts.xml") })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (!File.Exists(target))
            {
                File.Copy(Path.Combine(args[1], Path.GetFileName(target)), target);
            }
        }
        Console.WriteLine("installed: " + args[0] + ", driver data: " + data + ", log: " + UnixPath(Preferences.Instance.LogDir));
    }
}

// Stand-in for the product's installer (run by stubs/install.sh): writes the registry value that
// PrinterDriver.GetInstallationDirectory reads, creates the driver's data folder with the seed
// global_options.xml and texts.xml (only when missing) and Preferences.LogDir.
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
        string data = Environment.GetEnvironmentVariable("ADMINCENTER_DRIVER_DATA");
        data = UnixPath(string.IsNullOrEmpty(data) ? Preferences.Instance.CommonDriverDir : data);
        Directory.CreateDirectory(data);
        Directory.CreateDirectory(UnixPath(Preferences.Instance.LogDir));
        foreach (string name in new string[] { "global_options.xml", "texts.xml" })
        {
            if (!File.Exists(Path.Combine(data, name)))
            {
                File.Copy(Path.Combine(args[1], name), Path.Combine(data, name));
            }
        }
        Console.WriteLine("installed: " + args[0] + ", driver data: " + data + ", log: " + UnixPath(Preferences.Instance.LogDir));
    }
}

// Stand-in for the driver's main process, "Printer Driver\dmp.exe": the program reads only its file
// version (PrinterDriver.GetDriverVersion, the driver's get_driver_version).
using System.Reflection;

[assembly: AssemblyVersion("5.2.0.0")]
[assembly: AssemblyFileVersion("5.2.0.0")]

class Dmp
{
    static void Main()
    {
        System.Console.WriteLine("dmp stand-in " + typeof(Dmp).Assembly.GetName().Version);
    }
}

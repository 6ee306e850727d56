// Stand-in for "Printer Driver/DriverInst.exe", the device-driver (INF) installer that
// DriverInstallationDialog runs with one -i"<INF identifier>" per driver. It "installs" each
// driver by recording its identifier in installed_drivers.txt in its base directory and returns the
// installer's exit codes (WELVIVO.Common.ge_driver_inst): 0 when all are installed, 668100 for a
// bad command line (no identifier, or an argument that is no -i), 668190 + n when the n-th
// identifier (0-based) is empty. Off Windows the system keeps only the low 8 bits of an exit code.
using System;
using System.Collections.Generic;
using System.IO;

class DriverInst
{
    static int Main(string[] args)
    {
        List<string> identifiers = new List<string>();
        foreach (string arg in args)
        {
            if (!arg.StartsWith("-i"))
                return 668100;
            identifiers.Add(arg.Substring(2).Trim('"'));
        }
        if (identifiers.Count == 0)
            return 668100;
        for (int i = 0; i < identifiers.Count; ++i)
            if (identifiers[i].Trim().Length == 0)
                return 668190 + i;
        File.AppendAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installed_drivers.txt"), identifiers);
        return 0;
    }
}

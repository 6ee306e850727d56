#!/bin/sh
# Stand-in installation of the product's installed parts (shared/DESIGN.md, "Stand-ins"):
#   ROOT/Printer Driver/dmp.exe (a tiny assembly; only its file version is read),
#   ROOT/Printer Driver/DriverInst.exe (the device-driver installer, install/DriverInst.cs),
#   the HKLM registry value PrinterDriver.GetInstallationDirectory reads (= ROOT; Mono's registry),
#   the driver's data folder (ADMINCENTER_DRIVER_DATA, else Preferences.CommonDriverDir) with the
#   seed global_options.xml, Preferences.CommonDriverDir with the seed texts.xml (each when missing),
#   and Preferences.LogDir.
# Needs the built out/ (WelviVik.dll). Usage: stubs/install.sh [ROOT]   (default ROOT: out/installation)
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
out=$(dirname "$stubs")/out
root=${1:-$out/installation}
mkdir -p "$root/Printer Driver"
root=$(cd "$root" && pwd)
mcs -nologo -out:"$root/Printer Driver/dmp.exe" "$stubs/install/dmp.cs"
mcs -nologo -out:"$root/Printer Driver/DriverInst.exe" "$stubs/install/DriverInst.cs"
mcs -nologo -r:"$out/WelviVik.dll" -out:"$out/StandInInstall.exe" "$stubs/install/Install.cs"
mono "$out/StandInInstall.exe" "$root" "$stubs/Driver/seed"
# The stand-in ACEF encoder plug-ins (EncodingSetupPlugin): out/acef/pi_<name>.dll into Preferences.CommonEncodingDir/<name>/.
mcs -nologo -r:"$out/WelviVik.dll" -out:"$out/StandInInstallEncoders.exe" "$stubs/install/InstallEncoders.cs"
mono "$out/StandInInstallEncoders.exe" "$out/acef"

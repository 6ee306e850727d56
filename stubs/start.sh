#!/usr/bin/env bash
# Starts AdminCenter.exe under Mono against the stand-ins: builds what is missing, lays out the
# stand-in installation (stubs/install.sh), then runs the program with the given arguments
# (an address for a remote start).
set -euo pipefail
cd "$(dirname "$0")/.."
[ -f out/AdminCenter.exe ] || dotnet build AdminCenter.sln
bash stubs/install.sh
export MONO_IOMAP=all
exec mono out/AdminCenter.exe "$@"

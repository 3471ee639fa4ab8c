#!/usr/bin/env bash
# Starts XPizeSettings on the Windows stand-ins, in the current folder: builds the app and the
# stand-in libraries, seeds the profile's registry, runs it with mono.
# Headless: xvfb-run -a bash stubs/start.sh
set -euo pipefail
top="$(cd "$(dirname "$0")/.." && pwd)"
bash "$top/stubs/build.sh"
bash "$top/stubs/profile.sh"
dotnet build "$top/src" -nologo -v q
export LD_LIBRARY_PATH="$top/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all
exec mono "$top/src/bin/Debug/net48/XPizeSettings.exe"

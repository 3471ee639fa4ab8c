#!/usr/bin/env bash
# Builds and runs the tests on the Windows stand-ins, headless, in a fresh profile of their own.
set -euo pipefail
top="$(cd "$(dirname "$0")/.." && pwd)"
bash "$top/stubs/build.sh"
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$(mktemp -d)"
export HOME DESKTOP_STATE="$HOME/desktop.state" MONO_REGISTRY_PATH="$HOME/registry" LD_LIBRARY_PATH="$top/stubs/lib" MONO_IOMAP=all
bash "$top/stubs/profile.sh"
xvfb-run -a bash -c 'openbox & exec dotnet test "$0"' "$top/tests/XPizeSettings.Tests"

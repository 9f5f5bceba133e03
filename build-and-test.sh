#!/usr/bin/env bash
# Builds every project of the solution and runs all tests under Mono, inside Xvfb for the forms.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build sdms.slnx -nologo -v q
export MONO_IOMAP=all temp="${TMPDIR:-/tmp}" LANG=C.UTF-8
# The tests keep the program's settings, profiles and logs in a folder of their own.
home="$(mktemp -d)"
trap 'rm -rf "$home"' EXIT
export XDG_CONFIG_HOME="$home/config" XDG_DATA_HOME="$home/data"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow

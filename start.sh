#!/usr/bin/env bash
# Builds, then starts the program beside the account server stand-in (stubs/AccountServer), which
# keeps its users in ~/.sdms-account-server; under xvfb-run where there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build sdms.slnx -nologo -v q
mono stubs/AccountServer/bin/Debug/net48/AccountServer.exe "${SDMS_ACCOUNT_DATA:-$HOME/.sdms-account-server}" &
server=$!
trap 'kill $server' EXIT
cd sdmsV2/bin/Debug/net48
export MONO_IOMAP=all temp="${TMPDIR:-/tmp}" LANG=C.UTF-8
if [ -n "${DISPLAY:-}" ]; then mono sdmsV2.exe; else xvfb-run -a mono sdmsV2.exe; fi

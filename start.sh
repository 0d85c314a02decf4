#!/bin/bash
# Starts IxreNex.WF with its stand-ins: the SAT stand-in on 127.0.0.1:8787, the browser engine, the
# WinINet library and the desktop shell. Usage: ./start.sh COMPANY-GUID (see stubs/ADD/companies.csv).
# Build first with: dotnet build tests -c Release
root=$(cd "$(dirname "$0")" && pwd)
mono "$root/stubs/SAT/bin/Release/net48/SAT.exe" 8787 "$root/stubs/SAT/data" &
sat=$!
trap 'kill $sat' EXIT
export MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit PATH="$root/stubs/shell:$PATH"
if [ -n "$DISPLAY" ]; then
    mono "$root/src/bin/Release/net48/IxreNex.WF.exe" "$@"
else
    xvfb-run -a mono "$root/src/bin/Release/net48/IxreNex.WF.exe" "$@"
fi

#!/usr/bin/env bash
# Starts TRACES as a calling program does: ./start.sh "<the '~'-separated argument>" (DISPLAY must name an X display).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/TRACES.csproj" -c Release -nologo -v q
# Stand-in for regedit: frmTRACES_Load would otherwise shell-execute json.reg, which Mono can't do.
csharp -s "$root/stubs/regedit/regedit.cs" "$root/002_TRACES/json.reg"
export LANG=en_IN.UTF-8 MONO_IOMAP=all
exec mono "$root/bin/Release/net48/TRACES.exe" "$1"

#!/usr/bin/env bash
# Builds everything and runs the tests under Mono, on an Xvfb display of their own.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/tests/TRACES.Tests" -c Release -nologo -v q
csharp -s "$root/stubs/regedit/regedit.cs" "$root/TRACES/json.reg"
Xvfb :77 -screen 0 1024x768x24 >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb' EXIT
export DISPLAY=:77 LANG=en_IN.UTF-8 MONO_IOMAP=all
cd "$root/tests/TRACES.Tests/bin/Release/net48"
timeout 3600 mono xunit.console.exe TRACES.Tests.exe -parallel none -noshadow

#!/usr/bin/env bash
# Builds the program, the tests and the stand-in servers, starts the servers, runs the tests under
# Mono inside a virtual display and prints "N passed, N failed". Run from the repository root: bash tests/IntelligentPlanning.Tests/run.sh
set -u
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q IntelligentPlanning.Tests.csproj || exit 1
dotnet build -c Release -nologo -v q ../../stubs/Servers/Servers.csproj || exit 1
# Other ports may be given for side-by-side runs: PLATFORM_URL=http://127.0.0.1:N/ PLAN_URL=...
export PLATFORM_URL=${PLATFORM_URL:-http://127.0.0.1:8081/} PLAN_URL=${PLAN_URL:-http://127.0.0.1:8082/}
dotnet ../../stubs/Servers/bin/Release/net10.0/Servers.dll "$PLATFORM_URL" "$PLAN_URL" > /dev/null &
servers=$!
trap 'kill $servers; rm -rf "$work"' EXIT
work=$(mktemp -d)
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
out=$PWD/bin/Release/net48
rm -f "$out/results.xml"
# The program's registry settings (under $HOME/.mono) start empty.
HOME="$work" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x900x24" mono "$runner" "$out/IntelligentPlanning.Tests.dll" -noshadow -parallel none -xml "$out/results.xml"
rc=$?
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
except Exception:
    print("0 passed, 1 failed")
PY
exit $rc

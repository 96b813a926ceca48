#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/PhotoChemCAD.Tests.csproj -nologo -v q
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp -d)
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/PhotoChemCAD.Tests.dll -parallel none -xml "$out/results.xml" "$@" || status=$?
total=$(grep -o 'total="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
echo "$((total - failed)) passed, $failed failed"
exit $status

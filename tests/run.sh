#!/usr/bin/env bash
# Builds everything, starts the SQL Server stand-in on the test data, runs the xunit tests under
# Mono and Xvfb, and prints the totals as "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export LANG=es_MX.UTF-8 MONO_IOMAP=all
dotnet build tests/Constancias_SIAE.Tests/Constancias_SIAE.Tests.csproj -nologo -v q || exit 1
dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q || exit 1
bash tests/data/fill.sh || exit 1
bash stubs/SqlServer/start.sh .run/*.sql || exit 1
trap 'bash stubs/SqlServer/start.sh stop' EXIT
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
xvfb-run -a mono "$runner" tests/Constancias_SIAE.Tests/bin/Debug/net48/Constancias_SIAE.Tests.dll -parallel none 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
total=$(grep -o 'Total: [0-9]*' "$out" | awk '{print $2}'); failed=$(grep -o 'Failed: [0-9]*' "$out" | awk '{print $2}')
errors=$(grep -o 'Errors: [0-9]*' "$out" | awk '{print $2}'); skipped=$(grep -o 'Skipped: [0-9]*' "$out" | awk '{print $2}')
echo "$(( ${total:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
rm -f "$out"
[ -n "$total" ] && [ "$rc" -eq 0 ]

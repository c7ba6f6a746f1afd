#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run, since
# some tests open Windows Forms). The last line reads "P passed, F failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DrabeTia.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
out=$(mktemp)
timeout 1500 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/DrabeTia.Tests.dll -noshadow "$@" 2>&1 | tee "$out"
status=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out" | tail -1)
rm -f "$out"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]

#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run, since
# some tests open Windows Forms). The last line reads "P passed, F failed".
# The audio engine's tests, which time playback, run in a process of their own, first: in the
# process of the program's tests, once a program domain has opened a job they stall.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DrabeTia.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
# Windows Forms of several threads and program domains share libX11 in one process: without the
# X input method and with the test collections one after another, its event filter does not crash.
export MONO_WINFORMS_XIM_STYLE=disabled
passed=0; failed=0; result=0
for part in "-namespace DrabeTia.Tests.Audio" "-nonamespace DrabeTia.Tests.Audio"; do
    out=$(mktemp)
    timeout 1500 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/DrabeTia.Tests.dll -noshadow -parallel none $part "$@" 2>&1 | tee "$out"
    status=${PIPESTATUS[0]}
    line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out" | tail -1)
    rm -f "$out"
    if [ -z "$line" ]; then
        # No summary: the run ended early, or the arguments given leave no test in this part.
        [ "$status" -eq 0 ] || { failed=$((failed + 1)); result=1; }
        continue
    fi
    total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
    errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
    fails=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
    skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
    passed=$((passed + total - fails - errors - skipped))
    failed=$((failed + fails + errors))
    [ "$status" -eq 0 ] || result=1
done
echo "$passed passed, $failed failed"
[ "$result" -eq 0 ] && [ "$failed" -eq 0 ]

#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run, since
# some tests open Windows Forms). The last line reads "P passed, F failed".
# The audio engine's tests, which time playback, run in a process of their own, first: in the
# process of the program's tests, once a program domain has opened a job they stall. Each class
# that starts the program (ProgramHost.Start) runs in a process of its own too: Mono grows
# unsteady with many program domains in one process.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DrabeTia.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
# Windows Forms of several threads and program domains share libX11 in one process: without the
# X input method and with the test collections one after another, its event filter does not crash.
export MONO_WINFORMS_XIM_STYLE=disabled
programs=$(for f in $(grep -rl --include='*Tests.cs' 'ProgramHost.Start(' tests/DrabeTia.Tests); do
    echo "$(grep -m1 -oP '^namespace \K[\w.]+' "$f").$(grep -m1 -oP 'public class \K\w+' "$f")"
done)
parts=("-namespace DrabeTia.Tests.Audio")
rest="-nonamespace DrabeTia.Tests.Audio"
for class in $programs; do
    parts+=("-class $class")
    rest="$rest -noclass $class"
done
parts+=("$rest")
# Filters given on the command line (e.g. -class X) choose the tests: one process runs them.
[ $# -eq 0 ] || parts=("")
passed=0; failed=0; result=0
for part in "${parts[@]}"; do
    # A class that starts the program and fails is run once more (the program under Xvfb is
    # timing-bound); its second run counts.
    for attempt in 1 2; do
        out=$(mktemp)
        timeout 600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/DrabeTia.Tests.dll -noshadow -parallel none $part "$@" 2>&1 | tee "$out"
        status=${PIPESTATUS[0]}
        line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out" | tail -1)
        rm -f "$out"
        [ "$status" -ne 0 ] && [[ "$part" == -class* ]] && [ "$attempt" -eq 1 ] || break
        echo "Running $part once more"
    done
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

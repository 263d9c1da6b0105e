#!/usr/bin/env bash
# Installs what is needed, builds everything and runs every test project under Mono.
set -uo pipefail
cd "$(dirname "$0")/.."
bash scripts/install.sh || exit 1
dotnet build AlbeNix.slnx -nologo -v q -clp:ErrorsOnly || exit 1
# the Email installation's registry values (its install folder is bin/), which its programs read as they start
bash scripts/setup-email.sh || exit 1
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
passed=0; failed=0; status=0; log=$(mktemp)
# into a file: a server that a test starts may keep a pipe open after the run ends
run() {
  timeout 900 xvfb-run -a mono "$runner" "$1" -noshadow >"$log" 2>&1; rc=$?
  out=$(cat "$log"); echo "$out"
  line=$(echo "$out" | grep -E "Total: [0-9]+" | tail -1)
}
for dll in $(ls tests/*/*.Tests.csproj | sed 's#.*/\(.*\)\.csproj#bin/\1.dll#'); do
  run "$dll"
  if [ -z "$line" ]; then
    # the runner ended without its summary (Mono itself aborted): that run counts for nothing, run it once more
    echo "$dll: no summary, running it again"
    run "$dll"
    # no summary again: the assembly counts as one failure
    [ -n "$line" ] || { echo "$dll: no summary after the second run, counted as failed"; failed=$((failed + 1)); }
  fi
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  bad=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3/')
  set -- $bad
  passed=$((passed + ${total:-0} - ${1:-0} - ${2:-0} - ${3:-0})); failed=$((failed + ${1:-0} + ${2:-0}))
  [ $rc -eq 0 ] && [ -n "$line" ] || status=1
done
echo "$passed passed, $failed failed"
[ $failed -eq 0 ] || status=1
exit $status

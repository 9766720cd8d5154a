#!/usr/bin/env bash
# Installs what is missing, builds the site and runs its tests (under Mono); ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
scripts/setup.sh || exit 1
log=$(mktemp)
dotnet test tests/SaralTDS.Tests/SaralTDS.Tests.csproj 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
summary=$(grep -E "Failed: +[0-9]+, Passed: +[0-9]+" "$log" | tail -1)
rm -f "$log"
[ -n "$summary" ] || { echo "no test ran"; exit 1; }
failed=$(sed -E 's/.*Failed: +([0-9]+),.*/\1/' <<<"$summary")
passed=$(sed -E 's/.*Passed: +([0-9]+),.*/\1/' <<<"$summary")
# a run that ends early can still say "Passed!": every test found must have run
found=$(dotnet test tests/SaralTDS.Tests/SaralTDS.Tests.csproj --no-build --list-tests 2>/dev/null | grep -c "^    SaralTDSTests\.")
if [ $((passed + failed)) -ne "$found" ]; then
    echo "only $((passed + failed)) of the $found tests ran"
    failed=$((found - passed))
    status=1
fi
echo "$passed passed, $failed failed"
exit $status

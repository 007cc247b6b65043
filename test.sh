#!/bin/bash
# Builds the program and its tests, starts PostgreSQL and the SQL Server stand-in, loads db/ and
# stubs/K3/ into fresh databases, and runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PayM.Tests.csproj -o out/tests -v:q -nologo
stubs/SqlServer/start.sh
stubs/SqlServer/load.sh --fresh
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:97
    Xvfb $DISPLAY -screen 0 1280x1024x24 >/dev/null 2>&1 &
    XVFB=$!
    trap 'kill $XVFB 2>/dev/null || true' EXIT
    sleep 1
fi
export MONO_IOMAP=all
set +e
timeout 2400 mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe out/tests/PayM.Tests.dll -parallel none -noshadow | tee out/tests.log
RC=${PIPESTATUS[0]}
set -e
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' out/tests.log | awk -F'[:,] *' '{ print "tests: " $2-$4-$6 " passed, " $4+$6 " failed" }'
exit $RC

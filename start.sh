#!/bin/bash
# Starts the program: PostgreSQL and the SQL Server stand-in when they are not running, db/ and
# stubs/K3/ loaded into empty databases, then PayM.exe under Mono. Optional argument: the user.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/PayM.csproj -o out/app -v:q -nologo
stubs/SqlServer/start.sh
stubs/SqlServer/load.sh
export MONO_IOMAP=all
cd out/app && exec mono PayM.exe "$@"

#!/bin/bash
# Starts the program: PostgreSQL and the SQL Server stand-in when they are not running, db/ and
# stubs/K3/ loaded into empty databases, then PayM.exe under Mono. Optional argument: the user.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/PayM.csproj -o out/app -v:q -nologo
stubs/SqlServer/start.sh
if [ "$(PGPASSWORD=postgres psql -h 127.0.0.1 -U postgres -d paym -tAc "select count(*) from information_schema.tables where table_schema = 'paym'")" = "0" ]; then
    stubs/SqlServer/load.sh
fi
export MONO_IOMAP=all
cd out/app && exec mono PayM.exe "$@"

#!/usr/bin/env bash
# Stand-in for SQL Server (a server that can't be had here), translating to PostgreSQL.
# Loads T-SQL scripts (split on GO lines, like sqlcmd) through the stand-in's loader. Each SQL Server
# database (catalog) is one PostgreSQL schema.
#   load.sh [--fresh]                  empty the catalogs k3 and paym, then load stubs/K3/*.sql into k3
#                                      and db/*.sql into paym (file-name order)
#   load.sh CATALOG file.sql [...]     run the given scripts into CATALOG
#   load.sh --reset-catalog CATALOG    drop and recreate one catalog
#   load.sh --reset                    drop and recreate the whole PostgreSQL database
# Needs PostgreSQL up (start.sh does that); exits non-zero if any batch failed (the failures are printed).
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
DLL="$HERE/bin/Release/net10.0/SqlServer.dll"
if [ ! -f "$DLL" ] || [ -n "$(find "$HERE" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' -o -name '*.json' \) -newer "$DLL")" ]; then
  dotnet build "$HERE/SqlServer.csproj" -c Release -nologo -v q >/dev/null
fi
run() { dotnet "$DLL" "$@"; }
case "${1:---fresh}" in
  --fresh)
    run --reset-catalog k3
    run --reset-catalog paym
    rc=0
    run --load k3 $(ls "$ROOT"/stubs/K3/*.sql | sort) || rc=1
    run --load paym $(ls "$ROOT"/db/*.sql | sort) || rc=1
    exit $rc ;;
  --reset-catalog) run --reset-catalog "$2" ;;
  --reset) run --reset ;;
  *) CATALOG="$1"; shift; run --load "$CATALOG" "$@" ;;
esac

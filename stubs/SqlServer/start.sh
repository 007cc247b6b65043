#!/usr/bin/env bash
# Stand-in for SQL Server (a server that can't be had here), translating to PostgreSQL.
# Starts it idempotently: installs/starts PostgreSQL 15, sets the postgres password the stand-in uses,
# builds the stand-in, starts it in the background on 127.0.0.1:${SQLSTANDIN_PORT:-1433} and waits
# until the port answers. Then loads nothing: load scripts with load.sh (or dotnet ... --load).
#   SQLSTANDIN_PORT   port to listen on (default 1433)
#   SQLSTANDIN_LOG=1  log every batch and translated statement to $LOGFILE
#   RESET=1           drop and recreate the PostgreSQL database first
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PORT="${SQLSTANDIN_PORT:-1433}"
LOGFILE="${SQLSTANDIN_LOGFILE:-/tmp/sqlserver-standin.log}"
DLL="$HERE/bin/Release/net10.0/SqlServer.dll"

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

# 1. PostgreSQL
if ! command -v pg_ctlcluster >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq postgresql >/dev/null
fi
PGVER="$(ls /etc/postgresql 2>/dev/null | sort -n | tail -1)"
if ! port_open 5432; then
  pg_ctlcluster "$PGVER" main start || service postgresql start
  for _ in $(seq 1 60); do port_open 5432 && break; sleep 0.5; done
fi
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\"" >/dev/null

# 2. build
if [ ! -f "$DLL" ] || [ -n "$(find "$HERE" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' -o -name '*.json' \) -newer "$DLL")" ]; then
  dotnet build "$HERE/SqlServer.csproj" -c Release -nologo -v q >/dev/null
fi

# 3. database (and optional reset)
if [ "${RESET:-0}" = "1" ]; then dotnet "$DLL" --reset; fi

# 4. start the stand-in unless it already answers
if port_open "$PORT"; then
  echo "SQL Server stand-in already answering on 127.0.0.1:$PORT"
  exit 0
fi
nohup dotnet "$DLL" --port "$PORT" >>"$LOGFILE" 2>&1 &
echo $! > "/tmp/sqlserver-standin-$PORT.pid"
for _ in $(seq 1 120); do
  if port_open "$PORT"; then echo "SQL Server stand-in answering on 127.0.0.1:$PORT (log: $LOGFILE)"; exit 0; fi
  sleep 0.5
done
echo "SQL Server stand-in did not start; see $LOGFILE" >&2
tail -20 "$LOGFILE" >&2
exit 1

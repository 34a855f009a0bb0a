#!/usr/bin/env bash
# Starts the SQL Server stand-in: a PostgreSQL cluster of its own in .run/pg (made on first use),
# the database and login of src/App.config, db/schema.sql and the T-SQL data files given, then the
# TDS server on 127.0.0.1. "start.sh stop" stops both.
#   stubs/SqlServer/start.sh [data.sql ...]      stubs/SqlServer/start.sh stop
set -euo pipefail
export LC_ALL=C.UTF-8
root=$(cd "$(dirname "$0")/../.." && pwd)
run="$root/.run"; pgdata="$run/pg"; port=${SQLSERVER_PORT:-1433}; pgport=${PGPORT_STANDIN:-54329}
db=escolar; user=siae; password=siae
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

stop() {
  [ -f "$run/tds.pid" ] && kill "$(cat "$run/tds.pid")" 2>/dev/null || true
  rm -f "$run/tds.pid"
  [ -f "$pgdata/postmaster.pid" ] && as_pg "$pgbin/pg_ctl" -D "$pgdata" -m fast -w stop >/dev/null || true
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop

mkdir -p "$run"
rm -rf "$pgdata"; mkdir -p "$pgdata"
[ "$(id -u)" = 0 ] && chown postgres "$pgdata" "$run"
as_pg "$pgbin/initdb" -D "$pgdata" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
as_pg "$pgbin/pg_ctl" -D "$pgdata" -l "$run/pg.log" -w -o "-p $pgport -k $pgdata -c listen_addresses=127.0.0.1" start >/dev/null
# Logins other than the superuser give their password; the superuser only on the local socket.
printf 'local all postgres trust\nhost all postgres 127.0.0.1/32 reject\nhost all all 127.0.0.1/32 scram-sha-256\n' > "$pgdata/pg_hba.conf"
as_pg "$pgbin/pg_ctl" -D "$pgdata" reload >/dev/null
psql() { command psql -X -q -v ON_ERROR_STOP=1 -h "$pgdata" -p "$pgport" -U postgres "$@"; }
psql -d postgres -c "CREATE ROLE $user LOGIN PASSWORD '$password'" -c "CREATE DATABASE $db OWNER $user"
psql -d "$db" -v db="$db" -v user="$user" -f "$root/stubs/SqlServer/setup.sql"

server="$root/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll"
[ -f "$server" ] || dotnet build "$root/stubs/SqlServer/SqlServer.csproj" -c Release -nologo -v q >/dev/null
pgconn="Host=127.0.0.1;Port=$pgport;Database=$db;Username=$user;Password=$password"
loads=(--load "$root/db/schema.sql")
for f in "$@"; do loads+=(--load "$f"); done
dotnet "$server" --pg "$pgconn" "${loads[@]}"
nohup dotnet "$server" --port "$port" --pg "Host=127.0.0.1;Port=$pgport" > "$run/tds.log" 2>&1 &
echo $! > "$run/tds.pid"
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0; sleep 0.2; done
echo "the SQL Server stand-in did not start; see $run/tds.log" >&2; exit 1

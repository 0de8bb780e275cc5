#!/usr/bin/env bash
# Builds everything, starts PostgreSQL and the SQL Server stand-in on loopback, then runs the tests
# (./run.sh test) or the example with its data (./run.sh example) under Mono.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
out=$root/out
pg_port=55432
sql_port=14330

dotnet build elmeTia.Dictionary.slnx -nologo -v q

# The controls need a display: use the one set, or a virtual one. Mono's X11 input method
# support crashes on some key presses under Debian, so it is turned off.
export MONO_WINFORMS_XIM_STYLE=disabled
display() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }

# initdb refuses to run as root: as root, the database runs as the user postgres.
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

stop_services() {
  [ -n "${standin:-}" ] && kill "$standin" 2>/dev/null || true
  as_postgres "$pg_bin/pg_ctl" -D "$out/pg/data" -m fast stop >/dev/null 2>&1 || true
}

# psql on the project's database server, as its superuser.
sql() { psql -h 127.0.0.1 -p "$pg_port" -U postgres -q "$@"; }

# PostgreSQL in its own data folder under out/, loopback only, with db/schema.sql loaded; then
# the stand-in, which takes SqlClient's calls on $sql_port and hands them to it.
start_services() {
  pg_bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
  rm -rf "$out/pg"
  mkdir -p "$out/pg"
  [ "$(id -u)" = 0 ] && chown postgres "$out/pg"
  as_postgres "$pg_bin/initdb" -D "$out/pg/data" -U postgres -A trust -E UTF8 --no-sync >/dev/null
  trap stop_services EXIT
  as_postgres "$pg_bin/pg_ctl" -D "$out/pg/data" -l "$out/pg/log" -w \
    -o "-c listen_addresses=127.0.0.1 -p $pg_port -k $out/pg -c fsync=off" start >/dev/null
  sql -c "CREATE DATABASE elmetia"
  sql -d elmetia -v ON_ERROR_STOP=1 -f db/schema.sql

  STANDIN_PORT=$sql_port STANDIN_POSTGRES="Host=127.0.0.1;Port=$pg_port;Username=postgres;Database=elmetia" \
    dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll >"$out/standin.log" 2>&1 &
  standin=$!
  for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$sql_port") 2>/dev/null && break; sleep 0.2; done
  export ELMETIA_CONNECTION="Data Source=127.0.0.1,$sql_port;User ID=sa;Password=standin;Encrypt=False"
}

case "${1:-test}" in
  test)
    start_services
    runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    display mono "$runner" "$root/tests/bin/Debug/net48/elmeTia.Dictionary.Tests.dll"
    ;;
  example)
    start_services
    sql -d elmetia -v ON_ERROR_STOP=1 -f db/example.sql
    display mono "$root/example/bin/Debug/net48/elmeTia.Dictionary.Example.exe"
    ;;
  *) echo "usage: $0 [test|example]" >&2; exit 2 ;;
esac

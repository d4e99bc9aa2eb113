#!/usr/bin/env bash
# GymNote on this machine: installs what is missing (apt), starts PostgreSQL, builds, then
#   bash run.sh test    runs the tests against a fresh database gymnote_test (under Xvfb)
#   bash run.sh start   starts the program (database gymnote, loaded from db/schema.sql once)
set -euo pipefail
cd "$(dirname "$0")"
mode="${1:-start}"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main >/dev/null
pg_lsclusters -h | grep -q "^$ver main .* online" || pg_ctlcluster "$ver" main start
sql() { runuser -u postgres -- psql -qtAc "$1"; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='gymnote'")" = 1 ] ||
  sql "CREATE ROLE gymnote LOGIN CREATEDB PASSWORD 'gymnote'"
newdb() {
  sql "DROP DATABASE IF EXISTS $1" && sql "CREATE DATABASE $1 OWNER gymnote"
  PGPASSWORD=gymnote psql -q -h localhost -U gymnote -d "$1" -v ON_ERROR_STOP=1 -f db/schema.sql >/dev/null
}
export MONO_IOMAP=all

if [ "$mode" = test ]; then
  newdb gymnote_test
  dotnet build tests/GymNote.Tests -c Release -nologo -v q
  bin=tests/GymNote.Tests/bin/Release/net48
  cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/* "$bin"/
  cd "$bin"
  set +e
  xvfb-run -a -s "-screen 0 1280x900x24" mono xunit.console.exe GymNote.Tests.dll -parallel none | tee /tmp/gymnote-tests.log
  rc=${PIPESTATUS[0]}
  set -e
  sum=$(grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" /tmp/gymnote-tests.log | tail -1)
  if [ -n "$sum" ]; then
    set -- $(echo "$sum" | grep -oE "[0-9]+")
    echo "$(($1 - $2 - $3 - $4)) passed, $(($2 + $3)) failed, $4 skipped"
  fi
  exit "$rc"
fi

[ "$(sql "SELECT 1 FROM pg_database WHERE datname='gymnote'")" = 1 ] || newdb gymnote
dotnet build GymNote.csproj -c Release -nologo -v q
cd bin/Release/net48
if [ -n "${DISPLAY:-}" ]; then exec mono GymNote.exe; fi
exec xvfb-run -a -s "-screen 0 1280x900x24" mono GymNote.exe

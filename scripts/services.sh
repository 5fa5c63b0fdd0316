#!/usr/bin/env bash
# Installs what the build and the tests need when it is missing, and starts or stops the test
# database servers on 127.0.0.1: MariaDB (port 33306, database acs from 002_Dal/sql/acs.sql) and
# PostgreSQL (port 55432, database acs_test).
# Usage: scripts/services.sh install|start|stop
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run=${BACKEND_RUN_DIR:-/tmp/backend-run}
my_port=33306
pg_port=55432
pg_bin=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1 || true)

install() {
  local missing=()
  command -v mono >/dev/null || missing+=(mono-complete)
  command -v mariadbd >/dev/null || missing+=(mariadb-server)
  [ -n "$pg_bin" ] || missing+=(postgresql)
  command -v xvfb-run >/dev/null || missing+=(xvfb)
  command -v xauth >/dev/null || missing+=(xauth)
  command -v gcc >/dev/null || missing+=(gcc)
  if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
  fi
}

start() {
  stop
  rm -rf "$run" && mkdir -p "$run/my" "$run/pg"
  mariadb-install-db --datadir="$run/my" --user=root >"$run/my-install.log" 2>&1
  mariadbd --datadir="$run/my" --socket="$run/my.sock" --port=$my_port --bind-address=127.0.0.1 \
    --lower-case-table-names=1 --user=root --pid-file="$run/my.pid" >"$run/my.log" 2>&1 &
  for _ in $(seq 60); do [ -S "$run/my.sock" ] && break; sleep 0.5; done
  mariadb --socket="$run/my.sock" -uroot < "$root/002_Dal/sql/acs.sql"
  mariadb --socket="$run/my.sock" -uroot -e "CREATE USER 'acs'@'127.0.0.1' IDENTIFIED BY 'acs_pw_2026';
    GRANT ALL ON acs.* TO 'acs'@'127.0.0.1';"

  chown postgres "$run/pg"
  runuser -u postgres -- "$pg_bin/initdb" -D "$run/pg" --auth=trust -U postgres >"$run/pg-init.log"
  runuser -u postgres -- "$pg_bin/pg_ctl" -D "$run/pg" -l "$run/pg/server.log" -w \
    -o "-p $pg_port -k $run/pg -c listen_addresses=127.0.0.1" start >/dev/null
  "$pg_bin/createdb" -h 127.0.0.1 -p $pg_port -U postgres acs_test
}

stop() {
  [ -f "$run/my.pid" ] && kill "$(cat "$run/my.pid")" 2>/dev/null || true
  [ -f "$run/pg/postmaster.pid" ] && runuser -u postgres -- "$pg_bin/pg_ctl" -D "$run/pg" -m fast stop >/dev/null 2>&1 || true
  for _ in $(seq 40); do [ -S "$run/my.sock" ] || break; sleep 0.25; done
}

"$1"

#!/usr/bin/env bash
# Starts or stops the project's private MariaDB, the database behind the Oracle stand-in (stubs/Oracle.DataAccess).
#   scripts/mariadb.sh start   set up the data folder .mariadb/ once, start the server on 127.0.0.1:3307 in
#                              Oracle mode, create database PRIME and user prime/prime, load 015's sql/*.sql
#                              into PRIME while it has no tables
#   scripts/mariadb.sh stop    stop it
# The Oracle data source for it is 127.0.0.1:3307/PRIME (user prime, password prime).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dir="$root/.mariadb"
sock="$dir/mariadb.sock"
pidfile="$dir/mariadb.pid"
client=(mariadb --protocol=socket --socket="$sock" -u root)

running() { [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; }

case "${1:-}" in
start)
    if running; then echo "MariaDB already running (pid $(cat "$pidfile"))"; exit 0; fi
    if [ ! -d "$dir/data/mysql" ]; then
        mkdir -p "$dir/data"
        mariadb-install-db --no-defaults --user=root --datadir="$dir/data" --lower-case-table-names=1 \
            --auth-root-authentication-method=socket --skip-test-db >"$dir/install.log" 2>&1
    fi
    mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$sock" --pid-file="$pidfile" \
        --sql-mode=ORACLE --lower-case-table-names=1 --bind-address=127.0.0.1 --port=3307 --max-connections=2000 \
        --log-error="$dir/error.log" </dev/null >/dev/null 2>&1 &
    for _ in $(seq 60); do
        "${client[@]}" -e 'SELECT 1' >/dev/null 2>&1 && break
        sleep 1
    done
    "${client[@]}" -e 'SELECT 1' >/dev/null || { echo "MariaDB did not start, see $dir/error.log" >&2; exit 1; }
    "${client[@]}" <<'SQL'
CREATE DATABASE IF NOT EXISTS PRIME;
CREATE USER IF NOT EXISTS 'prime'@'127.0.0.1' IDENTIFIED BY 'prime';
CREATE USER IF NOT EXISTS 'prime'@'localhost' IDENTIFIED BY 'prime';
GRANT ALL PRIVILEGES ON PRIME.* TO 'prime'@'127.0.0.1';
GRANT ALL PRIVILEGES ON PRIME.* TO 'prime'@'localhost';
SQL
    # The schema goes into a PRIME without tables only (a new data folder, or one made before the schema
    # existed); to load a changed schema, stop the server and remove .mariadb/.
    tables="$("${client[@]}" -N -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'prime'")"
    for f in "$root"/015_MeldeliaSynoVanInfrastructureDat/sql/*.sql; do
        [ -f "$f" ] && [ "$tables" = 0 ] || continue
        echo "loading $f"
        "${client[@]}" PRIME <"$f"
    done
    echo "MariaDB running on 127.0.0.1:3307 (pid $(cat "$pidfile"))"
    ;;
stop)
    if running; then
        pid="$(cat "$pidfile")"
        kill "$pid"
        while kill -0 "$pid" 2>/dev/null; do sleep 1; done
        echo "MariaDB stopped"
    else
        echo "MariaDB not running"
    fi
    ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

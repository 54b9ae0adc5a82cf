#!/usr/bin/env bash
# Starts or stops a throwaway MariaDB server on 127.0.0.1 for the tests and the library example.
# usage: scripts/mariadb.sh start|stop   (MARIADB_DIR, MARIADB_PORT may be set)
set -euo pipefail
D=${MARIADB_DIR:-/tmp/backend-mariadb}
PORT=${MARIADB_PORT:-33306}
case "${1:-}" in
start)
    rm -rf "$D" && mkdir -p "$D"
    mariadb-install-db --no-defaults --user=root --datadir="$D/data" \
        --auth-root-authentication-method=socket --skip-test-db >"$D/install.log" 2>&1
    mariadbd --no-defaults --user=root --datadir="$D/data" --socket="$D/mysqld.sock" --port="$PORT" \
        --bind-address=127.0.0.1 --pid-file="$D/mysqld.pid" --skip-name-resolve \
        --innodb-buffer-pool-size=32M --skip-log-bin >"$D/server.log" 2>&1 &
    for _ in $(seq 60); do
        mariadb-admin --no-defaults --socket="$D/mysqld.sock" -uroot ping >/dev/null 2>&1 && break
        sleep 0.5
    done
    mariadb --no-defaults --socket="$D/mysqld.sock" -uroot <<SQL
CREATE DATABASE elvono;
CREATE USER 'elvono'@'127.0.0.1' IDENTIFIED BY 'elvono';
GRANT ALL ON elvono.* TO 'elvono'@'127.0.0.1';
SQL
    echo "MariaDB is running on 127.0.0.1:$PORT (database elvono, user elvono)"
    ;;
stop)
    if [ -f "$D/mysqld.pid" ]; then
        kill "$(cat "$D/mysqld.pid")" 2>/dev/null || true
        for _ in $(seq 60); do [ -f "$D/mysqld.pid" ] || break; sleep 0.5; done
    fi
    ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

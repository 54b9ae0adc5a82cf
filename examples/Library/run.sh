#!/usr/bin/env bash
# Starts the throwaway MariaDB, loads the example schema, runs the library example, stops MariaDB.
set -euo pipefail
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all
dotnet build examples/Library/Library.csproj -nologo -v q
scripts/mariadb.sh start
trap 'scripts/mariadb.sh stop' EXIT
mariadb --no-defaults --socket="${MARIADB_DIR:-/tmp/backend-mariadb}/mysqld.sock" -uroot elvono < examples/Library/schema.sql
mono examples/Library/bin/Debug/net48/Library.exe

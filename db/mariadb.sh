#!/bin/bash
# Starts a MariaDB server on loopback (it stands in for SQL Server here) with its own data folder,
# creates the database "quamerio" and loads every db/*.sql file into it, the masters (School.sql) first.
# Usage: bash db/mariadb.sh [data-folder]   (port: $QUAMERIO_DB_PORT, default 3307)
set -e
DIR="${1:-/tmp/quamerio-mariadb}"
PORT="${QUAMERIO_DB_PORT:-3307}"
SOCK="$DIR/mysqld.sock"
HERE="$(cd "$(dirname "$0")" && pwd)"
if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$DIR/data/mysql" ]; then
    mkdir -p "$DIR/data"
    mariadb-install-db --no-defaults --datadir="$DIR/data" --user=root --auth-root-authentication-method=normal >"$DIR/install.log" 2>&1
  fi
  mariadbd --no-defaults --datadir="$DIR/data" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
    --user=root --lower-case-table-names=1 --pid-file="$DIR/mysqld.pid" >"$DIR/mysqld.log" 2>&1 &
  for i in $(seq 1 60); do
    mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
mariadb --socket="$SOCK" -uroot -e "ALTER USER 'root'@'localhost' IDENTIFIED BY ''; CREATE USER IF NOT EXISTS 'quamerio'@'127.0.0.1' IDENTIFIED BY 'quamerio'; GRANT ALL ON *.* TO 'quamerio'@'127.0.0.1'; CREATE DATABASE IF NOT EXISTS quamerio;"
for f in "$HERE"/School.sql "$HERE"/*.sql; do
  [ -e "$f" ] || continue
  [ "$f" = "$HERE/School.sql" ] && [ -n "${school:-}" ] && continue
  [ "$f" = "$HERE/School.sql" ] && school=1
  mariadb --socket="$SOCK" -uroot quamerio < "$f"
done
echo "MariaDB on 127.0.0.1:$PORT; connection string: Server=127.0.0.1;Port=$PORT;Database=quamerio;User ID=quamerio;Password=quamerio"

#!/usr/bin/env bash
# The program's database: MariaDB on 127.0.0.1:${DB_PORT:-3307} with a data folder of its own
# (run/db, no system service), the database exhaustdetect and its user, and the schema
# Common/src/SYS_DAL/exhaustDetect.sql.   Usage: scripts/db.sh start|stop
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dir=${DB_DIR:-$top/run/db}
port=${DB_PORT:-3307}
sock=$dir/mysqld.sock
client() { mariadb --socket="$sock" -uroot "$@"; }
case "$1" in
start)
  if [ -S "$sock" ] && client -e 'select 1' >/dev/null 2>&1; then
    client exhaustdetect < "$top/Common/src/SYS_DAL/exhaustDetect.sql"
    exit 0
  fi
  if [ ! -d "$dir/data/mysql" ]; then
    mkdir -p "$dir/data"
    mariadb-install-db --no-defaults --datadir="$dir/data" --user="$(id -un)" \
      --auth-root-authentication-method=socket --skip-test-db >"$dir/install.log" 2>&1
  fi
  mariadbd --no-defaults --datadir="$dir/data" --socket="$sock" --port="$port" \
    --bind-address=127.0.0.1 --pid-file="$dir/mysqld.pid" --user="$(id -un)" \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --log-error="$dir/error.log" >>"$dir/error.log" 2>&1 &
  for i in $(seq 1 60); do
    client -e 'select 1' >/dev/null 2>&1 && break
    sleep 0.5
  done
  client <<SQL
create database if not exists exhaustdetect character set utf8mb4;
create user if not exists 'exhaust'@'127.0.0.1' identified by 'exhaust';
create user if not exists 'exhaust'@'localhost' identified by 'exhaust';
grant all on exhaustdetect.* to 'exhaust'@'127.0.0.1';
grant all on exhaustdetect.* to 'exhaust'@'localhost';
SQL
  client exhaustdetect < "$top/Common/src/SYS_DAL/exhaustDetect.sql"
  ;;
stop)
  [ -f "$dir/mysqld.pid" ] && kill "$(cat "$dir/mysqld.pid")" 2>/dev/null || true
  for i in $(seq 1 60); do [ -S "$sock" ] || break; sleep 0.5; done
  ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

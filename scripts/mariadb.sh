#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1:3306 for the archiver's MySQL drivers and their tests, installing it
# (Debian's mariadb-server) if missing, and makes the user $ALBENIX_MYSQL_USER (password
# $ALBENIX_MYSQL_PASSWORD, both "albenix" by default). Data in $ALBENIX_MYSQL_DATA. Idempotent.
set -euo pipefail
user="${ALBENIX_MYSQL_USER:-albenix}"; pass="${ALBENIX_MYSQL_PASSWORD:-albenix}"
data="${ALBENIX_MYSQL_DATA:-/var/lib/albenix-mariadb}"; sock="$data/mariadbd.sock"
ping() { mariadb-admin --protocol=tcp -h127.0.0.1 -P3306 -u"$user" -p"$pass" ping >/dev/null 2>&1; }
command -v mariadb-admin >/dev/null 2>&1 && ping && exit 0
if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server >/dev/null
fi
if ! mariadb-admin --protocol=tcp -h127.0.0.1 -P3306 ping 2>&1 | grep -q "alive\|Access denied"; then
  if [ ! -d "$data/mysql" ]; then
    mkdir -p "$data"
    mariadb-install-db --no-defaults --user=root --datadir="$data" --auth-root-authentication-method=socket >/dev/null
  fi
  (setsid /usr/sbin/mariadbd --no-defaults --user=root --datadir="$data" --socket="$sock" \
    --bind-address=127.0.0.1 --port=3306 --pid-file="$data/mariadbd.pid" --log-error="$data/error.log" \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-bin-trust-function-creators=1 \
    </dev/null >/dev/null 2>&1 &)
  for _ in $(seq 120); do [ -S "$sock" ] && mariadb-admin --socket="$sock" ping >/dev/null 2>&1 && break; sleep 0.5; done
fi
[ -S "$sock" ] && client=(mariadb --socket="$sock" -uroot) || client=(mariadb -uroot)
"${client[@]}" -e "CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$pass';
  CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$pass';
  GRANT ALL ON *.* TO '$user'@'localhost' WITH GRANT OPTION; GRANT ALL ON *.* TO '$user'@'127.0.0.1' WITH GRANT OPTION;"
ping && echo "MariaDB running on 127.0.0.1:3306 (user $user)"

#!/usr/bin/env bash
# Installs what the build, the programs and the tests need on a new Debian machine (as root).
set -euo pipefail
packages="mono-complete xvfb xauth imagemagick slapd ldap-utils mariadb-server dovecot-pop3d rabbitmq-server"
missing=""
for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

#!/usr/bin/env bash
# Starts the archiver service (AlbeNix.Archiver.Service) and its monitoring service (AlbeNix.Archiver.Monitoring.Service) from bin/ under mono-service,
# with what they need on 127.0.0.1: RabbitMQ behind Mono's System.Messaging for the MSMQ queues,
# OpenLDAP (slapd) holding this computer's archiver and monitor objects (AlbeNix.Archiver.Service/ldap), MariaDB
# (scripts/mariadb.sh) with the metadata database, and the archiver's registry values.
#   bash scripts/archiver.sh           servers and both services
#   bash scripts/archiver.sh servers   only the servers and settings (the tests use this)
#   bash scripts/archiver.sh stop      stops both services
# Data, logs and the e-mail notifier's SMTP server: $ALBENIX_ARCHIVER_DATA (/var/lib/albenix-archiver),
# $ALBENIX_SMTP_PORT on 127.0.0.1 (2525). Idempotent.
set -euo pipefail
cd "$(dirname "$0")/.."
root=$(pwd); bin="$root/bin"
data="${ALBENIX_ARCHIVER_DATA:-/var/lib/albenix-archiver}"
ldapport="${ALBENIX_LDAP_PORT:-3389}"; port="${ALBENIX_ARCHIVER_PORT:-8015}"
basedn="dc=example,dc=com"; host=$(hostname)
export MONO_MESSAGING_PROVIDER=Mono.Messaging.RabbitMQ.RabbitMQMessagingProvider,Mono.Messaging.RabbitMQ
export MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$data/eventlog"
listening() { (echo > "/dev/tcp/127.0.0.1/$1") >/dev/null 2>&1; }
wait_for() { for _ in $(seq 120); do listening "$1" && return 0; sleep 0.5; done; echo "port $1 not up" >&2; return 1; }

if [ "${1:-}" = stop ]; then
  for s in archiver monitor; do
    [ -f "$data/$s.lock" ] || continue
    pid=$(cat "$data/$s.lock"); kill "$pid" 2>/dev/null || true
    for _ in $(seq 40); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
    kill -9 "$pid" 2>/dev/null || true; rm -f "$data/$s.lock"
  done
  exit 0
fi
mkdir -p "$data"

# RabbitMQ (Debian's rabbitmq-server), as its own user, on 127.0.0.1:5672.
if ! listening 5672; then
  command -v rabbitmq-server >/dev/null || { apt-get update -q; DEBIAN_FRONTEND=noninteractive apt-get install -y -q rabbitmq-server >/dev/null; }
  mkdir -p "$data/rabbitmq"
  # Mono's client sends a message in one frame: allow frames as large as the archiver's messages.
  printf 'listeners.tcp.default = 127.0.0.1:5672\nframe_max = 8388608\n' > "$data/rabbitmq/rabbitmq.conf"
  chown -R rabbitmq:rabbitmq "$data/rabbitmq"
  (RABBITMQ_CONFIG_FILE="$data/rabbitmq/rabbitmq.conf" RABBITMQ_NODENAME=albenix@localhost RABBITMQ_NODE_IP_ADDRESS=127.0.0.1 RABBITMQ_NODE_PORT=5672 ERL_EPMD_ADDRESS=127.0.0.1 \
    RABBITMQ_MNESIA_BASE="$data/rabbitmq/mnesia" RABBITMQ_LOG_BASE="$data/rabbitmq" setsid rabbitmq-server </dev/null >"$data/rabbitmq/out.log" 2>&1 &)
  wait_for 5672
fi

# MariaDB and the metadata database (the archiver installs its tables at start).
bash scripts/mariadb.sh >/dev/null
mariadb --protocol=tcp -h127.0.0.1 -ualbenix -palbenix -e "CREATE DATABASE IF NOT EXISTS albenix_archiver"

# slapd with the archiver's schema and objects.
if ! listening "$ldapport"; then
  ldap="$data/ldap"; rm -rf "$ldap"; mkdir -p "$ldap/db"
  metadata=$(csharp -r:"$bin/QuariTo.dll" -e "print(QuariTo.Utils.RijndaelEncryptor.EncryptString(\"server=127.0.0.1;database=albenix_archiver;uid=albenix;password=albenix;Allow User Variables=True;\", QuariTo.AlbeNix.Archiver.Constants.ConnectionStringPassword));")
  sed "s#@BASEDN@#$basedn#g; s#@HOST@#$host#g; s#@PORT@#$port#g; s#@QUEUEHOST@#127.0.0.1#g; s#@METADATA@#$metadata#g" \
    AlbeNix.Archiver.Service/ldap/archiver.ldif > "$ldap/data.ldif"
  printf 'include /etc/ldap/schema/core.schema\ninclude %s\nmodulepath /usr/lib/ldap\nmoduleload back_mdb\ndatabase mdb\nsuffix "%s"\nrootdn "cn=admin,%s"\nrootpw secret\ndirectory %s\n' \
    "$root/AlbeNix.Archiver.Service/ldap/res-ppa.schema" "$basedn" "$basedn" "$ldap/db" > "$ldap/slapd.conf"
  /usr/sbin/slapadd -f "$ldap/slapd.conf" -l "$ldap/data.ldif" 2>/dev/null
  /usr/sbin/slapd -f "$ldap/slapd.conf" -h "ldap://127.0.0.1:$ldapport/" </dev/null >/dev/null 2>&1
  wait_for "$ldapport"
fi

# The archiver's registry values (Mono keeps the registry in files).
mkdir -p "$data/files" "$data/logs" "$data/temp"
csharp -r:"$bin/QuariTo.dll" -e "
foreach (var kv in new string[,] { {\"LdapServer\", \"127.0.0.1:$ldapport\"}, {\"LdapBaseDN\", \"$basedn\"}, {\"DataPath\", \"$data/files\"},
  {\"TempPath\", \"$data/temp\"}, {\"LogPath\", \"$data/logs\"}, {\"DataStorageDriverPath\", \"$bin\"}, {\"MetaDataStorageDriverPath\", \"$bin\"},
  {\"MetaDataExtractorComponentPath\", \"$bin\"}, {\"AntiVirusComponentPath\", \"$bin\"}, {\"MonitoringComponentPath\", \"$bin\"},
  {\"SmtpServerName\", \"127.0.0.1\"}, {\"SmtpNotificationFrom\", \"archiver@localhost\"}, {\"SmtpNotificationTo\", \"admin@localhost\"} }.Cast<string>().Select((v, i) => new { v, i }).GroupBy(x => x.i / 2))
  QuariTo.Utils.RegistryAccess.SetPPAValue(kv.First().v, kv.Last().v);
QuariTo.Utils.RegistryAccess.SetPPAValue(\"SmtpServerPort\", ${ALBENIX_SMTP_PORT:-2525});"

[ "${1:-}" = servers ] && exit 0
# the archiver's start lines in its log (the logger's file under logs/) since $since, which OnStart writes last
starts() { find "$data/logs" -name Archiver.Service.log -exec cat {} + 2>/dev/null | grep -e "Service: Service started" -e "ERROR while starting service" | awk -v t="$since" '$1 " " $2 >= t' || true; }
for s in "monitor AlbeNix.Archiver.Monitoring.Service" "archiver AlbeNix.Archiver.Service"; do
  set -- $s
  [ -f "$data/$1.lock" ] && kill -0 "$(cat "$data/$1.lock")" 2>/dev/null && continue
  rm -f "$data/$1.lock"; since=$(date '+%F %T')
  mono-service -l:"$data/$1.lock" -d:"$data/logs" -m:"$2" "$bin/$2.exe"
  [ "$1" = archiver ] || continue
  # ready when the service has started (it installs the metadata database first), not when its port opens
  for _ in $(seq 240); do [ -n "$(starts)" ] && break; sleep 0.5; done
  starts | grep -q "Service started" || { echo "the archiver service did not start (see $data/logs)" >&2; exit 1; }
done
echo "Archiver on tcp://127.0.0.1:$port, monitoring service running (logs in $data/logs)"

#!/usr/bin/env bash
# Starts Dovecot's POP3 server on 127.0.0.1 for the POP3 downloader (AlbeNix.Email.POP3) and its
# tests: installs dovecot-pop3d when missing, keeps its own configuration and mail under
# $ALBENIX_DOVECOT_DIR (default /var/lib/albenix-dovecot) and has one test account. Safe to run
# again: a running server is left as it is. Prints "host port user password maildir".
set -euo pipefail
dir="${ALBENIX_DOVECOT_DIR:-/var/lib/albenix-dovecot}"
port="${ALBENIX_DOVECOT_PORT:-11110}"
user=popuser
pass=poppass
if ! command -v dovecot >/dev/null || ! [ -e /usr/lib/dovecot/pop3 ]; then
  apt-get update -q >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q dovecot-pop3d >/dev/null
fi
mkdir -p "$dir/run" "$dir/mail/$user/Maildir/"{new,cur,tmp}
chown -R mail:mail "$dir/mail"
echo "$user:{PLAIN}$pass" > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
protocols = pop3
listen = 127.0.0.1
base_dir = $dir/run
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain
first_valid_uid = $(id -u mail)
first_valid_gid = $(id -g mail)
mail_location = maildir:~/Maildir
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $dir/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$dir/mail/%u
}
service pop3-login {
  inet_listener pop3 {
    address = 127.0.0.1
    port = $port
  }
  inet_listener pop3s {
    port = 0
  }
}
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    port = 0
  }
}
CONF
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
  dovecot -c "$dir/dovecot.conf" </dev/null >/dev/null 2>&1
  for i in $(seq 1 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
fi
echo "127.0.0.1 $port $user $pass $dir/mail/$user/Maildir"

#!/usr/bin/env bash
# The local update server: vsftpd on 127.0.0.1:21, user AutoUpdate with the form's password,
# serving a copy of server/fw at /srv/update-server/fw; updates.example points at this machine.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=/srv/update-server

id AutoUpdate >/dev/null 2>&1 || useradd -m -s /bin/sh AutoUpdate
echo 'AutoUpdate:<FTP_PASSWORD>' | chpasswd
rm -rf "$root" && mkdir -p "$root" && cp -r "$here/fw" "$root/" && chmod -R a+rX "$root"
grep -q ' updates.example' /etc/hosts || echo '127.0.0.1 updates.example' >> /etc/hosts
mkdir -p /var/run/vsftpd/empty
cat > /etc/vsftpd-update.conf <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
background=NO
anonymous_enable=NO
local_enable=YES
local_root=$root
seccomp_sandbox=NO
pam_service_name=vsftpd
CONF
pkill -x vsftpd || true
sleep 0.5
vsftpd /etc/vsftpd-update.conf >/dev/null 2>&1 &
sleep 1

#!/bin/sh
# Loopback SFTP stand-in: Debian's openssh-server on 127.0.0.1:PORT, internal-sftp only, for one
# password user, wxsftp (made here, so it needs root), whose uploads land in DIR.
#   sftp.sh DIR PORT PASSWORD
set -e
id wxsftp >/dev/null 2>&1 || useradd -M -s /usr/sbin/nologin wxsftp
echo "wxsftp:$3" | chpasswd
chmod 777 "$1"
mkdir -p /run/sshd
K=$(mktemp -d)
ssh-keygen -q -t ed25519 -f "$K/key" -N ""
cat > "$K/config" <<END
ListenAddress 127.0.0.1
Port $2
HostKey $K/key
PidFile none
UsePAM no
PasswordAuthentication yes
KbdInteractiveAuthentication no
Subsystem sftp internal-sftp
ForceCommand internal-sftp -d $1
END
exec /usr/sbin/sshd -D -e -f "$K/config" 2>&1

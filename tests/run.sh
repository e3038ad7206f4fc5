#!/usr/bin/env bash
# Installs what the tests need, starts Xvfb (where no DISPLAY is set) and the update server, builds and runs the tests.
set -e
here=$(cd "$(dirname "$0")" && pwd)
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-csharp-shell xvfb vsftpd procps
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 1
fi
bash "$here/../server/start.sh"
export MONO_IOMAP=all
dotnet test "$here"

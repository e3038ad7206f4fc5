#!/usr/bin/env bash
# Starts the program against the local update server, on the display in DISPLAY (after `bash tests/run.sh`).
# The update runs in /tmp/update-run, laid out by server/stage.sh; stubs/ stands in for msiexec.exe and cmd.exe.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src" -v q -nologo
bash "$here/server/start.sh"
bash "$here/server/stage.sh" /tmp/update-run
export MONO_IOMAP=all PATH="$here/stubs:$PATH" STUB_LOG=/tmp/update-run/stubs.log
cd /tmp/update-run
exec mono "$here/src/bin/Debug/net48/Update_Software_v1.exe"

#!/usr/bin/env bash
# Lays out DIR as the machine the update expects; the form then runs with DIR as its working
# directory and MONO_IOMAP=all: the update folder, the backup folder, the installed DemoApp (its
# folder, a running process of that name, its Uninstall entry) and the program to start after it.
# Mono's Directory.Exists maps no C:\ path (shared/NOTES.md), and File.Exists and Process.Start
# map none that is relative (seen here): the literal folder names below answer Directory.Exists,
# and the served "Execute App patch" is made absolute.
set -e
dir=$(mkdir -p "$1" && cd "$1" && pwd)
app="$dir/C:/Program Files/DemoApp"
mkdir -p "$dir/C:/Calverio_Update" "$dir/C:\\Calverio_Update" "$app"
ln -sfn "C:/CALVERIO Backup" "$dir/C:\\CALVERIO Backup"
sed "s|^Execute App patch=|&$dir/|" "$(dirname "$0")/fw/software/Infomation.txt" > /srv/update-server/fw/software/Infomation.txt
printf '#!/bin/sh\necho "DemoApp.exe $*" >> "${STUB_LOG:-/tmp/update-stubs.log}"\n' > "$app/DemoApp.exe"
chmod +x "$app/DemoApp.exe"
cp --remove-destination /bin/sleep "$dir/DemoApp"
"$dir/DemoApp" 600 >/dev/null 2>&1 &
csharp -e 'var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{6F1E2D3C-4B5A-4978-8695-A4B3C2D1E0F9}");
k.SetValue("DisplayName", "DemoApp"); k.SetValue("UninstallString", "MsiExec.exe /X{6F1E2D3C-4B5A-4978-8695-A4B3C2D1E0F9}");'

#!/usr/bin/env bash
# Builds the installer, starts the stand-ins and runs the installer wizard, installing into the folder given
# (default ~/Garvidex). The installer's log is /tmp/GarvidexInstaller/install.log.
set -e
folder=$(realpath -m "${1:-$HOME/Garvidex}")
cd "$(dirname "$0")"
bash build.sh
repo=$PWD
trap 'bash "$repo/stubs/start.sh" stop' EXIT
cp stubs/Installer.local.config src/bin/Debug/net48/
mkdir -p "$folder"
cd "$folder"
MONO_IOMAP=all mono "$repo/src/bin/Debug/net48/Installer.exe"

#!/usr/bin/env bash
# Installs what the installer needs on Debian (Mono, Xvfb), builds it with its tests and starts the stand-ins.
set -e
cd "$(dirname "$0")"
if ! command -v mono > /dev/null || ! command -v xvfb-run > /dev/null || ! command -v curl > /dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth curl > /dev/null
fi
dotnet build -nologo -v q tests/Installer.Tests
bash stubs/start.sh

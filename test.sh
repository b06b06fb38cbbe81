#!/usr/bin/env bash
# Builds the installer and its tests, starts the stand-ins and runs the tests with Mono under Xvfb.
set -e
cd "$(dirname "$0")"
bash build.sh
trap 'bash stubs/start.sh stop' EXIT
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# The tests run in the runner's own app domain (Mono's SOAP client hides the settings of another one),
# so the runner sits beside them with their settings.
bin=tests/Installer.Tests/bin/Debug/net48
cp "$packages"/xunit.runner.console/2.9.3/tools/net472/xunit.{console.exe,runner.*} $bin/
cp $bin/Installer.Tests.dll.config $bin/xunit.console.exe.config
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono $bin/xunit.console.exe $bin/Installer.Tests.dll -noappdomain | tee /tmp/garvidex-tests.log
result=${PIPESTATUS[0]}
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/garvidex-tests.log | tail -1 |
    awk -F'[:, ]+' '{ print $2 - $6 - $8 " passed, " $6 + $4 " failed" }'
exit $result

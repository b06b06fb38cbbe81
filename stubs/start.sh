#!/usr/bin/env bash
# Builds and starts the stand-ins in the background: the SQL Server stand-in (UDP 1434 and TDS)
# and the web services stand-in (account service, database script service, file store on 127.0.0.1:8780).
# Their output goes to /tmp/garvidex-stubs.log; `bash stubs/start.sh stop` stops them.
set -e
cd "$(dirname "$0")"
if [ -f /tmp/garvidex-stubs.pid ]; then
    kill $(cat /tmp/garvidex-stubs.pid) 2>/dev/null || true
    rm -f /tmp/garvidex-stubs.pid
fi
[ "$1" = stop ] && exit 0
for project in Installers WebServices SqlServer; do
    dotnet build -nologo -v q $project
done
nohup dotnet SqlServer/bin/Debug/net10.0/SqlServer.dll >> /tmp/garvidex-stubs.log 2>&1 &
echo $! >> /tmp/garvidex-stubs.pid
nohup dotnet WebServices/bin/Debug/net10.0/WebServices.dll . >> /tmp/garvidex-stubs.log 2>&1 &
echo $! >> /tmp/garvidex-stubs.pid
for i in $(seq 50); do
    curl -s -o /dev/null http://127.0.0.1:8780/files/garvidex_deploy.zip && exit 0
    sleep 0.2
done
echo "the stand-ins did not start, see /tmp/garvidex-stubs.log" >&2
exit 1

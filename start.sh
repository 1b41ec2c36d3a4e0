#!/usr/bin/env bash
# Builds the service and starts it under mono-service with the stand-ins of stubs/ (see README).
# Stop: kill $(cat /tmp/nortenix.lock); the web service stand-in: kill $(cat run/wsmidelio.pid)
set -e
cd "$(dirname "$0")"
dotnet build src/NorteNix.csproj -v q -nologo
dotnet build stubs/WsMidelio/WsMidelio.csproj -v q -nologo -o run/WsMidelio/bin
cp stubs/WsMidelio/WsMidelio.asmx run/WsMidelio/
cp stubs/NorteNix.Stubs.config src/bin/Debug/net48/
mono run/WsMidelio/bin/NorteNix.WsMidelio.exe --port 8790 --address 127.0.0.1 --root run/WsMidelio > run/wsmidelio.log 2>&1 &
echo $! > run/wsmidelio.pid
export NORTENIX_EVENTLOG_DIR=${NORTENIX_EVENTLOG_DIR:-$PWD/run/eventlog}
mkdir -p "$NORTENIX_EVENTLOG_DIR/Security"
cd src/bin/Debug/net48
mono-service -l:/tmp/nortenix.lock -d:"$PWD" NorteNix.exe

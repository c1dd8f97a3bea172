#!/usr/bin/env bash
# Starts the program: builds, runs the stand-in server in the background and the device in the foreground
# (device options pass through, e.g. ./run.sh --lang pl --account grower@example.com); the server stops when
# the device quits.
set -e
cd "$(dirname "$0")"
dotnet build stubs/Server/Server.csproj -nologo -v q
dotnet build stubs/Device/Device.csproj -nologo -v q
rid=$(ls stubs/Device/bin/Debug/net48/)
mono stubs/Server/bin/Debug/net48/Server.exe > server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
mono "stubs/Device/bin/Debug/net48/$rid/Device.exe" "$@"

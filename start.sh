#!/usr/bin/env bash
# Starts the version server stand-in (stubs/GameCenter) beside the game, then the game (host/),
# which reads one command a line from standard input. GAMECENTER_PORT picks the port (8080).
set -e
cd "$(dirname "$0")"
export GAMECENTER_PORT="${GAMECENTER_PORT:-8080}"
dotnet build stubs/GameCenter/GameCenter.csproj -nologo -v q >/dev/null
dotnet build host/Host.csproj -nologo -v q >/dev/null
dotnet stubs/GameCenter/bin/Debug/net10.0/GameCenter.dll "$GAMECENTER_PORT" >/dev/null &
trap 'kill $! 2>/dev/null' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$GAMECENTER_PORT) 2>/dev/null && break; sleep 0.1; done
dotnet host/bin/Debug/net10.0/Host.dll

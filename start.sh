#!/usr/bin/env bash
# Starts the game: the game server stand-in on 127.0.0.1, then the game on the engine's stand-in with
# http_proxy pointed at it. Usage: ./start.sh [DATA_FOLDER [CHANNEL]]   (default: ./data Platform_BaiDu)
set -euo pipefail
cd "$(dirname "$0")"
port=${GAME_SERVER_PORT:-18080}
dotnet build host -nologo -v q -clp:ErrorsOnly >/dev/null
dotnet build stubs/GameServer -nologo -v q -clp:ErrorsOnly >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet host/bin/Debug/net10.0/Host.dll "$@"

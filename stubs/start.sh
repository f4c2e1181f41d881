#!/usr/bin/env bash
# Starts the updater in the folder named by $1 against the stand-in update server:
# python3's own http.server on 127.0.0.1, serving stubs/server (or the folder in $SERVED).
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8731}
dotnet build -nologo -v q "$here/../src" >&2
dotnet build -nologo -v q "$here/BingoEXV.Win" >&2
python3 -m http.server "$port" --bind 127.0.0.1 --directory "${SERVED:-$here/server}" >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.1; done
cd "$1"
MONO_IOMAP=all mono "$here/../src/bin/Debug/net48/Updater.exe" "http://127.0.0.1:$port/"

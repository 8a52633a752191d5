#!/usr/bin/env bash
# Starts the program: an Xvfb display when there is none, the stand-in servers it needs, then BackgroundMusicSystem.exe on Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
PIDS=()
trap 'for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :92 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  PIDS+=($!)
  export DISPLAY=:92
  sleep 1
fi
dotnet build 001_BackgroundMusicSystem/BackgroundMusicSystem.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
# The database: the SQL Server stand-in on a free port (its data stays in BMS_DATA between starts),
# and the connection strings of the built program's config pointed at that port.
BMS_DATA="${BMS_DATA:-${XDG_DATA_HOME:-$HOME/.local/share}/bms-sqlserver}"
mkdir -p "$BMS_DATA"
: > "$BMS_DATA/server.log"
mono stubs/SqlServer/bin/Debug/SqlServer.exe 0 "$BMS_DATA" >> "$BMS_DATA/server.log" 2>&1 &
PIDS+=($!)
PORT=""
for _ in $(seq 100); do
  PORT=$(grep -o '127\.0\.0\.1:[0-9]*' "$BMS_DATA/server.log" | head -1 | cut -d: -f2 || true)
  [ -n "$PORT" ] && break
  sleep 0.1
done
[ -n "$PORT" ] || { echo "the SQL Server stand-in did not start; see $BMS_DATA/server.log" >&2; exit 1; }
# The message bus (override player across workstations): a RabbitMQ node of its own on BMS_QUEUE_PORT
# (data in BMS_DATA), unless one already answers there.
QUEUE_PORT="${BMS_QUEUE_PORT:-5672}"
if ! (echo > "/dev/tcp/127.0.0.1/$QUEUE_PORT") 2>/dev/null; then
  RMQ="$BMS_DATA/rabbitmq"
  mkdir -p "$RMQ"
  echo '[].' > "$RMQ/enabled_plugins"
  HOME="$RMQ" RABBITMQ_NODENAME="bms$QUEUE_PORT@localhost" RABBITMQ_NODE_IP_ADDRESS=127.0.0.1 RABBITMQ_NODE_PORT="$QUEUE_PORT" \
    RABBITMQ_DIST_PORT=$((QUEUE_PORT + 20000)) RABBITMQ_MNESIA_BASE="$RMQ/mnesia" RABBITMQ_LOG_BASE="$RMQ/log" \
    RABBITMQ_ENABLED_PLUGINS_FILE="$RMQ/enabled_plugins" RABBITMQ_CONFIG_FILE="$RMQ/none" \
    /usr/lib/rabbitmq/bin/rabbitmq-server > "$RMQ/server.log" 2>&1 &
  PIDS+=($!)
  for _ in $(seq 300); do (echo > "/dev/tcp/127.0.0.1/$QUEUE_PORT") 2>/dev/null && break; sleep 0.1; done
  (echo > "/dev/tcp/127.0.0.1/$QUEUE_PORT") 2>/dev/null || { echo "RabbitMQ did not start; see $RMQ/server.log" >&2; exit 1; }
fi
# The built config, and the settings the program saved on an earlier start (user.config, which wins over it):
# the connection strings pointed at the database's port, QueueServer at the queue's.
POINT=(-e "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$PORT/g" -e "/name=\"QueueServer\"/{n;s#<value>.*</value>#<value>host=127.0.0.1;port=$QUEUE_PORT</value>#}")
sed -i "${POINT[@]}" 001_BackgroundMusicSystem/bin/Debug/BackgroundMusicSystem.exe.config
find "${XDG_DATA_HOME:-$HOME/.local/share}" -path '*BackgroundMusicSystem.exe_*' -name user.config \
  -exec sed -i "${POINT[@]}" {} + 2>/dev/null || true
cd 001_BackgroundMusicSystem/bin/Debug
mono BackgroundMusicSystem.exe "$@"

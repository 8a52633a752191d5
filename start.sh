#!/usr/bin/env bash
# Starts the program: an Xvfb display when there is none, the stand-in servers it needs, then BackgroundMusicSystem.exe on Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :92 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  trap 'kill $! 2>/dev/null || true' EXIT
  export DISPLAY=:92
  sleep 1
fi
dotnet build 001_BackgroundMusicSystem/BackgroundMusicSystem.csproj -nologo -v q
cd 001_BackgroundMusicSystem/bin/Debug
exec mono BackgroundMusicSystem.exe "$@"

#!/usr/bin/env bash
# Runs one library part's short example: ./example.sh NAME (the folder name under examples/).
set -euo pipefail
cd "$(dirname "$0")"
name=${1:?usage: ./example.sh NAME}
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :93 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  trap 'kill $! 2>/dev/null || true' EXIT
  export DISPLAY=:93
  sleep 1
fi
dotnet build "examples/$name" -nologo -v q
exe=$(ls examples/"$name"/bin/Debug/*.exe | head -1)
mono "$exe" "${@:2}"

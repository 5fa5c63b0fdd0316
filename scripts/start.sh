#!/usr/bin/env bash
# Builds and starts LorreNia.exe under Mono (MONO_IOMAP=all), under Xvfb when there is no display.
# Its arguments go to the program: "auto" starts it minimised.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/services.sh" install
dotnet build "$root/001_LorreNia/LorreNia.csproj" -nologo -v q
cd "$root/001_LorreNia/bin/Debug/net48"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono LorreNia.exe "$@"; else exec xvfb-run -a mono LorreNia.exe "$@"; fi

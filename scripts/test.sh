#!/usr/bin/env bash
# The test command: installs what is missing, starts the test database servers, builds the
# solution and runs every test (under Xvfb, with MONO_IOMAP=all as at the programs' start).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh install
bash scripts/services.sh start
trap 'bash scripts/services.sh stop' EXIT
export MONO_IOMAP=all
dotnet build BackEnd.slnx -nologo -v q
xvfb-run -a dotnet test BackEnd.slnx --no-build -nologo

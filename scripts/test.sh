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
# Mono's HttpListener takes the HTTPS certificate of HttpsServers.InitServer's test port from here.
httpcfg -del -port 18444 >/dev/null 2>&1 || true
httpcfg -add -port 18444 -p12 001_LorreNia/localhost.pfx -pwd '<PFX_PASSWORD>' >/dev/null
xvfb-run -a dotnet test BackEnd.slnx --no-build -nologo

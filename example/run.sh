#!/usr/bin/env bash
# Starts the stand-in for the cloud servers (stubs/CloudServer), runs the example against it with
# the settings the stand-in prints, then stops the stand-in. Argument: a user token (default Alice's).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/CloudServer >/dev/null
dotnet build example >/dev/null
log=$(mktemp)
dotnet run --no-build --project stubs/CloudServer >"$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until grep -q '^Running' "$log"; do kill -0 $server; sleep 0.2; done
eval "$(grep '^export ' "$log")"
dotnet run --no-build --project example -- "${1:-alice-login-token}"

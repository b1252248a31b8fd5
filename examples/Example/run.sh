#!/usr/bin/env bash
# Starts the stand-in sign-on service on the port that App.config names, runs the example against
# it with the key that the service accepts, then stops the service.
# Usage: examples/Example/run.sh USERNAME PASSWORD EMAIL
set -euo pipefail
cd "$(dirname "$0")/../.."
dotnet build examples/Example -nologo -v q
coproc SERVICE { exec python3 stubs/MembershipService/membership_service.py 8917 example-key; }
trap 'kill "$SERVICE_PID"' EXIT
read -r _ <&"${SERVICE[0]}"
mono examples/Example/bin/Debug/net48/Example.exe example-key "$@"

#!/usr/bin/env bash
# Starts the program with the stand-ins of stubs/: builds both, starts the stand-ins on
# 127.0.0.1 (Beacon on 8085, SQL Server on 14330) until the program ends, and runs a copy of the
# program in stubs/bin/run (where its files are written) whose BeaconBaseURL points at the
# Beacon stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build src
dotnet build stubs
mono stubs/bin/Debug/net48/Stubs.exe 8085 14330 120 &
iStubsPid=$!
trap 'kill $iStubsPid 2>/dev/null || true' EXIT

mkdir -p stubs/bin/run
cp src/bin/Debug/net48/* stubs/bin/run/
sed -i 's|<value>https://api.beaconama.net</value>|<value>http://127.0.0.1:8085</value>|' stubs/bin/run/UAReaderToBeaconAdapter.exe.config
cd stubs/bin/run && mono UAReaderToBeaconAdapter.exe

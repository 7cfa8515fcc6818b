#!/usr/bin/env bash
# Builds every project and runs every test project under Mono, on a private X display (Xvfb) for the
# WinForms tests, one test project at a time (they share the database and the service port). Starts the
# private MariaDB for the data tests, and stops it afterwards.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
scripts/mariadb.sh start || exit 1
xvfb-run -a dotnet test ImportExport.slnx -m:1 "$@"
rc=$?
scripts/mariadb.sh stop
exit $rc

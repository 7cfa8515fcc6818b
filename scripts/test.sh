#!/usr/bin/env bash
# Builds every project and runs every test project under Mono. Starts the private MariaDB for the
# data tests when its script is there, and stops it afterwards.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
started=
if [ -x scripts/mariadb.sh ]; then
    scripts/mariadb.sh start || exit 1
    started=1
fi
dotnet test ImportExport.slnx "$@"
rc=$?
if [ -n "$started" ]; then scripts/mariadb.sh stop; fi
exit $rc

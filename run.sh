#!/bin/sh
# ./run.sh test: installs what is missing, starts PostgreSQL, builds and runs the tests.
# ./run.sh start [ServerName Database User [Password [BaseType]]]: the same up to the build, then starts SUP.
set -e
cd "$(dirname "$0")"
root() { if [ "$(id -u)" = 0 ]; then "$@"; else sudo "$@"; fi; }
if ! dpkg -s mono-complete xvfb postgresql >/dev/null 2>&1; then
    root apt-get update
    root env DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb postgresql
fi
# A socket lock file left by a server that no longer runs would stop the start.
if ! pg_isready -q; then root rm -f /var/run/postgresql/.s.PGSQL.*.lock; root service postgresql start; fi
# The stand-in database, as App.config names it, is made and loaded from stubs/banco.sql once.
if ! root runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'sup'" | grep -q 1; then
    root runuser -u postgres -- psql -qc "CREATE ROLE sup LOGIN PASSWORD 'sup'" -c "CREATE DATABASE sup OWNER sup"
    PGPASSWORD=sup psql -h localhost -U sup -d sup -qf stubs/banco.sql
fi
dotnet build tests
export MONO_IOMAP=all
case "$1" in
    test) xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/SUP.Tests.dll -parallel none ;;
    start) shift; if [ -n "$DISPLAY" ]; then mono src/bin/Debug/net48/SUP.exe "$@"; else xvfb-run -a mono src/bin/Debug/net48/SUP.exe "$@"; fi ;;
esac

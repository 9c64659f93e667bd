#!/usr/bin/env bash
# Installs what is missing (Debian packages), builds the whole suite and runs every test.
set -e
cd "$(dirname "$0")"
need=""
for p in mono-devel xvfb xauth libgdiplus sqlite3 mono-xsp4; do
	dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
fi
export MONO_IOMAP=all
# vbnc (Visual Basic snippets) is the stand-in in stubs/vbnc, built into bin/vbnc.
export PATH="$PWD/bin/vbnc:$PATH"
dotnet build Suite.slnx
xvfb-run -a dotnet test Suite.slnx --no-build

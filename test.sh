#!/usr/bin/env bash
# Installs what is missing (Debian packages), builds the whole suite and runs every test.
set -e
cd "$(dirname "$0")"
need=""
for p in mono-devel xvfb xauth libgdiplus sqlite3 mono-xsp4 cups printer-driver-cups-pdf poppler-utils; do
	dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
fi
# Print and Print Preview need a printer: CUPS with the PDF printer (cups-pdf writes to ~/PDF).
pgrep -x cupsd >/dev/null || cupsd || true
for i in 1 2 3 4 5 6 7 8 9 10; do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd || true
lpadmin -d PDF || true
export MONO_IOMAP=all
# vbnc (Visual Basic snippets) is the stand-in in stubs/vbnc, built into bin/vbnc.
export PATH="$PWD/bin/vbnc:$PATH"
dotnet build Suite.slnx
# RegAsm.exe, which Mono lacks (the stand-in in stubs/RegAsm), where the Health Auditor's
# registration tool looks for it: the runtime's folder.
cp bin/RegAsm.exe /usr/lib/mono/4.5/RegAsm.exe
# One test project at a time, each on its own X display; a test that hangs is ended after 10 minutes.
# -noreset: by default the X server resets when its last client leaves, and a window opened in that
# moment fails ("Could not open display"), as when a test's own form follows a program it started.
rc=0
for t in 001_CYVETOCodeAuditor/CYVETO.CodeAuditor.UnitTests.csproj tests/*/*Tests.csproj; do
	xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test "$t" --no-build --blame-hang-timeout 10m || rc=1
done
exit $rc

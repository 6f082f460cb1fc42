#!/usr/bin/env bash
# Builds DordaVik and the two stand-in servers, starts the servers on 127.0.0.1 (at the ports
# of DordaVik.exe.config; the centre with its own paasid and secret), then runs `mono DordaVik.exe` with the given arguments, or
# reads commands from standard input. Stops the servers when it ends.
set -e
cd "$(dirname "$0")"
for p in src stubs/CenterServer stubs/IrisServer; do
  dotnet build -nologo -v q "$p" >/dev/null
done
exe=src/bin/Debug/net48/DordaVik.exe
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$exe.config"; }
port() { setting "$1" | sed 's#.*:\([0-9]*\)/*$#\1#'; }
mkdir -p .run
# the IRIS database is made anew when its schema or seed has changed since it was made
for f in stubs/IrisServer/schema.sql stubs/IrisServer/seed.sql; do [ .run/iris.db -nt "$f" ] || rm -f .run/iris.db; done
mono stubs/CenterServer/bin/Debug/net48/CenterServer.exe --port "$(port centerURL)" \
  --paasid dordavik --secret dordavik-secret >.run/center.log 2>&1 &
center=$!
mono stubs/IrisServer/bin/Debug/net48/IrisServer.exe --port "$(port irisURL)" --db .run/iris.db >.run/iris.log 2>&1 &
iris=$!
trap 'kill $center $iris 2>/dev/null' EXIT
for log in .run/center.log .run/iris.log; do
  for i in $(seq 50); do [ -s "$log" ] && break; sleep 0.2; done
done
# Printing goes to the default printer: CUPS with the cups-pdf queue "PDF" (bills land in ~/PDF).
if command -v cupsd >/dev/null; then
  pgrep -x cupsd >/dev/null || cupsd
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpstat -d 2>/dev/null | grep -q ': PDF$' || lpadmin -d PDF
fi
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
  mono "$exe" "$@"
else
  xvfb-run -a mono "$exe" "$@"
fi

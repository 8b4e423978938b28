#!/bin/bash
# Builds everything and runs the tests under Mono: starts the web application (start-web.sh) and the
# serial stand-in, runs the xunit tests under Xvfb with DSDPlus.exe's stand-in on PATH, then stops them.
cd "$(dirname "$0")"
./start-web.sh > /dev/null || exit 1
rm -f run/*.wav
stubs/serial/serial.sh || { ./start-web.sh stop; exit 1; }
export PATH="$PWD/stubs/DSDPlus/bin:$PATH"
xvfb-run -a env LD_PRELOAD="$PWD/run/modemlines.so" mono \
  "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/bin/Debug/net48/Tests.dll
status=$?
stubs/serial/serial.sh stop
./start-web.sh stop
exit $status

#!/bin/bash
# Stand-in for the radio's serial interface. socat makes a pseudo-terminal, linked as $SERIAL_PORT
# (/dev/ttyUSB-repeater unless set) where SerialPort.GetPortNames lists it; what a program writes to it
# arrives at socat's end and is appended to run/serial-far-end. A program started with
# LD_PRELOAD=run/modemlines.so (built here from modemlines.c) can set RTS and DTR on it, and each
# change is reported on its standard error. "serial.sh stop" ends it.
cd "$(dirname "$0")/../.."
PORT=${SERIAL_PORT:-/dev/ttyUSB-repeater}
mkdir -p run
[ -f run/socat.pid ] && kill $(cat run/socat.pid) 2>/dev/null
rm -f run/socat.pid
[ "$1" = stop ] && exit 0
gcc -shared -fPIC -o run/modemlines.so stubs/serial/modemlines.c -ldl || exit 1
socat -u PTY,link=$PORT,raw,echo=0 OPEN:run/serial-far-end,creat,append &
echo $! > run/socat.pid
for i in $(seq 50); do [ -e $PORT ] && exit 0; sleep 0.1; done
echo "serial stand-in: $PORT did not appear" >&2
exit 1

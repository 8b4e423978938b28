#!/bin/bash
# Starts the Repeater program (Form1) under Mono with its stand-ins: the serial interface
# (stubs/serial, port /dev/ttyUSB-repeater), the sound card (stubs/NAudio.WinMM: the WAV named by
# WAVE_IN_FILE is its input, and what it plays goes to WAVE_OUT_FILE, run/played.wav unless set) and
# the decoder (stubs/DSDPlus, on PATH: DSDPLUS_FRAMES names the file of frames that it reports).
# Without a screen ($DISPLAY unset) it runs under xvfb-run.
cd "$(dirname "$0")"
mkdir -p run
dotnet build -v q -nologo build.slnx > run/build.log || { cat run/build.log; exit 1; }
stubs/serial/serial.sh || exit 1
export PATH="$PWD/stubs/DSDPlus/bin:$PATH"
export WAVE_OUT_FILE=${WAVE_OUT_FILE:-$PWD/run/played.wav}
[ -n "$DISPLAY" ] || XVFB="xvfb-run -a"
$XVFB env LD_PRELOAD="$PWD/run/modemlines.so" mono src/Repeater/bin/Debug/net48/Repeater.exe
stubs/serial/serial.sh stop

#!/usr/bin/env bash
# Builds the reader driver that pcscd loads for the stand-in readers (readerdevice.conf): vpcd keeps
# a reader's state in globals, so each reader gets its own copy of this driver and of vpcd.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o libifdreaderdevice.so ifd-readerdevice.c -ldl
for n in $(seq 0 $(($(grep -c "^LIBPATH" readerdevice.conf) - 1))); do
  cp libifdreaderdevice.so "libifdreaderdevice-$n.so"
  cp /usr/lib/pcsc/drivers/serial/libifdvpcd.so "libifdvpcd-$n.so"
done

#!/usr/bin/env bash
# Builds the SmsHashDLL stand-in (needs gcc and libssl-dev) into bin/libSmsHashDLL.so, which
# RentaNex.csproj copies beside RentaNex.dll, where Mono finds it for "SmsHashDLL.dll".
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libSmsHashDLL.so SmsHashDLL.c -lcrypto

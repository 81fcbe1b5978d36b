#!/usr/bin/env bash
# Builds the FlexiScript stand-in (needs gcc) into bin/libFlexiScript.so, which
# FlexiScriptBuilder.csproj copies beside FlexiScriptBuilder.dll, where Mono finds it for "FlexiScript.dll".
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libFlexiScript.so FlexiScript.c

#!/usr/bin/env bash
# Builds the native stand-ins of stubs/native with gcc into stubs/native/bin, under the names the
# DllImports of 011 EvdeDex look for (Mono opens "LR/OBDDiagnosis.dll" etc. in the folder of the
# assembly; stubs/Stubs.csproj copies stubs/native/bin there), and libptyserial.so, which the
# serial stand-ins need in LD_PRELOAD (see README "Device example").
set -e
cd "$(dirname "$0")/../stubs/native"
mkdir -p bin/LR bin/TC
gcc -shared -fPIC -O2 -Wall -o bin/LR/OBDDiagnosis.dll obddiagnosis.c -lpthread
gcc -shared -fPIC -O2 -Wall -o bin/TC/OBDDiagnosis.dll obddiagnosis.c -lpthread
gcc -shared -fPIC -O2 -Wall -o bin/ProjectObd.dll projectobd.c
gcc -shared -fPIC -O2 -Wall -o bin/libptyserial.so ptyserial.c -ldl

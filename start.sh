#!/usr/bin/env bash
# Starts the program: builds it, starts its database (scripts/db.sh), makes the working folder run/ with the C:/… and D:/… folders the
# program uses, puts the settings file there on the first start, and runs the main window under
# Mono (under Xvfb where there is no display).
set -e
cd "$(dirname "$0")"
dotnet build exhaustDetect.sln -v q -nologo >/dev/null
bash scripts/db.sh start
mkdir -p run/C:/jcdatatxt "run/D:/环检配置文件" run/bk
mono stubs/SubProgram/bin/Debug/net48/SubProgram.exe --install "run/D:/环保检测子程序2018"
[ -f 'run/D:\环检配置文件\appConfig.ini' ] || cp exhaustDetect/appConfig.ini 'run/D:\环检配置文件\appConfig.ini'
cd run
exe=../exhaustDetect/bin/Debug/net48/exhaustDetect.exe
if [ -n "$DISPLAY" ]; then exec mono "$exe"; else exec xvfb-run -a mono "$exe"; fi

#!/usr/bin/env bash
# Starts the stand-ins (SQL Server on 127.0.0.1:14330 with its data kept in ./veri, which sql/
# and the commercial system's schema create and fill when it is new; mail on 2525 and SMS on
# 2526, recorded in ./posta) and then the program, as the settings' defaults expect. Under a
# machine without a screen run it with xvfb-run -a.
set -e
cd "$(dirname "$0")"
dotnet build Norvelia.csproj -v q -nologo
dotnet build stubs/SqlServer/SqlServer.csproj -c Release -v q -nologo
dotnet build stubs/PostaSms/PostaSms.csproj -c Release -v q -nologo
ilk=()
[ -d veri ] || ilk=(sql/*.sql stubs/*.sql)
mkdir -p veri
: > veri/sunucu.log
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port 14330 --data veri "${ilk[@]}" > veri/sunucu.log 2>&1 &
sql=$!
mkdir -p posta
dotnet stubs/PostaSms/bin/Release/net10.0/PostaSms.dll --smtp 2525 --http 2526 --out posta > /dev/null 2>&1 &
posta=$!
trap 'kill $sql $posta 2>/dev/null' EXIT
until grep -q listening veri/sunucu.log 2>/dev/null; do sleep 0.5; done
LANG=tr_TR.UTF-8 MONO_IOMAP=all mono bin/Debug/net48/Norvelia.exe

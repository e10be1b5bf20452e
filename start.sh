#!/usr/bin/env bash
# Starts the stand-ins and TRACES as a calling program does: ./start.sh "<the '~'-separated argument>".
# DISPLAY must name an X display. The program runs in run/, where the sample data of stubs/data are copied,
# so relative paths in the argument name files there.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
for project in TRACES.csproj stubs/mono-webkit stubs/traces-site stubs/sqlserver; do
    dotnet build "$root/$project" -c Release -nologo -v q
done
mkdir -p "$root/run"
cp -n "$root"/stubs/data/*.txt "$root"/stubs/data/*.fvu "$root"/stubs/data/*.xlsx "$root/run/"
# The Access databases of TdsPac and saltds sit beside the program (OLE DB stand-in: SQLite files).
for db in TdsPac saltds; do
    [ -f "$root/bin/Release/net48/$db.mdb" ] || (cd "$root/stubs/data" && csharp -r:Mono.Data.Sqlite -s createdb.cs $db.sql "$root/bin/Release/net48/$db.mdb")
done
# Stand-in for regedit: frmTRACES_Load would otherwise shell-execute json.reg, which Mono can't do.
csharp -s "$root/stubs/regedit/regedit.cs" "$root/TRACES/json.reg"
port=${TRACES_SITE_PORT:-8800}
mono "$root/stubs/traces-site/bin/Release/net48/TracesSite.exe" "$root/stubs/traces-site/site.xml" "$port" > "$root/run/site.log" 2>&1 &
stand_ins=$!
# TDSPACSQL: the SQL Server stand-in listens where the argument's server part ([2] 127.0.0.1,<port>) points, takes its
# SQL login ([4] user, [5] password) and keeps the sample database in run/TdsPacSql.db.
IFS='~' read -r -a part <<< "$1~"
if [ "${part[0]}" = SQL ]; then
    [ -f "$root/run/TdsPacSql.db" ] || (cd "$root/stubs/data" && csharp -r:Mono.Data.Sqlite -s createdb.cs TdsPacSql.sql "$root/run/TdsPacSql.db")
    mono "$root/stubs/sqlserver/bin/Release/net48/SqlServer.exe" "$root/run/TdsPacSql.db" "${part[2]#*,}" "${part[4]}" "${part[5]}" > "$root/run/sqlserver.log" 2>&1 &
    stand_ins="$stand_ins $!"
fi
trap 'kill $stand_ins' EXIT
export LANG=en_IN.UTF-8 MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH="$root/stubs/mono-webkit/bin/Release/net48"
export MONO_WEBKIT_HOSTS="www.tdscpc.gov.in=127.0.0.1:$port,www.incometaxindiaefiling.gov.in=127.0.0.1:$port,www1.incometaxindiaefiling.gov.in=127.0.0.1:$port"
cd "$root/run"
mono "$root/bin/Release/net48/TRACES.exe" "$1"

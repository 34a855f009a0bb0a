#!/usr/bin/env bash
# Builds the program, starts the SQL Server stand-in with db/schema.sql and the data files given,
# and opens FormPrincipal; the stand-in stops when the program closes.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/Constancias_SIAE.csproj -nologo -v q
bash stubs/SqlServer/start.sh "$@"
trap "bash '$PWD/stubs/SqlServer/start.sh' stop" EXIT
cd src/bin/Debug/net48
LANG=es_MX.UTF-8 MONO_IOMAP=all mono Constancias_SIAE.exe

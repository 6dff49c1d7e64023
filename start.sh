#!/usr/bin/env bash
# Starts the XRT 9000 Configuration Tool against the stand-in XRT site on 127.0.0.1:4445.
# Builds when needed, puts the language pack and help page where the program looks for them,
# and passes its arguments on to the program (e.g. the command-line auto-connect arguments).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

EXE=SollaTra/bin/Debug/XrtConfigurationTool.exe
SITE=stubs/XrtSite/bin/Debug/XrtSite.exe
if [ ! -f "$EXE" ] || [ ! -f "$SITE" ] || [ -n "$(find ConnectPlusI18N NnmMessaging SollaTra stubs \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' \) -newer "$EXE" 2>/dev/null | head -1)" ]; then
    dotnet build XrtConfigurationTool.slnx -nologo -v:q
fi

# CommonPaths: <CommonApplicationData>/<Company>/<Product>, and under Mono CommonApplicationData is /usr/share.
DATA=/usr/share/XrtConfigurationTool/XrtConfigurationTool
mkdir -p "$DATA/Language" "$DATA/Help Files"
rm -f "$DATA"/Language/*
cp SollaTra/Language/* "$DATA/Language/"
cp "SollaTra/Help Files/Help.html" "$DATA/Help Files/"

mono "$SITE" 4445 &
SITE_PID=$!
trap 'kill $SITE_PID 2>/dev/null || true' EXIT

if [ -n "${DISPLAY:-}" ]; then
    mono "$EXE" "$@"
else
    xvfb-run -a mono "$EXE" "$@"
fi

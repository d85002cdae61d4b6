#!/bin/bash
# Builds the launcher, then runs it from bin/ against fresh local application data folders.
cd "$(dirname "$0")/.." && dotnet build src -o bin -nologo -v q || exit 1
name=$(grep -o 'paramAppName = "[^,]*' src/Program.cs | cut -d'"' -f2)
pass=0 fail=0
check() { if [ "$1" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $2"; fi; }
launch() # [old]: another app is installed, and the old copy too when asked
{
	data=$(mktemp -d); mkdir -p "$data/Apps/Other"
	[ -z "$1" ] || { mkdir "$data/Apps/$name" && touch "$data/Apps/$name/app.exe"; }
	out=$(cd bin && XDG_DATA_HOME=$data mono VelroMex.exe)
}

launch old; [ ! -e "$data/Apps/$name" ] && [ -d "$data/Apps/Other" ]; check $? "job 1: the old copy is removed, other apps stay"
launch && [ "$out" = "bundled copy started" ]; check $? "job 2: with no old copy the bundled copy still starts"
out=$(cd / && XDG_DATA_HOME=$data mono "$OLDPWD/bin/VelroMex.exe" 2>&1); [ "$out" = "bundled copy started" ]
check $? "job 2: started from another folder, the bundled copy still starts"

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]

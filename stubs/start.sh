#!/usr/bin/env bash
# Starts the launcher against the stand-ins: a game folder holding the stand-in game
# (stubs/Game) as moh.exe and MoHMPGame.exe, and a local static server (python3 -m http.server)
# for stubs/server/launcherConfig.json and a patch archive for each game. Everything lives in a
# new folder under /tmp, which is also the launcher's HOME, so its Documents folder is there too.
set -euo pipefail
repo=$(cd "$(dirname "$0")/.." && pwd)
run=$(mktemp -d /tmp/NeptuneLauncher.run.XXXXXX)

dotnet build "$repo/src/NeptuneLauncher/NeptuneLauncher.csproj" -nologo -v q
dotnet build "$repo/stubs/Game/Game.csproj" -nologo -v q

mkdir -p "$run/game" "$run/server" "$run/home/NeptuneLauncher"
cp "$repo/stubs/Game/bin/Debug/net48/Game.exe" "$run/game/moh.exe"
cp "$repo/stubs/Game/bin/Debug/net48/Game.exe" "$run/game/MoHMPGame.exe"

port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
sed "s/PORT/$port/g" "$repo/stubs/server/launcherConfig.json" > "$run/server/launcherConfig.json"
python3 - "$run/server" <<'PY'
import sys, zipfile
for patch, files in {"SpPatch.zip": ["Binaries/sp_patch.dll", "Data/sp_maps.txt"],
                     "MpPatch.zip": ["Binaries/mp_patch.dll", "Data/mp_servers.txt"]}.items():
    with zipfile.ZipFile(f"{sys.argv[1]}/{patch}", "w") as archive:
        for name in files:
            archive.writestr(name, f"{name} from {patch}\n")
PY
echo "{\"OnlineConfigUrl\": \"http://127.0.0.1:$port/launcherConfig.json\"}" > "$run/home/NeptuneLauncher/settings.json"

python3 -m http.server --bind 127.0.0.1 --directory "$run/server" "$port" > "$run/server.log" 2>&1 &
server=$!
trap 'kill $server' EXIT
echo "run folder: $run (the game records its starts in $run/game/launched.txt)"

cd "$run/game"
launcher="$repo/src/NeptuneLauncher/bin/Debug/net48/NeptuneLauncher.exe"
if [ -n "${DISPLAY:-}" ]; then
    HOME="$run/home" mono "$launcher"
else
    HOME="$run/home" xvfb-run -a mono "$launcher"
fi

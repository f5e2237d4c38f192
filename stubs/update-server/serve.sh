#!/bin/sh
# Stand-in for the author's update server, which FormCheckUpdate asks for its version file at
# VersionInfoUrlBase (https://updates.example/public/AppVersion/AppManager_Version.json).
# It serves one case folder of this directory on this machine only, at the same path:
#   new      latest_version 1.0.1 (newer than the program's 1.0.0.0): "最新バージョン [ 1.0.1 ] が利用可能です"
#   same     latest_version 1.0.0.0 (the program's own version):       "最新バージョン [ 1.0.0.0 ] を使用中です"
#   disabled 1.0.0.0 listed in disable_scripts:                        "このバージョンは無効化されています"
# The program's App.config (appSettings VersionInfoUrl) points at http://127.0.0.1:8765/.
# Usage: stubs/update-server/serve.sh new|same|disabled [port]    (Ctrl+C stops it)
case="${1:-new}"
port="${2:-8765}"
exec python3 -m http.server "$port" --bind 127.0.0.1 --directory "$(dirname "$0")/$case"

#!/bin/bash
# Installs what is missing, builds the AjaxControlToolkit stand-in and the database, and serves
# the site on http://127.0.0.1:8080 (nginx, fastcgi-mono-server4 on 127.0.0.1:9000) until stopped.
cd "$(dirname "$0")" || exit 1
missing=""
for package in mono-fastcgi-server4 mono-mcs libmono-sqlite4.0-cil sqlite3 nginx curl; do
    dpkg -s $package > /dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing || exit 1
fi
mkdir -p src/Bin
mcs -target:library -r:System.Web -out:src/Bin/AjaxControlToolkit.dll stubs/AjaxControlToolkit/HoverMenuExtender.cs || exit 1
[ -f src/App_Data/app.db ] || sqlite3 src/App_Data/app.db < src/App_Data/app.sql || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD/" -c nginx.conf

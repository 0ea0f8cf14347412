#!/bin/bash
# Builds the site, creates its database when missing and serves it at http://127.0.0.1:$PORT/
# (8080 unless PORT is set) until stopped; the FastCGI server listens on PORT+1.
set -e
cd "$(dirname "$0")"
SRC=$PWD/src PORT=${PORT:-8080} RUN=$(mktemp -d)
dotnet build src -nologo -v q
[ -f src/App_Data/Database1.db ] || sqlite3 src/App_Data/Database1.db < src/App_Data/Database1.sql
sed -e "s|@RUN@|$RUN|; s|@PORT@|$PORT|; s|@SRC@|$SRC|; s|@FCGI@|$((PORT + 1))|" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$SRC"/ /socket=tcp:127.0.0.1:$((PORT + 1)) & FCGI=$!
nginx -c "$RUN/nginx.conf" & NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap exit INT TERM
wait

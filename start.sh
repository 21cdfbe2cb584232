#!/usr/bin/env bash
# Starts the site: fastcgi-mono-server4 on Web/ behind nginx on 127.0.0.1:$PORT (8080).
# Makes the database from schema.sql when it is missing. Ctrl-C stops them all.
# Also starts the mail stand-in on 127.0.0.1:$SMTP_PORT (2525), its messages in RUN_DIR/mail.log,
# and builds the shell32 stand-in; SMTP_PORT, when given, is written into the served web.config.
# WEB_DIR, PORT, FCGI_PORT, SMTP_PORT and RUN_DIR let another copy of the site run beside this one.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
WEB=$(cd "${WEB_DIR:-$ROOT/Web}" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=${RUN_DIR:-$ROOT/.run}
mkdir -p "$RUN" "$WEB/UploadFiles" "$WEB/SelriVio/DataBackup"
RUN=$(cd "$RUN" && pwd)
[ -z "${SMTP_PORT:-}" ] || sed -i "s|port=\"[0-9]*\"|port=\"$SMTP_PORT\"|" "$WEB/web.config"
gcc -shared -fPIC -o "$RUN/libshell32.so" "$ROOT/stubs/shell32/shell32.c"
export LD_LIBRARY_PATH="$RUN${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
[ -f "$WEB/App_Data/MyData.mdb" ] || sqlite3 "$WEB/App_Data/MyData.mdb" < "$WEB/App_Data/schema.sql"
sed -e "s|@WEB@|$WEB|g" -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    "$ROOT/conf/nginx.conf" > "$RUN/nginx.conf"
export MONO_IOMAP=all
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$WEB"/ /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &
/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:"${SMTP_PORT:-2525}" > "$RUN/mail.log" 2>&1 &
nginx -p "$RUN/" -c "$RUN/nginx.conf" -g 'daemon off;' &
echo "site: http://127.0.0.1:$PORT/"
wait

#!/usr/bin/env bash
# Builds QuavoLix and serves it on http://127.0.0.1:$PORT/ through mono-fastcgi-server4 behind nginx.
# PORT (8080), FCGI_PORT (9000) and WEBROOT (src/QuavoLix) come from the environment;
# NOBUILD=1 skips the build. Both servers stop when this script ends.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
WEBROOT=$(realpath "${WEBROOT:-src/QuavoLix}")
[ -n "$NOBUILD" ] || dotnet build src/QuavoLix.csproj -nologo -v q
[ -f "$WEBROOT/App_Data/QuavoLix.db" ] || sqlite3 "$WEBROOT/App_Data/QuavoLix.db" < "$WEBROOT/App_Data/QuavoLix.sql"
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN;
    fastcgi_temp_path $RUN;
    server {
        listen 127.0.0.1:$PORT;
        root $WEBROOT;
        location / {
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -p "$RUN" -c "$RUN/nginx.conf" &
echo "QuavoLix: http://127.0.0.1:$PORT/Default.aspx"
wait

#!/usr/bin/env bash
# Installs what is missing, builds the site and serves it on http://127.0.0.1:$PORT/ (8080 unless PORT
# says otherwise): fastcgi-mono-server4 on 127.0.0.1:$FASTCGI_PORT (9000) behind nginx. Ctrl+C ends both.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
scripts/setup.sh
dotnet build SaralTDS.csproj
site=$PWD/site
run=$PWD/.run
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $run/nginx-access.log;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$PORT;
        root $site;
        location = / { return 302 /Authentication/Login.aspx; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$FASTCGI_PORT > "$run/fastcgi.log" 2>&1 &
fastcgi=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $web $fastcgi 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
echo "Saral TDS: http://127.0.0.1:$PORT/ (Ctrl+C stops it)"
wait -n $fastcgi $web

#!/usr/bin/env bash
# Installs what a new machine lacks (as root, from Debian's packages): Mono, which runs the site and
# the tests (mono-devel, with Mono.Data.Sqlite), its FastCGI server and nginx, which serve the site.
set -euo pipefail
need=()
[ -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] && command -v mono >/dev/null || need+=(mono-devel)
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v nginx >/dev/null || need+=(nginx-light)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi

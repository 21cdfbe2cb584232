#!/usr/bin/env bash
# Installs the Debian packages that the site, its build and its tests need.
set -euo pipefail
apt-get update -q
DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel libmono-sqlite4.0-cil mono-fastcgi-server4 \
    nginx-light sqlite3 libgdiplus python3-aiosmtpd gcc

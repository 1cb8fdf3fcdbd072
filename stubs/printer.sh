#!/usr/bin/env bash
# Stand-in for an outlet's network label printer (a device): netcat, from Debian's netcat-openbsd,
# listens on this machine's port 9100 in the background and appends each label it receives to a
# file (labels.zpl by default).
set -e
out=$(realpath "${1:-labels.zpl}")
if ! command -v nc >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y netcat-openbsd
fi
pkill -f "nc -dlk localhost 9100" || true
nohup nc -dlk localhost 9100 >> "$out" 2>/dev/null &
sleep 1
echo "Label printer listening on localhost:9100, labels go to $out"

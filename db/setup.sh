#!/usr/bin/env bash
# Installs MariaDB from Debian when it is missing, starts it, and loads db/schema.sql afresh
# into database common (user common, password common). Runs as root, again and again.
set -e
cd "$(dirname "$0")"
if ! command -v mariadbd >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping --silent 2>/dev/null; then
  service mariadb start
fi
# The code writes '' into number columns, which strict mode refuses.
mariadb -u root <<'SQL'
SET GLOBAL sql_mode = 'NO_ENGINE_SUBSTITUTION';
DROP DATABASE IF EXISTS common;
CREATE DATABASE common CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'common'@'localhost' IDENTIFIED BY 'common';
GRANT ALL PRIVILEGES ON common.* TO 'common'@'localhost';
SQL
mariadb -u root common < schema.sql

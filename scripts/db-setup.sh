#!/usr/bin/env bash
# Installs MariaDB when missing, starts it, and creates the test databases and the user ping/ping.
# Safe to run again: every step checks first or is idempotent.
set -euo pipefail
export PATH="$PATH:/usr/sbin:/sbin"
SUDO=""
[ "$(id -u)" -ne 0 ] && SUDO="sudo"
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mariadb-server
fi
if ! $SUDO mariadb -e "SELECT 1" >/dev/null 2>&1; then
  $SUDO service mariadb start
fi
for i in $(seq 1 30); do
  $SUDO mariadb -e "SELECT 1" >/dev/null 2>&1 && break
  sleep 1
done
$SUDO mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS ping_test;
CREATE DATABASE IF NOT EXISTS ping_test2;
CREATE USER IF NOT EXISTS 'ping'@'localhost' IDENTIFIED BY 'ping';
CREATE USER IF NOT EXISTS 'ping'@'127.0.0.1' IDENTIFIED BY 'ping';
GRANT ALL PRIVILEGES ON ping_test.* TO 'ping'@'localhost';
GRANT ALL PRIVILEGES ON ping_test2.* TO 'ping'@'localhost';
GRANT ALL PRIVILEGES ON ping_test.* TO 'ping'@'127.0.0.1';
GRANT ALL PRIVILEGES ON ping_test2.* TO 'ping'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

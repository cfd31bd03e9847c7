#!/bin/bash
# Archive database: Debian's Firebird 3 server on localhost:3050, with the program's user
# ER_VIEWER / er_viewer (cls_statics.p_fb_*) allowed to create its database, and the folder
# the settings ini names for the database file (key Datenbank).
set -e

if ! dpkg -s firebird3.0-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y firebird3.0-server
fi

# Folder of the database file: the server (user firebird) writes the file, the program reads it
# (existence check, backup copy).
install -d -m 1777 /var/lib/er_viewer

pr_fb_user_ok() {
    rm -f /tmp/er_viewer_fb_check.fdb
    printf "CREATE DATABASE 'localhost:/tmp/er_viewer_fb_check.fdb' USER 'ER_VIEWER' PASSWORD 'er_viewer';\nDROP DATABASE;\n" \
        | isql-fb -q >/dev/null 2>&1
}

if pidof fbguard >/dev/null && pr_fb_user_ok; then
    exit 0
fi

# The user and its right to create databases live in the security database, which the running
# server holds exclusively and does not open to remote clients: write them with the server
# stopped, through the embedded engine, as the server's own user.
service firebird3.0 stop >/dev/null 2>&1 || true
printf "CREATE OR ALTER USER ER_VIEWER PASSWORD 'er_viewer';\nGRANT CREATE DATABASE TO USER ER_VIEWER;\nCOMMIT;\n" \
    | runuser -u firebird -- isql-fb -q -user SYSDBA security.db
service firebird3.0 start

for i in $(seq 1 20); do
    pr_fb_user_ok && exit 0
    sleep 0.5
done
echo "firebird_setup: the server does not accept ER_VIEWER" >&2
exit 1

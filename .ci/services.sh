#!/bin/bash
# Starts the archive database server (Firebird) and the printer (CUPS with cups-pdf).
set -e
cd "$(dirname "$0")/.."
bash .ci/firebird_setup.sh

# Printer: CUPS with the cups-pdf queue "PDF" (the program's standard printer in er_viewer.ini),
# also the system's default printer; cups-pdf writes its files to ~/PDF.
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF

#!/bin/bash
# Starts the archive database server (Firebird) and the printer (CUPS with cups-pdf).
set -e
cd "$(dirname "$0")/.."
bash .ci/firebird_setup.sh

#!/usr/bin/env bash
# Printer stand-in: a CUPS queue "PDF" whose cups-pdf backend turns each print job into a PDF
# in the printing user's ~/PDF, made the default printer. Run as root; running it again does no harm.
set -e
pgrep -x cupsd > /dev/null || cupsd
for i in $(seq 30); do lpstat -r > /dev/null 2>&1 && break; sleep 1; done
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF

#!/usr/bin/env bash
# Stand-in for a printer (a device): a CUPS daemon of its own (Debian's cups-daemon) with one
# queue, "Imprimante", on A4 paper (Imprimante.ppd beside this file), whose jobs go to /dev/null.
# Mono's printing (System.Drawing.Printing, through libcups) finds it where CUPS_SERVER names its
# socket: imprimante.sh <folder> [pid] starts it (socket <folder>/cups.sock, pid in <folder>/cupsd.pid);
# given a process id, it stops when that process ends.
set -e
d=$(mkdir -p "$1" && cd "$1" && pwd)
mkdir -p "$d/etc/ppd" "$d/spool" "$d/cache" "$d/run" "$d/tmp"
cp "$(dirname "$0")/Imprimante.ppd" "$d/etc/ppd/"
printf '<DefaultPrinter Imprimante>\nDeviceURI file:///dev/null\nState Idle\nAccepting Yes\n</DefaultPrinter>\n' > "$d/etc/printers.conf"
cat > "$d/cups-files.conf" <<FIN
FileDevice Yes
ServerRoot $d/etc
RequestRoot $d/spool
CacheDir $d/cache
StateDir $d/run
TempDir $d/tmp
ErrorLog $d/error_log
AccessLog $d/access_log
PageLog $d/page_log
FIN
printf 'Listen %s/cups.sock\nBrowsing Off\n<Location />\nOrder allow,deny\nAllow all\n</Location>\n' "$d" > "$d/cupsd.conf"
chmod -R a+rwX "$d"
/usr/sbin/cupsd -f -c "$d/cupsd.conf" -s "$d/cups-files.conf" > "$d/cupsd.out" 2>&1 &
echo $! > "$d/cupsd.pid"
[ -z "$2" ] || ( while kill -0 "$2" 2>/dev/null; do sleep 1; done; kill "$(cat "$d/cupsd.pid")"; rm -rf "$d" ) >/dev/null 2>&1 &
for i in $(seq 50); do [ -S "$d/cups.sock" ] && exit 0; sleep 0.1; done
exit 1

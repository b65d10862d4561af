#!/usr/bin/env bash
# STAND-IN, not product code: puts the radio-module stand-in (stubs/ModuleStandIn) on a pseudo
# terminal with socat, building it first when it is missing or older than its sources. It runs
# until it is stopped (Ctrl+C or SIGTERM); socat then removes the device link.
# Usage: stubs/standin.sh [DEVICE [BOARD [REMOTES]]]
#   DEVICE   a path under /dev/ttyS* so that the port lists show it (default /dev/ttyS80)
#   BOARD    MB30 (default) or MB20
#   REMOTES  comma-separated addresses of the remote nodes it serves (default 0x0002, "" for none)
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dev="${1:-/dev/ttyS80}"
board="${2:-MB30}"
remotes="${3-0x0002}"
exe="$here/ModuleStandIn/bin/Debug/net48/ModuleStandIn.exe"
stale() { [ ! -f "$exe" ] || [ -n "$(find "$here/ModuleStandIn" -name '*.cs' -newer "$exe")" ]; }
if stale; then
  (
    flock 9
    if stale; then dotnet build "$here/ModuleStandIn" -nologo -v q >&2; fi
  ) 9>/tmp/modulestandin.build.lock
fi
# socat takes a comma as its option separator, so each node gets its own --remote.
args="--board $board"
for r in ${remotes//,/ }; do args="$args --remote $r"; done
exec socat pty,raw,echo=0,link="$dev" EXEC:"mono $exe $args"

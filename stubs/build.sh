#!/usr/bin/env bash
# Builds the Windows stand-ins: desktop.c into lib/libuser32.so, libkernel32.so and libadvapi32.so.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p lib
for name in user32 kernel32 advapi32; do
	[ lib/lib$name.so -nt desktop.c ] || gcc -shared -fPIC -o lib/lib$name.so desktop.c
done

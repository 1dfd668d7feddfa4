#!/bin/sh
# Builds the native stand-ins for what only Windows has (see the top of each
# .c file here), for running SLauncher under Mono on Linux.
#
#   stubs/native/build.sh OUT
#
# OUT is the folder holding SLauncher.exe. It gets libuser32.so, libgdi32.so,
# libkernel32.so and libshell32.so, which Mono finds there for
# DllImport("user32.dll") and the like, and SLauncher.exe.config with the
# dllmaps that point gdi32 and kernel32.dll at them (see below). OUT/Plugins,
# where sTabPlay.dll goes, gets libbass.so for DllImport("bass.dll") (no map
# needed), and libkernel32.so again for the plug-in's IniFile: Mono looks for
# a library beside the assembly that calls it, not beside the program. Needs gcc and the libX11 headers (Debian: gcc libx11-dev); at run
# time libX11 and libgdiplus. OUT also gets the shell scripts standing in for
# the Windows programs the code starts by name (stubs/host: cmd.exe,
# EXPLORER.EXE): Mono's Process.Start looks for a bare name in the current
# directory, then on PATH, where the README's start command puts OUT.
set -eu

out=${1:?usage: $0 OUT (the folder holding SLauncher.exe)}
src=$(cd "$(dirname "$0")" && pwd)
cc=${CC:-gcc}
mkdir -p "$out/Plugins"

build() { # build LIB FILE.c [LIBS...]
    lib=$1 file=$2
    shift 2
    $cc -shared -fPIC -O2 -Wall -o "$lib" "$src/$file" "$@"
}
build "$out/libuser32.so" user32.c -lX11 -ldl -lpthread
build "$out/libgdi32.so" gdi32.c -ldl -lpthread
build "$out/libkernel32.so" kernel32.c
build "$out/libshell32.so" shell32.c
build "$out/Plugins/libbass.so" bass.c -lpthread
cp "$out/libkernel32.so" "$out/Plugins/libkernel32.so"
install -m 755 "$src/../host/cmd.exe" "$src/../host/EXPLORER.EXE" "$out"

# SLauncher.exe.config maps gdi32 here, away from libgdiplus, and also
# kernel32.dll, which Mono's own config sends to itself (__Internal) for every
# function; a DllImport("kernel32") without ".dll", as IniFile has, needs no
# map. One the build already wrote (binding redirects, say) keeps what it has;
# the maps are put in afresh each time.
cfg="$out/SLauncher.exe.config"
maps='  <dllmap dll="i:gdi32.dll" target="libgdi32.so" os="!windows"/>
  <dllmap dll="i:gdi32" target="libgdi32.so" os="!windows"/>
  <dllmap dll="i:kernel32.dll" target="libkernel32.so" os="!windows"/>'
if [ -f "$cfg" ] && grep -q '</configuration>' "$cfg"; then
    awk -v maps="$maps" '
        /<dllmap [^>]*target="lib(gdi32|kernel32)\.so"/ { next }
        { lines[++n] = $0 }
        /<\/configuration>/ { last = n }
        END {
            for (i = 1; i <= n; i++) {
                if (i == last) {
                    at = index(lines[i], "</configuration>")
                    if (at > 1) print substr(lines[i], 1, at - 1)
                    print maps
                    print substr(lines[i], at)
                } else print lines[i]
            }
        }' "$cfg" > "$cfg.tmp"
    mv "$cfg.tmp" "$cfg"
else
    printf '<?xml version="1.0" encoding="utf-8"?>\n<configuration>\n%s\n</configuration>\n' "$maps" > "$cfg"
fi

#!/bin/sh
# Stand-in data (stubs/ephemeris): makes Almanac.bin, the JPL DE405 ephemeris 1989-12-28..2060-01-30
# that WxLogger loads, from Debian's casacore-data-jpl-de405 (read with python3-casacore) through
# DalleRo's own JplEphemeris.AsciiEphemerisToBinary. Kept (not committed) and reused once made.
set -e
cd "$(dirname "$0")"
[ -s Almanac.bin ] && exit 0
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
/usr/bin/python3 de405_to_ascii.py 1990 2050 10 "$tmp/asc" >/dev/null
dotnet build -nologo -v q MakeAlmanac.csproj >/dev/null
(cd "$tmp/asc" && mono "$OLDPWD/bin/Debug/net48/MakeAlmanac.exe" 1990 2050 10 "$tmp/Almanac.bin")
mv "$tmp/Almanac.bin" Almanac.bin

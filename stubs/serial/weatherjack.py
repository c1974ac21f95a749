#!/usr/bin/env python3
# Simulator of the WeatherJack barometer (a stand-in for the device).
# Usage: weatherjack.py <dir> [pressure count] [temperature count]   (defaults 2700 and 44 = 22 degC)
# The program's port is <dir>/ttyV0. Leading spaces are skipped; "X" is answered with "X\r\n" and
# "GC" with "ppppp ttttt 00000000\r\n" (22 chars; t is 0.5 degC per count, 16-bit two's complement).
import os, sys
from ptypair import open_device

fd = open_device(sys.argv[1])
p = int(sys.argv[2]) if len(sys.argv) > 2 else 2700
t = int(sys.argv[3]) if len(sys.argv) > 3 else 44
buf = b''
while True:
    buf = (buf + os.read(fd, 64)).lstrip(b' \r\n')
    while buf:
        if buf.startswith(b'X'):
            os.write(fd, b'X\r\n')
            buf = buf[1:]
        elif buf.startswith(b'GC'):
            os.write(fd, b'%05d %05d 00000000\r\n' % (p, t & 0xFFFF))
            buf = buf[2:]
        elif buf.startswith(b'SC\r'):
            os.write(fd, b'X\r\n')
            buf = buf[3:]
        elif buf in (b'G', b'S', b'SC'):
            break
        else:
            buf = buf[1:]
        buf = buf.lstrip(b' \r\n')

#!/usr/bin/env python3
# Simulator of the Arduino wireless-sensor receiver (a stand-in for the device).
# Usage: arduino.py <dir> [seconds between rounds, default 5]. The program's port is <dir>/ttyV0.
# Lines sent (each ends in \r\n), as ArduinoDataParser reads them:
#   S <nibbles> <dBm>  a forwarded sensor message, one hex digit per nibble: RF id (4), channel (1),
#                      rolling code (2), flags (1, 4 = battery low), then a field per type letter of the
#                      sensor's SensorIdTable row, in the order T H W R U B:
#                      T: 4 (0.1 degC, 16-bit two's complement)  H: 2 (% RH)
#                      W: direction 1 (x 22.5 deg), gust 3, average 3 (0.1 m/s)
#                      R: rate, hour, day, total, 4 each (0.01 in)  U: 2 (index)  B: 4 (0.1 mb)
#                      and last the CRC8 (poly 7, initial value 0) of the nibbles before it, low nibble first.
#   P <mb> <degC>      the receiver's own barometer (BMP085)
#   R <dB> <input> <band>  receiver state; sent at start and in reply to A/B/C/D (RF attenuation 0/8/16/30 dB) and @
import os, select, sys, time
from ptypair import open_device

def crc8(nib):
    t = []
    for i in range(256):
        r = i
        for _ in range(8):
            r = ((r << 1) ^ 7) & 0xFF if r & 0x80 else (r << 1) & 0xFF
        t.append(r)
    by = [(nib[i] << 4) | nib[i + 1] for i in range(0, len(nib) - 1, 2)]
    if len(nib) % 2:
        r = 0
        for b in by:
            r = b ^ t[r]
        r = (nib[-1] << 4) ^ t[r]
        for _ in range(4):
            r = ((r << 1) ^ 7) & 0xFF if r & 0x80 else (r << 1) & 0xFF
    else:
        r = t[0]
        for b in by:
            r = t[r ^ b]
    return [r & 15, r >> 4]

def sensor(hexdigits, dbm):
    nib = [int(c, 16) for c in hexdigits]
    return 'S %s%s %d' % (hexdigits, ''.join('%X' % n for n in crc8(nib)), dbm)

ROUND = [sensor('1D2015A0' + '00D7' + '2D', -71),                      # THGR122N ch 1: 21.5 degC, 45 %
         sensor('EC4025B0' + 'FFE7', -88),                             # THN132N ch 2: -2.5 degC
         sensor('19840330' + '4' + '01E' + '012', -64),                # WGR800: E, gust 3.0, avg 1.8 m/s
         sensor('29140440' + '0000' + '0005' + '000C' + '0096', -80),  # PCR800: day 0.12, total 1.50 in
         sensor('D8740550' + '03', -90),                               # UVN800: UV 3
         'P 1013.2 23.5']
fd = open_device(sys.argv[1])
interval = float(sys.argv[2]) if len(sys.argv) > 2 else 5.0
state = [0, 0, 0]
os.write(fd, b'R 0 0 0\r\n')
while True:
    for line in ROUND:
        os.write(fd, (line + '\r\n').encode())
    end = time.time() + interval
    while time.time() < end:
        if select.select([fd], [], [], max(0, end - time.time()))[0]:
            for c in os.read(fd, 64).decode(errors='ignore'):
                if c in 'ABCD':
                    state[0] = (0, 8, 16, 30)[ord(c) - 65]
                if c in 'ABCD@':
                    os.write(fd, ('R %d %d %d\r\n' % tuple(state)).encode())

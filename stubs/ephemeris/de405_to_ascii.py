#!/usr/bin/python3
"""Stand-in data maker: casacore DE405 table (Debian casacore-data-jpl-de405) -> JPL ASCII files (header.405 + ascpYYYY.405) for
DalleRo JplEphemeris.AsciiEphemerisToBinary.  Usage: de405_to_ascii.py Y0 Y1 STEP OUTDIR
File ascpY holds the 32-day blocks from the one containing Y-01-01 to the one containing
(Y+STEP)-01-01 (consecutive files overlap by one block, as JPL's do)."""
import os, sys, datetime as dtm, casacore.tables as ct
y0, y1, step, out = int(sys.argv[1]), int(sys.argv[2]), int(sys.argv[3]), sys.argv[4]
t = ct.table('/usr/share/casacore/data/ephemerides/DE405', ack=False)
kw = t.getkeywords(); dt = kw['dMJD']                     # 32 days per block
jd0 = t.getcol('MJD') + 2400000.5                         # row r = block starting at jd0[r]
x = t.getcol('x')                                         # JPL record words 3..1018 (+2 zero pads)
ptr = [int(v) for v in t.getcolkeyword('x', 'Description')]   # 3x13: start, ncoef, nsub
ncoeff = ptr[12] + 3 * ptr[25] * ptr[38] - 1              # 1018 words per record incl. 2 dates
consts = [(k, float(v)) for k, v in kw.items() if k not in
          ('VS_CREATE', 'VS_DATE', 'VS_VERSION', 'VS_TYPE', 'TAB_VERSION', 'MJD0', 'dMJD')]
assert len(consts) % 3 == 0   # DalleRo's GROUP 1041 reader needs full 3-value lines
D = lambda v: ('%.16E' % v).replace('E', 'D')
def row(jd): return min(max(int((jd - jd0[0]) // dt), 0), len(jd0) - 1)
J2K = dtm.date(2000, 1, 1)                                # JD 2451544.5
def jd_of(y): return 2451544.5 + (dtm.date(y, 1, 1) - J2K).days
def epoch(jd):
    d = J2K + dtm.timedelta(jd - 2451544.5)
    return 'JED= %.1f %4d %s %02d 00:00:00' % (jd, d.year, 'JANFEBMARAPRMAYJUNJULAUGSEPOCTNOVDEC'[3*d.month-3:3*d.month], d.day)
years = range(y0, y1 + 1, step)
r_first = row(jd_of(y0))
r_last = row(jd_of(y1 + step))
os.makedirs(out, exist_ok=True)
with open(os.path.join(out, 'header.405'), 'w') as f:
    w = lambda s='': f.write(s + '\n')
    w('KSIZE= %d    NCOEFF= %d' % (2 * ncoeff, ncoeff)); w(); w('GROUP   1010'); w()
    w('JPL Planetary Ephemeris DE405/LE405')
    w('Start Epoch: ' + epoch(jd0[r_first])); w('Final Epoch: ' + epoch(jd0[r_last] + dt)); w()
    w('GROUP   1030'); w(); w('%12.2f%12.2f%12.0f.' % (jd0[r_first], jd0[r_last] + dt, dt)); w()
    w('GROUP   1040'); w(); w('%6d' % len(consts))
    for i in range(0, len(consts), 10): w(''.join('  %-6s' % k for k, _ in consts[i:i + 10]))
    w(); w('GROUP   1041'); w(); w('%6d' % len(consts))
    for i in range(0, len(consts), 3): w(''.join('  ' + D(v) for _, v in consts[i:i + 3]))
    w(); w('GROUP   1050'); w()
    for i in range(3): w(''.join('%6d' % v for v in ptr[13 * i:13 * i + 13]))
    w(); w('GROUP   1070'); w()
for y in years:
    ra, rb = row(jd_of(y)), row(jd_of(y + step))
    with open(os.path.join(out, 'ascp%04d.405' % y), 'w') as f:
        for n, r in enumerate(range(ra, rb + 1), 1):
            rec = [jd0[r], jd0[r] + dt] + list(x[r][:ncoeff - 2]) + [0.0] * (-ncoeff % 3)
            f.write('%6d%6d\n' % (n, ncoeff))
            f.writelines(''.join('  ' + D(v) for v in rec[i:i + 3]) + '\n' for i in range(0, len(rec), 3))
    print('ascp%04d.405: blocks %d..%d  JD %.1f..%.1f' % (y, ra, rb, jd0[ra], jd0[rb] + dt))

# Stand-in plumbing for the serial device simulators: a socat pty pair, <dir>/ttyV0 for the
# program (its COM port name) and <dir>/ttyV1 for the simulated device. socat stops with the simulator.
import atexit, os, signal, subprocess, sys, time, tty

def open_device(d):
    p = subprocess.Popen(['socat', 'pty,raw,echo=0,link=%s/ttyV0' % d, 'pty,raw,echo=0,link=%s/ttyV1' % d])
    atexit.register(p.terminate)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    while not (os.path.exists(d + '/ttyV0') and os.path.exists(d + '/ttyV1')):
        time.sleep(0.05)
    fd = os.open(d + '/ttyV1', os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    return fd

#!/usr/bin/python3
# Loopback stand-ins for the upload servers (Weather Underground / PWSweather HTTP, CWOP APRS-IS,
# FTP). Listens on 127.0.0.1 only, on PORT (0: a free one), and prints the port first.
#   standin.py http LOGFILE [PORT]              records each request line, answers "success"
#   standin.py aprs LOGFILE [PORT]              sends a banner, answers a login with logresp, records lines
#   standin.py ftp  DIR USER PASSWORD [PORT]    Debian's pyftpdlib serving DIR to one user
import socketserver, sys
from http.server import BaseHTTPRequestHandler

kind = sys.argv[1]


def record(line):
    with open(sys.argv[2], "a") as f:
        f.write(line + "\n")


class Http(BaseHTTPRequestHandler):
    def do_GET(self):
        record(self.path)
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.end_headers()
        self.wfile.write(b"success\n")


class Aprs(socketserver.StreamRequestHandler):
    def handle(self):
        self.wfile.write(b"# aprs-is stand-in\r\n")
        for raw in self.rfile:
            line = raw.decode("ascii", "replace").rstrip("\r\n")
            record(line)
            if line.startswith("user "):
                self.wfile.write(("# logresp %s unverified, server STANDIN\r\n" % line.split()[1]).encode())


if kind == "ftp":
    from pyftpdlib.authorizers import DummyAuthorizer
    from pyftpdlib.handlers import FTPHandler
    from pyftpdlib.servers import FTPServer
    auth = DummyAuthorizer()
    auth.add_user(sys.argv[3], sys.argv[4], sys.argv[2], perm="elradfmw")
    FTPHandler.authorizer = auth
    server = FTPServer(("127.0.0.1", int(sys.argv[5]) if len(sys.argv) > 5 else 0), FTPHandler)
    print(server.socket.getsockname()[1], flush=True)
    server.serve_forever()
else:
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[3]) if len(sys.argv) > 3 else 0),
                                             Http if kind == "http" else Aprs)
    print(server.server_address[1], flush=True)
    server.serve_forever()

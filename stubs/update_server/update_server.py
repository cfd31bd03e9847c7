#!/usr/bin/env python3
"""Loopback stand-in for the download server of the update check.

usage: update_server.py PORT VERSION
Serves VERSION as the text of every *_Version.txt under /downloads/ on 127.0.0.1:PORT
(the program's setting UpdateServer points there); anything else is 404.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT = int(sys.argv[1])
VERSION = sys.argv[2].encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.startswith("/downloads/") and self.path.endswith("_Version.txt"):
            self.send_response(200)
            self.send_header("Content-Type", "text/plain")
            self.send_header("Content-Length", str(len(VERSION)))
            self.end_headers()
            self.wfile.write(VERSION)
        else:
            self.send_error(404)

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", PORT), Handler)
print("ready", flush=True)
server.serve_forever()

#!/usr/bin/env python3
"""Stand-in for the mod's update server: serves FOLDER's files by the URL's path on 127.0.0.1:PORT,
for plain requests and for the proxy-form requests (GET http://host/path) that the launcher sends when
its fixed address is pointed here by the proxy setting.

Usage: python3 stubs/update-server.py PORT FOLDER
"""
import functools
import sys
import urllib.parse
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer


class Handler(SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


if __name__ == "__main__":
    port, folder = int(sys.argv[1]), sys.argv[2]
    handler = functools.partial(Handler, directory=folder)
    ThreadingHTTPServer(("127.0.0.1", port), handler).serve_forever()

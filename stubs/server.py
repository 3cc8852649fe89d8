#!/usr/bin/env python3
"""Stand-in for the program's outside web servers: error reports, feedback, the update XML and the
update package. The program reaches it through http_proxy=http://127.0.0.1:PORT, so the fixed
addresses in the code stay as they are.

Usage: server.py FOLDER [PORT]   (PORT defaults to 8080)
GET serves the file named by the URL's path from FOLDER, whatever the host.
POST appends the request line (URL-decoded) and the body to FOLDER/requests.log and answers 200.
"""
import http.server
import os
import sys
import urllib.parse

folder = os.path.abspath(sys.argv[1])
port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=folder, **kwargs)

    def translate_path(self, path):
        # A proxy request carries the whole URL: keep only its path.
        return super().translate_path(urllib.parse.urlsplit(path).path)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        with open(os.path.join(folder, "requests.log"), "ab") as log:
            log.write(urllib.parse.unquote_plus(self.requestline).encode() + b"\n" + body + b"\n")
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()


http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()

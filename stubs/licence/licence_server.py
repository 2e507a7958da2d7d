#!/usr/bin/env python3
"""Stand-in for the vendor's licence service (http://localhost:8080/joomla/espaceperso/index.php).

The real service can't be had here. This one answers that path with "0" for every name and
password, so the program's login always refuses the software. Other paths answer 404.
"""
from http.server import BaseHTTPRequestHandler, HTTPServer

PATH = '/joomla/espaceperso/index.php'


class Licence(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.split('?')[0] != PATH:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain')
        self.send_header('Content-Length', '1')
        self.end_headers()
        self.wfile.write(b'0')


if __name__ == '__main__':
    HTTPServer(('localhost', 8080), Licence).serve_forever()

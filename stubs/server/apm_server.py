#!/usr/bin/env python3
"""Stand-in server for SolneZo's report upload and APM back end (neither can be reached here).

    python3 stubs/server/apm_server.py PORT SAVE_DIR [CONFIG_DIR]

Listens on 127.0.0.1:PORT. Every request's body is saved to SAVE_DIR, and one line per request is
printed and appended to SAVE_DIR/requests.log (JSON: n, client, proxy, method, path, content_type, file).
GET .../get_switch_config and GET .../get_threshold_config answer with switch_config.json and
threshold_config.json read from CONFIG_DIR (default: this folder) at each request.
GET .../yourip.asp answers with the caller's address, as a "what is my IP" page does.
A request whose request line holds an absolute address (sent to it as an HTTP proxy) is served the same
way and marked proxy: true.
"""
import json
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

PORT = int(sys.argv[1])
SAVE_DIR = sys.argv[2]
CONFIG_DIR = sys.argv[3] if len(sys.argv) > 3 else os.path.dirname(os.path.abspath(__file__))
lock = threading.Lock()
counter = [0]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def read_body(self):
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            body = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0], 16)
                if size == 0:
                    self.rfile.readline()
                    return body
                body += self.rfile.read(size)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def handle_any(self):
        body = self.read_body()
        proxy = self.path.startswith("http://")
        path = urlsplit(self.path).path
        name = path.rstrip("/").rsplit("/", 1)[-1] or "root"
        with lock:
            counter[0] += 1
            n = counter[0]
            file = "%04d_%s_%s.body" % (n, self.command, "".join(c if c.isalnum() or c in "._-" else "_" for c in name))
            with open(os.path.join(SAVE_DIR, file), "wb") as f:
                f.write(body)
            entry = {"n": n, "client": self.client_address[0], "proxy": proxy, "method": self.command,
                     "path": path, "content_type": self.headers.get("Content-Type", ""), "file": file}
            line = json.dumps(entry)
            with open(os.path.join(SAVE_DIR, "requests.log"), "a") as f:
                f.write(line + "\n")
            print(line, flush=True)

        status, content_type, answer = 200, "application/json", b'{"status_code":0,"status_msg":"ok"}'
        if self.command == "GET" and name in ("get_switch_config", "get_threshold_config"):
            config = os.path.join(CONFIG_DIR, name.replace("get_", "") + ".json")
            if os.path.exists(config):
                with open(config, "rb") as f:
                    answer = f.read()
            else:
                status, answer = 404, b'{"status_code":404,"status_msg":"no config"}'
        elif self.command == "GET" and name == "yourip.asp":
            content_type, answer = "text/html", ("<h2>%s</h2>" % self.client_address[0]).encode()
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    do_GET = do_POST = do_PUT = handle_any

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    os.makedirs(SAVE_DIR, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
    print("stand-in server listening on 127.0.0.1:%d, saving to %s" % (PORT, SAVE_DIR), flush=True)
    server.serve_forever()

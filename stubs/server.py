"""Stand-in for the update server, which can't be reached from here.

Answers /api/get_version_info with the url and MD5 of the installer file it was given, and serves that
file under /download/<its name>: HEAD with Content-Length, GET honouring "Range: bytes=N-" with 206.
Usage: python3 server.py INSTALLER CERT KEY (stubs/start runs it).
"""
import hashlib, http.server, json, os, ssl, sys, urllib.parse

installer, cert, key = sys.argv[1:4]
name = os.path.basename(installer)


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.reply(True)

    def do_HEAD(self):
        self.reply(False)

    def reply(self, with_body):
        path, _, query = self.path.partition("?")
        data = open(installer, "rb").read()
        if path == "/api/get_version_info":
            args = urllib.parse.parse_qs(query, keep_blank_values=True)
            self.log_message("version info asked by user_id=%s office_version=%s",
                             args.get("user_id", [""])[0], args.get("office_version", [""])[0])
            body = json.dumps({"url": "https://%s/download/%s" % (self.headers["Host"], name),
                               "md5": hashlib.md5(data).hexdigest()}).encode()
            self.send(200, body, with_body, {"Content-Type": "application/json"})
        elif path == "/download/" + name:
            byte_range = self.headers.get("Range")
            start = int(byte_range[6:].split("-")[0]) if byte_range else 0
            headers = {"Content-Type": "application/octet-stream", "Accept-Ranges": "bytes"}
            if byte_range:
                headers["Content-Range"] = "bytes %d-%d/%d" % (start, len(data) - 1, len(data))
            self.send(206 if byte_range else 200, data[start:], with_body, headers)
        else:
            self.send(404, b"", with_body, {})

    def send(self, status, body, with_body, headers):
        self.send_response(status)
        for name_, value in headers.items():
            self.send_header(name_, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if with_body:
            self.wfile.write(body)


server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()

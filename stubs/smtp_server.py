#!/usr/bin/env python3
"""Stand-in for the mail server that the SMTP settings dialog tests and 发送邮件 sends through: the
smallest SMTP server, on loopback, for one account. It answers HELO and EHLO (offering STARTTLS,
then AUTH LOGIN and PLAIN), takes the account only over TLS, checks it, and writes each message it
receives as N.eml into a folder. CERT and KEY are the PEM files of its TLS certificate.

    python3 stubs/smtp_server.py PORT USER PASSWORD MAILDIR CERT KEY
"""
import base64
import os
import socketserver
import ssl
import sys
import warnings

warnings.simplefilter("ignore", DeprecationWarning)

PORT, USER, PASSWORD, MAILDIR = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
os.makedirs(MAILDIR, exist_ok=True)
TLS = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
TLS.load_cert_chain(sys.argv[5], sys.argv[6])
# Mono's SmtpClient offers TLS 1.0 alone for STARTTLS, so the stand-in takes it too.
TLS.minimum_version = ssl.TLSVersion.TLSv1
TLS.set_ciphers("DEFAULT:@SECLEVEL=0")


class Session(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write((line + "\r\n").encode())

    def read(self):
        return self.rfile.readline().decode("utf-8", "replace").rstrip("\r\n")

    def handle(self):
        self.say("220 localhost stand-in SMTP")
        authed = False
        secure = False
        while True:
            line = self.read()
            if not line:
                return
            cmd = line.split(" ")[0].upper()
            if cmd == "EHLO":
                self.say("250-localhost")
                self.say("250 AUTH LOGIN PLAIN" if secure else "250 STARTTLS")
            elif cmd == "STARTTLS":
                self.say("220 Ready to start TLS")
                self.connection = TLS.wrap_socket(self.connection, server_side=True)
                self.rfile = self.connection.makefile("rb")
                self.wfile = self.connection.makefile("wb", buffering=0)
                secure = True
            elif cmd == "AUTH" and not secure:
                self.say("530 Must issue a STARTTLS command first")
            elif cmd == "HELO":
                self.say("250 localhost")
            elif cmd == "AUTH":
                parts = line.split(" ")
                if parts[1].upper() == "PLAIN":
                    data = parts[2] if len(parts) > 2 else (self.say("334 ") or self.read())
                    _, user, password = base64.b64decode(data).decode().split("\0")
                else:
                    self.say("334 VXNlcm5hbWU6")
                    user = base64.b64decode(self.read()).decode()
                    self.say("334 UGFzc3dvcmQ6")
                    password = base64.b64decode(self.read()).decode()
                authed = user == USER and password == PASSWORD
                self.say("235 Authentication successful" if authed else "535 Authentication failed")
            elif cmd in ("MAIL", "RCPT"):
                self.say("250 OK" if authed else "530 Authentication required")
            elif cmd == "DATA":
                self.say("354 End data with <CR><LF>.<CR><LF>")
                lines = []
                while True:
                    data = self.read()
                    if data == ".":
                        break
                    lines.append(data[1:] if data.startswith("..") else data)
                name = os.path.join(MAILDIR, "%d.eml" % len(os.listdir(MAILDIR)))
                with open(name, "w") as f:
                    f.write("\n".join(lines))
                self.say("250 OK")
            elif cmd == "QUIT":
                self.say("221 Bye")
                return
            else:
                self.say("250 OK")


socketserver.TCPServer.allow_reuse_address = True
with socketserver.TCPServer(("127.0.0.1", PORT), Session) as server:
    server.serve_forever()

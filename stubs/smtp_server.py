#!/usr/bin/python3
# ローカル試験用 SMTP サーバー（代用品）：本物のメールサーバーの代わりに 127.0.0.1 で待ち受ける。
# Debian の aiosmtpd で動く。AUTH LOGIN は与えられた１組のユーザー名・パスワードだけ通し、
# 与えられたドメイン宛て以外の宛先は 550 で拒否し（中継しない）、受け取ったメールは
# 封筒の差出人・宛先を X-Envelope-From / X-Envelope-To として先頭に付けてフォルダに保存する。
# 使い方: /usr/bin/python3 smtp_server.py --port 2525 --user u --password p --domain example.com --dir mails [--cert c.pem --key k.pem]
import argparse, os, ssl, threading, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, required=True)
parser.add_argument("--user", required=True)
parser.add_argument("--password", required=True)
parser.add_argument("--domain", action="append", required=True)
parser.add_argument("--dir", required=True)
parser.add_argument("--cert")
parser.add_argument("--key")
args = parser.parse_args()
domains = [d.lower() for d in args.domain]
os.makedirs(args.dir, exist_ok=True)


class Handler:
    async def handle_RCPT(self, server, session, envelope, address, rcpt_options):
        if address.rpartition("@")[2].lower() not in domains:
            return "550 5.7.1 Relaying denied: " + address
        envelope.rcpt_tos.append(address)
        return "250 OK"

    async def handle_DATA(self, server, session, envelope):
        head = "X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (envelope.mail_from, ", ".join(envelope.rcpt_tos))
        with open(os.path.join(args.dir, "%d.eml" % time.time_ns()), "wb") as f:
            f.write(head.encode() + envelope.original_content)
        return "250 OK"


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = (isinstance(auth_data, LoginPassword) and auth_data.login == args.user.encode()
          and auth_data.password == args.password.encode())
    return AuthResult(success=ok, handled=False)


context = None
if args.cert:
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.load_cert_chain(args.cert, args.key)
controller = Controller(Handler(), hostname="127.0.0.1", port=args.port, ssl_context=context,
                        authenticator=authenticator, auth_require_tls=False)
controller.start()
print("ready", flush=True)
threading.Event().wait()

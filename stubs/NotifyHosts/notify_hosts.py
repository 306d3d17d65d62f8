#!/usr/bin/env python3
"""Stand-in for the hosts that 071's notification channels talk to, all on this machine.

Not the real services: each listener takes what the channel sends, records it (one JSON line per request in
<folder>/received.jsonl, and on the console) and answers in the shape the channel's code reads:
  http://localhost:<http>/xml.php               SMS-Traffic (GET; XML reply <doc><status>...)
  https://localhost:<https>/api/v1/sender/iqSmsSend  SMS-Profi (GET; JSON reply {code, smsid...}); a self-signed
                                                certificate for localhost is made in <folder> by openssl
  http://localhost:<http>/Web/alert             the web application's alert post (NotifyChannelWeb)
  http://localhost:<http>/Send                  the message gateway (MailSenderMGS: Telegram, Viber, WhatsApp, Skype, push)
  http://localhost:<http>/<any other path>      a rule's web service (NotifyChannelWebService: GET/POST JSON/XML/SOAP)
  localhost:<xmpp>                              a plain XMPP server (SASL PLAIN against the given user:password, bind,
                                                messages recorded; no TLS, no roster)
Usage: python3 stubs/NotifyHosts/notify_hosts.py <folder> [http=8088] [https=8443] [xmpp=5222] [user:password...]
"""
import asyncio, base64, json, math, os, ssl, subprocess, sys, threading, time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

folder = sys.argv[1] if len(sys.argv) > 1 else "notify-hosts"
ports = [int(a) for a in sys.argv[2:5] if a.isdigit()] + [8088, 8443, 5222][len([a for a in sys.argv[2:5] if a.isdigit()]):]
users = dict(a.split(":", 1) for a in sys.argv[2:] if ":" in a) or {"webmaprs": "secret"}
os.makedirs(folder, exist_ok=True)
lock = threading.Lock()
counter = [0]

def record(kind, **fields):
    with lock:
        counter[0] += 1
        entry = dict(n=counter[0], time=time.strftime("%Y-%m-%dT%H:%M:%S"), kind=kind, **fields)
        with open(os.path.join(folder, "received.jsonl"), "a", encoding="utf-8") as f:
            f.write(json.dumps(entry, ensure_ascii=False) + "\n")
        print(json.dumps(entry, ensure_ascii=False), flush=True)
        return counter[0]

class Http(BaseHTTPRequestHandler):
    def answer(self, code, body, ctype):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def handle_any(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8", "replace") if length else ""
        if url.path == "/api/v1/sender/iqSmsSend":
            missing = [p for p in ("login", "key", "phone", "message") if not q.get(p)]
            n = record("sms-profi", query=q)
            if missing:
                return self.answer(200, json.dumps({"code": 101, "descr": "missing " + ",".join(missing)}), "application/json")
            parts = max(1, math.ceil(len(q["message"]) / 70))
            return self.answer(200, json.dumps({"code": 1, "descr": "accepted", "smsid": str(n),
                                                "colsmsOfSending": parts, "priceOfSending": parts * 1.0}), "application/json")
        if url.path == "/xml.php":
            missing = [p for p in ("user", "password", "PHONE", "MESSAGE") if not q.get(p)]
            n = record("sms-traffic", query=q)
            if missing or q.get("command") != "SEND_SMS":
                return self.answer(200, "<doc><status>1</status><error_code>1</error_code><error_message>%s</error_message></doc>"
                                   % escape("missing " + ",".join(missing) if missing else "unknown command"), "text/xml")
            return self.answer(200, "<doc><status>0</status><message><msg><msg><id>%d</id></msg></msg></message></doc>" % n, "text/xml")
        if url.path == "/Web/alert":
            record("web-alert", form={k: v[0] for k, v in parse_qs(body).items()})
            return self.answer(200, "", "text/plain")
        if url.path == "/Send":
            req = json.loads(body or "{}")
            n = record("gateway", request=req)
            targets = [t for t in (req.get("Target") or "").split(",") if t]
            if not req.get("ID"):
                return self.answer(200, json.dumps({"Error": "no token"}), "application/json")
            return self.answer(200, json.dumps({"Items": [{"ID": "%d.%d" % (n, i), "Target": t} for i, t in enumerate(targets)]}),
                               "application/json")
        record("web-service", method=self.command, path=url.path, query=q,
               headers={k: v for k, v in self.headers.items() if k.lower().startswith(("content-type", "autograph", "soapaction"))},
               body=body)
        if "soap" in (self.headers.get("Content-Type") or "") or self.headers.get("SOAPAction"):
            return self.answer(200, '<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body/></s:Envelope>', "text/xml")
        return self.answer(200, "", "text/plain")

    do_GET = do_POST = handle_any

    def log_message(self, *args):
        pass

def serve_http(port, tls):
    server = ThreadingHTTPServer(("localhost", port), Http)
    if tls:
        cert, key = os.path.join(folder, "localhost.pem"), os.path.join(folder, "localhost.key")
        if not os.path.exists(cert):
            subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "365", "-subj", "/CN=localhost",
                            "-addext", "subjectAltName=DNS:localhost", "-keyout", key, "-out", cert], check=True, capture_output=True)
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(cert, key)
        server.socket = ctx.wrap_socket(server.socket, server_side=True)
    threading.Thread(target=server.serve_forever, daemon=True).start()

STREAM = "{http://etherx.jabber.org/streams}stream"

async def xmpp_client(reader, writer):
    state = {"user": None, "domain": "localhost", "jid": None}
    def send(s):
        writer.write(s.encode("utf-8"))
    def new_parser():
        return ET.XMLPullParser(events=("start", "end"))
    parser, depth = new_parser(), 0
    try:
        while True:
            data = await reader.read(4096)
            if not data:
                break
            parser.feed(data)
            for event, el in parser.read_events():
                if event == "start":
                    depth += 1
                    if depth == 1 and el.tag == STREAM:
                        state["domain"] = el.get("to") or "localhost"
                        send("<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' "
                             "from='%s' id='s%d' version='1.0'>" % (state["domain"], id(writer)))
                        if state["user"] is None:
                            send("<stream:features><mechanisms xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><mechanism>PLAIN</mechanism>"
                                 "</mechanisms></stream:features>")
                        else:
                            send("<stream:features><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/></stream:features>")
                    continue
                depth -= 1
                if depth != 1:
                    continue
                tag = el.tag.split("}")[-1]
                if tag == "auth":
                    parts = base64.b64decode(el.text or "").decode("utf-8").split("\0")
                    user, password = (parts + ["", "", ""])[1:3]
                    if users.get(user) == password:
                        state["user"] = user
                        record("xmpp-login", user=user)
                        send("<success xmlns='urn:ietf:params:xml:ns:xmpp-sasl'/>")
                        parser, depth = new_parser(), 0
                        break
                    record("xmpp-refused", user=user)
                    send("<failure xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><not-authorized/></failure>")
                elif tag == "iq":
                    res = el.find(".//{urn:ietf:params:xml:ns:xmpp-bind}resource")
                    state["jid"] = "%s@%s/%s" % (state["user"], state["domain"], res.text if res is not None else "r")
                    send("<iq type='result' id='%s'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><jid>%s</jid></bind></iq>"
                         % (el.get("id"), state["jid"]))
                elif tag == "message" and state["jid"]:
                    body = el.find("{jabber:client}body")
                    record("xmpp-message", sender=state["jid"], to=el.get("to"), type=el.get("type"),
                           body=body.text if body is not None else None)
                elif tag == "presence" and state["jid"]:
                    record("xmpp-presence", sender=state["jid"], to=el.get("to"), type=el.get("type"))
                el.clear()
            await writer.drain()
    finally:
        writer.close()

async def main():
    serve_http(ports[0], False)
    serve_http(ports[1], True)
    server = await asyncio.start_server(xmpp_client, "localhost", ports[2])
    print("notify hosts: http %d, https %d, xmpp %d, users %s, records in %s" % (ports[0], ports[1], ports[2], ",".join(users),
          os.path.join(folder, "received.jsonl")), flush=True)
    async with server:
        await server.serve_forever()

asyncio.run(main())

#!/usr/bin/env python3
"""Stand-in for the Skywave satellite gateway that 039's panel posts a station's messages to (not the real service).

It takes the panel's POST (<DL><ND Username="<station id>" Password="<station password>"> ... <AccessLevel>n</AccessLevel>
... <Content InfoType="..">text</Content></ND></DL>), checks each ND's station against the ones it is given and answers
in the shapes 038's reply classes read: a <StatusReport> with one <ForwardMessage id msgnum><MessageStatus code time>
per accepted message, or a <Fault><Fault>code</Fault><FaultString>text</FaultString></Fault> for a refused station or
a request it cannot read. Each request is recorded as one JSON line in <folder>/received.jsonl and on the console.
Usage: python3 stubs/SkywaveGateway/skywave_gateway.py <port> <folder> <station id>:<password> [...]
"""
import json, os, sys, threading, time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape, quoteattr

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8079
folder = sys.argv[2] if len(sys.argv) > 2 else "skywave-gateway"
stations = dict(a.split(":", 1) for a in sys.argv[3:] if ":" in a)
os.makedirs(folder, exist_ok=True)
lock = threading.Lock()
sent = [0]


def fault(code, text):
    return "<?xml version=\"1.0\"?>\n<Fault><Fault>%d</Fault><FaultString>%s</FaultString></Fault>" % (code, escape(text))


def answer(body):
    try:
        root = ET.fromstring(body)
    except ET.ParseError as e:
        return fault(400, "Malformed request: %s" % e), []
    if root.tag != "DL" or root.find("ND") is None:
        return fault(400, "No message in the request"), []
    accepted = []
    for nd in root.findall("ND"):
        station = nd.get("Username", "")
        if stations.get(station) != nd.get("Password"):
            return fault(401, "Station %s refused: wrong station id or password" % station), []
        content = nd.find("Content")
        with lock:
            sent[0] += 1
            number = sent[0]
        accepted.append({"id": number, "station": station, "terminal": (nd.findtext("AccessLevel") or "").strip(),
                         "alert": (nd.findtext("AlertCode") or "").strip(),
                         "infoType": content.get("InfoType") if content is not None else None,
                         "content": content.text if content is not None else None})
    now = time.strftime("%Y-%m-%d %H:%M:%S", time.gmtime())
    items = "".join("<ForwardMessage id=\"%d\" msgnum=%s><MessageStatus code=\"0\" time=\"%s\">Accepted</MessageStatus></ForwardMessage>"
                    % (m["id"], quoteattr(m["terminal"]), now) for m in accepted)
    return "<?xml version=\"1.0\"?>\n<StatusReport version=\"1.0\">%s</StatusReport>" % items, accepted


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        reply, accepted = answer(body)
        line = json.dumps({"time": time.strftime("%Y-%m-%dT%H:%M:%S"), "path": self.path, "accepted": accepted,
                           "reply": reply.splitlines()[-1]}, ensure_ascii=False)
        with lock, open(os.path.join(folder, "received.jsonl"), "a", encoding="utf-8") as f:
            f.write(line + "\n")
        print(line, flush=True)
        data = reply.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


print("Skywave gateway stand-in on http://localhost:%d/ (%d station(s))" % (port, len(stations)), flush=True)
ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()

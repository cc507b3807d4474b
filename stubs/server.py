#!/usr/bin/env python3
"""Stand-in server (替身服务器) for the services that course_catcher_2020 calls.

It replaces, on one port of this machine:
  - the sign-in service:  POST /api/login/pwd, GET /api/login/mac
  - the course service:   GET /course/{rno}, POST /course (a known rno updates it), PUT /course
  - the teacher service:  GET /teacher/search?name=, GET /teacher/id/{id}, POST /teacher/
  - the object storage:   PUT /{bucket}/{key} (signed as the oss settings of src/App.config say),
                          GET /{bucket}/{key} and GET /{key} (the picture host)
  - the select pages:     GET /pages/{name}.html, served from stubs/pages/
Seeded from the JSON files in stubs/data/; what is saved is kept in memory while it runs.
Usage: python3 stubs/server.py [port ...]   (default 8080; more ports share one store, e.g. 80 for the picture host)
"""
import base64, hashlib, hmac, json, os, re, sys, threading, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
lock = threading.Lock()


def load(name):
    with open(os.path.join(HERE, "data", name), encoding="utf-8") as f:
        return json.load(f)


users = load("users.json")
courses = {c["rno"]: c for c in load("courses.json")}
teachers = load("teachers.json")
objects = {}
settings = {e.get("key"): e.get("value") for e in
            ET.parse(os.path.join(HERE, "..", "src", "App.config")).getroot().iter("add")}


def gd_user(u, source):
    return {"userId": u["username"], "nickname": u["nickname"], "role": u["role"], "token": uuid.uuid4().hex,
            "success": True, "message": "", "from": source}


REFUSED = {"userId": None, "nickname": None, "role": 0, "token": None, "success": False,
           "message": "用户名或密码不正确", "from": None}


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body, ctype="application/json; charset=utf-8"):
        data = body if isinstance(body, bytes) else (
            body.encode("utf-8") if isinstance(body, str) else json.dumps(body, ensure_ascii=False).encode("utf-8"))
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def do_GET(self):
        url = urlsplit(self.path)
        path, query = url.path, parse_qs(url.query)
        with lock:
            if path == "/api/login/mac":
                mac = query.get("mac", [""])[0].upper()
                u = next((u for u in users if mac and mac in [m.upper() for m in u.get("macs", [])]), None)
                return self.answer(200, gd_user(u, "mac") if u else REFUSED)
            if path == "/teacher/search":
                name = query.get("name", [""])[0]
                return self.answer(200, [t for t in teachers if name and name in (t.get("name") or "")])
            m = re.fullmatch(r"/teacher/id/(\d+)", path)
            if m:
                t = next((t for t in teachers if str(t["id"]) == m.group(1)), None)
                return self.answer(200, t) if t else self.answer(404, "没有该教师")
            m = re.fullmatch(r"/course/([^/]+)", path)
            if m and unquote(m.group(1)) in courses:
                return self.answer(200, courses[unquote(m.group(1))])
            m = re.fullmatch(r"/pages/(\w+\.html)", path)
            if m and os.path.exists(os.path.join(HERE, "pages", m.group(1))):
                with open(os.path.join(HERE, "pages", m.group(1)), "rb") as f:
                    return self.answer(200, f.read(), "text/html; charset=utf-8")
            key = path.lstrip("/")
            bucket_key = key[len(settings["ossBucketName"]) + 1:] if key.startswith(settings["ossBucketName"] + "/") else None
            for k in (bucket_key, key):
                if k in objects:
                    return self.answer(200, objects[k][0], objects[k][1])
            return self.answer(404, "not found")

    def do_POST(self):
        path = urlsplit(self.path).path
        data = json.loads(self.body() or b"{}")
        with lock:
            if path == "/api/login/pwd":
                u = next((u for u in users if u["username"] == data.get("username")
                          and u["password"] == data.get("password")), None)
                return self.answer(200, gd_user(u, "password") if u else REFUSED)
            if path == "/course":
                rno = data.get("rno")
                if not rno:
                    return self.answer(400, "没有课程号")
                # 课程号由程序生成：已有的课程号再次 POST 时更新该课程，保留原 id
                data["id"] = courses[rno]["id"] if rno in courses else max([c["id"] for c in courses.values()] + [0]) + 1
                courses[rno] = data
                return self.answer(200, {"result": "success", "id": data["id"]})
            if path == "/teacher/":
                old = next((t for t in teachers if t.get("uuid") == data.get("uuid")), None)
                if old:
                    data["id"] = old["id"]
                    teachers[teachers.index(old)] = data
                else:
                    data["id"] = max([t["id"] for t in teachers] + [0]) + 1
                    teachers.append(data)
                return self.answer(200, {"result": "success", "id": data["id"]})
        self.answer(404, "not found")

    def do_PUT(self):
        path = urlsplit(self.path).path
        body = self.body()
        with lock:
            if path == "/course":
                data = json.loads(body or b"{}")
                rno = data.get("rno")
                if not rno or rno not in courses:
                    return self.answer(404 if rno else 400, "没有该课程: " + str(rno or ""))
                courses[rno].update(data)
                return self.answer(200, {"result": "success", "id": courses[rno]["id"]})
            bucket = settings["ossBucketName"]
            if path.startswith("/" + bucket + "/"):
                to_sign = "\n".join(["PUT", self.headers.get("Content-MD5", ""), self.headers.get("Content-Type", ""),
                                     self.headers.get("Date", ""), path])
                digest = hmac.new(settings["ossAccessKey"].encode(), to_sign.encode(), hashlib.sha1).digest()
                expected = "OSS %s:%s" % (settings["ossAccessId"], base64.b64encode(digest).decode())
                if self.headers.get("Authorization") != expected:
                    return self.answer(403, "SignatureDoesNotMatch")
                objects[path[len(bucket) + 2:]] = (body, self.headers.get("Content-Type", "application/octet-stream"))
                return self.answer(200, "")
        self.answer(404, "not found")

    def log_message(self, fmt, *args):
        sys.stderr.write("server: " + fmt % args + "\n")


if __name__ == "__main__":
    ports = [int(p) for p in sys.argv[1:]] or [8080]
    servers = [ThreadingHTTPServer(("", port), Handler) for port in ports]
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    print("listening on port(s) %s" % ", ".join(map(str, ports)), flush=True)
    servers[0].serve_forever()

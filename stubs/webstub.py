#!/usr/bin/env python3
# Stand-in for the vendor's web side of IxlaDex, written from the calls in the code alone:
#   * the web service on the master/backup server of Config\System.ini: /WEBAPI/KAP6, /WEBAPI/MTX,
#     /WEBAPI/VALROVAN and /SC_Key_Service/SC_Key_Gen (Web.cs); its licence calls
#     always refuse;
#   * the tool server and the package-list server at the fixed host maptool.example, which the
#     program reaches through the http_proxy setting (absolute URLs in the request line);
#   * the map download URLs of the device profiles, resumed with "Range: bytes=N-".
#
# Usage: python3 stubs/webstub.py PORT [DATA_DIR]   (PORT 0 picks a free port; DATA_DIR defaults
# to stubs/data). Binds 127.0.0.1. Every request re-reads the data files; each request line is
# logged to stderr; SIGTERM or SIGINT stops it; env WEBSTUB_PIDFILE names a file for the pid.
#
# Answers (as Web.cs parses them): hello "1"; login the account id, -51 unknown e-mail, -52 wrong
# password; ul_devinfo "1" when sum == checkSum1013(uuid + device_id), else "0"; device_info the
# profile JSON, "{}" for a model without one; get_quota, model_price, pkgserver, toolserver,
# modeltool from the data; add_downloadable_map, save_map_update_log, savelog, error_report "1"
# and a records.log line; get_keys, fa_sc, SC_Key_Gen a key XML with only a ret_code; buy_online_by_sc,
# activate_by_sc, transaction a refusal code; unknown api "-1". Other paths are files of DATA_DIR,
# with {BASE} in text files replaced by http://127.0.0.1:PORT.
#
# Data files (DATA_DIR):
#   accounts.json     [{"email", "passwd", "id", "quota"}]      login, get_quota
#   licence.json      refusal codes of the licence calls (negative numbers; no key is ever made)
#   profiles/<model>.json, packagelst/<model>.pkg, fixture/<tool_location>/{System,Config}.ini
#   maps/<model>.zip  made from packagelst/<model>.pkg when that exists; other archives as put there
#   records.log       one JSON line per recorded call; env WEBSTUB_RECORD overrides the path
import hashlib
import io
import json
import os
import re
import signal
import sys
import threading
import time
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

TEXT_SUFFIXES = {".json", ".ini", ".pkg", ".lst", ".txt", ".xml"}
ZIP_TIME = (2024, 1, 1, 0, 0, 0)

# PSERROR in UtilityTypes.cs: the server's error codes and their names.
PSERROR = {
    0: "successful", -1: "params_error", -2: "quota_error", -3: "db_no_transaction",
    -4: "car_id_not_found", -5: "sc_incorrect", -6: "sc_used", -10: "db_error",
    -11: "db_exception", -12: "db_login_fail", -13: "map_code_not_found", -14: "sc_wrong_type",
    -27: "out_warranty", -51: "userid_error", -52: "password_error",
    -205: "ext_card_not_found", -206: "ext_card_is_used",
}

# Refusal codes used when licence.json is missing or gives no usable (negative) value.
LICENCE_DEFAULTS = {
    "get_keys_sc": -3,            # MTX get_keys&order_no=sc: no transaction for this device
    "get_keys_in_warranty": -27,  # MTX get_keys&order_no=in_warranty: out of warranty
    "buy_online_by_sc": -5,       # MTX buy_online_by_sc: sc_incorrect
    "buy_online_by_ext_sc": -205, # MTX buy_online_by_sc&ext_sc=y: ext_card_not_found
    "activate_by_sc": -5,         # VALROVAN activate_by_sc: sc_incorrect
    "transaction": -3,            # VALROVAN transaction: no transaction (any number allowed)
    "fa_sc": -5,                  # KAP6 fa_sc (key XML): sc_incorrect
    "sc_key_gen": -5,             # /SC_Key_Service/SC_Key_Gen (key XML): sc_incorrect
}


def check_sum_1013(sc):
    """Utility.checkSum1013: first 16 hex digits of MD5(ASCII(sc + "1013" + sc)), lower case.
    Encoding.ASCII turns every non-ASCII character into '?', as does encode('ascii', 'replace')."""
    data = (sc + "1013" + sc).encode("ascii", "replace")
    return hashlib.md5(data).hexdigest()[:16]


def parse_params(text):
    """Splits a query string or a posted body ('?' in front is dropped). Values are
    percent-decoded; '+' is kept as it is, because the program sends its values unescaped.
    The first occurrence of a name wins."""
    out = {}
    for part in text.lstrip("?").split("&"):
        if not part:
            continue
        name, _, value = part.partition("=")
        out.setdefault(unquote(name), unquote(value))
    return out


def split_target(target):
    """Request target -> (path, query). Drops scheme and host of an absolute URL (proxy form)."""
    m = re.match(r"^http://[^/?]*", target)
    if m:
        target = target[m.end():]
    path, _, query = target.partition("?")
    path = "/" + re.sub(r"/+", "/", unquote(path)).lstrip("/")
    return path, query


class Stub:
    def __init__(self, data_dir):
        self.data_dir = os.path.realpath(data_dir)
        self.base = ""
        self.lock = threading.Lock()
        self.record_path = os.environ.get("WEBSTUB_RECORD") or os.path.join(self.data_dir, "records.log")

    # ---- data -------------------------------------------------------------------------------
    def read_json(self, rel, default):
        try:
            with open(os.path.join(self.data_dir, rel), "r", encoding="utf-8") as f:
                return json.load(f)
        except (OSError, ValueError):
            return default

    def read_text(self, rel):
        try:
            with open(os.path.join(self.data_dir, rel), "r", encoding="utf-8", errors="replace") as f:
                return f.read()
        except OSError:
            return None

    def accounts(self):
        return self.read_json("accounts.json", [])

    def licence_code(self, name):
        conf = self.read_json("licence.json", {})
        value = conf.get(name) if isinstance(conf, dict) else None
        if isinstance(value, int) and not isinstance(value, bool):
            if value < 0 or name == "transaction":
                return value
        return LICENCE_DEFAULTS[name]

    def profile_text(self, model):
        text = self.read_text(os.path.join("profiles", model + ".json"))
        if text is None:
            return None
        return text.replace("{BASE}", self.base)

    def profile(self, model):
        text = self.profile_text(model)
        if text is None:
            return None
        try:
            return json.loads(text)
        except ValueError:
            return None

    def fixture_configs(self):
        """(location folder, parsed Config.ini as {section: {key: value}}) for fixture/*."""
        root = os.path.join(self.data_dir, "fixture")
        try:
            names = sorted(os.listdir(root))
        except OSError:
            return []
        out = []
        for name in names:
            text = self.read_text(os.path.join("fixture", name, "Config.ini"))
            if text is None:
                continue
            ini, section = {}, ""
            for line in text.splitlines():
                line = line.strip()
                if line.startswith("[") and line.endswith("]"):
                    section = line[1:-1].strip().upper()
                elif "=" in line and not line.startswith((";", "#")):
                    key, _, value = line.partition("=")
                    ini.setdefault(section, {})[key.strip().lower()] = value.strip()
            out.append((name, ini))
        return out

    def record(self, service, api, method, params, answer):
        entry = {"time": time.strftime("%Y-%m-%d %H:%M:%S"), "service": service, "api": api,
                 "method": method, "params": params, "answer": answer}
        line = json.dumps(entry, ensure_ascii=False)
        with self.lock:
            with open(self.record_path, "a", encoding="utf-8") as f:
                f.write(line + "\n")

    # ---- map archives -----------------------------------------------------------------------
    def build_zip(self, model, pkg_bytes):
        buf = io.BytesIO()
        with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
            for name, data in (
                ("Polnav6/package.lst", pkg_bytes),
                ("Polnav6/Map/" + model + ".dat", ("demo map data of " + model + "\n").encode()),
            ):
                info = zipfile.ZipInfo(name, ZIP_TIME)
                info.compress_type = zipfile.ZIP_DEFLATED
                info.external_attr = 0o644 << 16
                z.writestr(info, data)
        return buf.getvalue()

    def ensure_zip(self, model):
        """Makes maps/<model>.zip from packagelst/<model>.pkg when missing or different."""
        pkg = os.path.join(self.data_dir, "packagelst", model + ".pkg")
        target = os.path.join(self.data_dir, "maps", model + ".zip")
        try:
            with open(pkg, "rb") as f:
                data = self.build_zip(model, f.read())
        except OSError:
            return
        with self.lock:
            try:
                with open(target, "rb") as f:
                    if f.read() == data:
                        return
            except OSError:
                pass
            os.makedirs(os.path.dirname(target), exist_ok=True)
            tmp = target + ".tmp%d" % os.getpid()
            with open(tmp, "wb") as f:
                f.write(data)
            os.replace(tmp, target)

    def ensure_all_zips(self):
        try:
            names = os.listdir(os.path.join(self.data_dir, "packagelst"))
        except OSError:
            return
        for name in sorted(names):
            if name.endswith(".pkg"):
                self.ensure_zip(name[:-4])

    # ---- API answers --------------------------------------------------------------------------
    def key_xml(self, code):
        """The key reply that Utility.ParseKey reads: a ret_code line, never a license_key."""
        return ('<?xml version="1.0" encoding="UTF-8"?>\n<keys>\n'
                '<ret_code ret_message="%s">%d</ret_code>\n</keys>\n'
                % (PSERROR.get(code, "error"), code))

    def api(self, service, api, p, method):
        """Returns (status, content type, body text)."""
        text = "text/plain; charset=utf-8"
        xml = "text/xml; charset=utf-8"
        key = (service, api)

        if key == ("KAP6", "hello"):
            return 200, text, "1\n"

        if key == ("MTX", "login"):
            email, passwd = p.get("email", ""), p.get("passwd", "")
            for acc in self.accounts():
                if str(acc.get("email", "")).lower() == email.lower() and email:
                    if str(acc.get("passwd", "")) == passwd:
                        return 200, text, "%d\n" % int(acc.get("id", 0))
                    return 200, text, "-52\n"
            return 200, text, "-51\n"

        if key == ("MTX", "ul_devinfo"):
            ok = p.get("sum", "") == check_sum_1013(p.get("uuid", "") + p.get("device_id", ""))
            answer = "1" if ok else "0"
            self.record(service, api, method, p, answer)
            return 200, text, answer + "\n"

        if key == ("KAP6", "device_info"):
            body = self.profile_text(p.get("model", ""))
            if body is None:
                return 200, "application/json; charset=utf-8", "{}"
            return 200, "application/json; charset=utf-8", body

        if key in (("MTX", "add_downloadable_map"), ("KAP6", "save_map_update_log"),
                   ("KAP6", "savelog"), ("KAP6", "error_report")):
            self.record(service, api, method, p, "1")
            return 200, text, "1\n"

        if key == ("KAP6", "get_quota"):
            customer = p.get("customer", "")
            for acc in self.accounts():
                if customer and customer in (str(acc.get("email", "")), str(acc.get("id", ""))):
                    return 200, text, "%d\n" % int(acc.get("quota", 0))
            return 200, text, "0\n"

        if key == ("KAP6", "model_price"):
            prof = self.profile(p.get("model", "")) or {}
            price = prof.get("price") if isinstance(prof.get("price"), dict) else {}
            nt = price.get("nt", 0)
            if isinstance(nt, int) and nt > 0:
                other = str(price.get("other_price", "") or "")
                return 200, text, "TWD %d%s\n" % (nt, (" " + other) if other else "")
            return 200, text, ""

        if key == ("KAP6", "pkgserver"):
            return 200, text, "http://maptool.example/packagelst\n"

        if key == ("KAP6", "toolserver"):
            confs = self.fixture_configs()
            loc = "IxlaDex"
            if confs:
                loc = confs[0][1].get("SYSTEM", {}).get("tool_location", "") or confs[0][0]
            return 200, text, "http://maptool.example/fixture/%s\n" % loc

        if key == ("KAP6", "modeltool"):
            if self.profile_text(p.get("model", "")) is None:
                return 200, text, ""
            confs = self.fixture_configs()
            app = confs[0][1].get("SYSTEM", {}).get("app_name", "IxlaDex") if confs else "IxlaDex"
            return 200, text, app + "\n"

        # ---- licence calls: always a refusal, no key is ever made ----
        if key == ("MTX", "get_keys"):
            if p.get("sum", "") != check_sum_1013(p.get("uuid", "") + p.get("device_id", "")):
                code = -1
            elif p.get("order_no", "") == "in_warranty":
                code = self.licence_code("get_keys_in_warranty")
            else:
                code = self.licence_code("get_keys_sc")
            return 200, xml, self.key_xml(code)

        if key == ("KAP6", "fa_sc"):
            code = -1 if not p.get("sc_id") else self.licence_code("fa_sc")
            return 200, xml, self.key_xml(code)

        if key == ("MTX", "buy_online_by_sc"):
            if not p.get("sc_id"):
                code = -1
            elif p.get("ext_sc", "").lower() == "y":
                code = self.licence_code("buy_online_by_ext_sc")
            else:
                code = self.licence_code("buy_online_by_sc")
            return 200, text, "%d\n" % code

        if key == ("VALROVAN", "activate_by_sc"):
            code = -1 if not p.get("sc_id") else self.licence_code("activate_by_sc")
            return 200, text, "%d\n" % code

        if key == ("VALROVAN", "transaction"):
            return 200, text, "%d\n" % self.licence_code("transaction")

        return 200, text, "-1\n"


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    server_version = "webstub/1"
    timeout = 120

    def log_message(self, fmt, *args):  # silence the default access log; see log_line
        pass

    def log_line(self, status, length, extra=""):
        sys.stderr.write('webstub: %s "%s" %d %d%s\n' % (
            self.client_address[0], self.requestline, status, length, extra))
        sys.stderr.flush()

    def read_body(self):
        length = int(self.headers.get("Content-Length", "0") or 0)
        return self.rfile.read(length) if length > 0 else b""

    def send(self, status, ctype, body, headers=(), extra=""):
        if isinstance(body, str):
            body = body.encode("utf-8")
        try:
            self.send_response(status)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(body)))
            for name, value in headers:
                self.send_header(name, value)
            self.end_headers()
            if body:
                self.wfile.write(body)
            self.wfile.flush()
        except (BrokenPipeError, ConnectionResetError):
            # The program closes its first map response without reading it (it only wants
            # Content-Length), so a broken pipe here is normal.
            self.close_connection = True
        self.log_line(status, len(body), extra)

    def do_GET(self):
        self.handle_any()

    do_POST = do_GET

    def handle_any(self):
        stub = self.server.stub
        body = self.read_body() if self.command == "POST" else b""
        path, query = split_target(self.path)
        params = parse_params(query)
        if body:
            for name, value in parse_params(body.decode("latin-1")).items():
                params.setdefault(name, value)

        low = path.lower().rstrip("/")
        if low.startswith("/webapi/"):
            service = path.strip("/").split("/")[1].upper()
            if service not in ("KAP6", "MTX", "VALROVAN"):
                return self.send(404, "text/plain", "unknown service\n")
            status, ctype, text = stub.api(service, params.get("api", ""), params, self.command)
            return self.send(status, ctype, text)
        if low == "/sc_key_service/sc_key_gen":
            code = -1 if not params.get("sc_id") else stub.licence_code("sc_key_gen")
            return self.send(200, "text/xml; charset=utf-8", stub.key_xml(code))
        return self.serve_file(path)

    def serve_file(self, path):
        stub = self.server.stub
        m = re.fullmatch(r"/maps/([^/]+)\.zip", path)
        if m:
            stub.ensure_zip(m.group(1))
        full = os.path.join(stub.data_dir, path.lstrip("/"))
        if not os.path.isfile(full):
            return self.send(404, "text/plain", "not found: %s\n" % path)
        with open(full, "rb") as f:
            data = f.read()
        suffix = os.path.splitext(full)[1].lower()
        if suffix in TEXT_SUFFIXES:
            data = data.replace(b"{BASE}", stub.base.encode())
        ctype = {".json": "application/json", ".zip": "application/zip", ".xml": "text/xml",
                 ".rar": "application/x-rar-compressed"}.get(suffix, "text/plain" if suffix in TEXT_SUFFIXES else "application/octet-stream")
        headers = [("Accept-Ranges", "bytes")]
        m = re.fullmatch(r"bytes=(\d+)-", self.headers.get("Range", ""))
        if m:
            start = int(m.group(1))
            headers.append(("Content-Range", "bytes %d-%d/%d" % (start, len(data) - 1, len(data))))
            return self.send(206, ctype, data[start:], headers, " [%s]" % m.group(0))
        return self.send(200, ctype, data, headers)


def main(argv):
    if len(argv) < 2 or not argv[1].isdigit():
        sys.stderr.write("usage: webstub.py PORT [DATA_DIR]\n")
        return 2
    port = int(argv[1])
    data_dir = argv[2] if len(argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
    if not os.path.isdir(data_dir):
        sys.stderr.write("webstub: data folder not found: %s\n" % data_dir)
        return 2

    stub = Stub(data_dir)
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.daemon_threads = True
    server.stub = stub
    stub.base = "http://127.0.0.1:%d" % server.server_address[1]
    stub.ensure_all_zips()

    def stop(signum, frame):
        threading.Thread(target=server.shutdown, daemon=True).start()

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    pidfile = os.environ.get("WEBSTUB_PIDFILE")
    if pidfile:
        with open(pidfile, "w") as f:
            f.write("%d\n" % os.getpid())
    sys.stderr.write("webstub: listening on %s, data %s, pid %d\n" % (stub.base, stub.data_dir, os.getpid()))
    sys.stderr.flush()
    try:
        server.serve_forever(poll_interval=0.2)
    finally:
        server.server_close()
    sys.stderr.write("webstub: stopped\n")
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))

#!/usr/bin/env python3
"""Stand-in for Robot Manager, the server the simulator drives, which can't be had here.

It keeps case types, work queues, cases, robots and service operators in memory, loaded from
robot_manager.json beside it, and answers the requests of the simulator on 127.0.0.1:
    python3 stubs/robot_manager.py PORT [--kerberos]
POST /stub/order {"robot": NAME, "command": "stop"|"kill"} or {"robot": NAME, "package_id": P,
"config_id": C} queues an order that the next heartbeat of that robot or of its service delivers.
"""
import base64, itertools, json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "robot_manager.json")))
KERBEROS = "--kerberos" in sys.argv
CASE_TYPES = {t["ID"]: t for t in DATA["case_types"]}
FAILED_QUEUE = "Failed Robotic Assignments"

lock = threading.Lock()
ids = itertools.count(1)
users = dict(DATA["operators"])  # name -> password, robots and service operators added as they register
robots = {}     # name -> {"queue"}
services = {}   # name -> [robot names]
cases = {}      # case id -> {"type", "queue", "status", "robot", "result"}
orders = {}     # robot name -> [order]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("robot_manager: " + fmt % args + "\n")

    def reply(self, status, body=None):
        data = json.dumps(body if body is not None else {}).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def user(self):
        """The signed-in user: Basic credentials, or the OperatorID header in Kerberos mode."""
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic "):
            name, _, password = base64.b64decode(auth[6:]).decode("utf-8", "replace").partition(":")
            return name if users.get(name) == password else None
        if KERBEROS:
            operator = self.headers.get("OperatorID")
            if operator is None:
                return next(iter(DATA["operators"]))  # the negotiated user stands for the first operator
            name = base64.b64decode(operator).decode("utf-8", "replace")
            return name if name in users else None
        return None

    def body(self):
        length = int(self.headers.get("Content-Length") or 0)
        text = self.rfile.read(length).decode("utf-8") if length else ""
        return json.loads(text) if text.strip() else {}

    def route(self, method):
        url = urlparse(self.path)  # a proxied request carries the whole URL
        path, query = url.path.rstrip("/").replace("roboticsSSO", "robotics"), parse_qs(url.query)
        body = self.body() if method == "POST" else {}
        if method == "POST" and path == "/stub/order":
            with lock:
                orders.setdefault(body["robot"], []).append(body)
            return self.reply(200, {"queued": body})
        who = self.user()
        if who is None:
            return self.reply(401, {"error": "unauthorized"})
        with lock:
            return self.dispatch(method, path, query, body, who)

    def dispatch(self, method, path, query, body, who):
        kind = query.get("type", [None])[0]
        if method == "GET" and path == "/PRRestService/robotics/v1/packages":
            return self.reply(200, {"packages": []})
        if method == "GET" and path == "/api/v1/casetypes":
            return self.reply(200, {"caseTypes": [{"ID": t["ID"], "name": t["name"], "CanCreate": "true"} for t in DATA["case_types"]]})
        if method == "GET" and path == "/api/v1/data/D_pyRobotWorkbasketList":
            return self.reply(200, {"pxResults": [{"pyWorkBasket": q} for q in DATA["work_queues"]]})
        if method == "GET" and path == "/api/v1/data/D_pxQueueCount":
            queue = query.get("Queue", [""])[0]
            count = sum(1 for c in cases.values() if c["queue"] == queue and c["status"] != "Resolved")
            return self.reply(200, {"pxResults": [{"pySummaryCount": [count]}]})
        if method == "GET" and path in ("/api/v1/data/D_pxRobotProfile", "/PRRestService/robotics/v1/profile"):
            return self.reply(200, {"pyHeartbeatInterval": str(DATA["heartbeat_interval"])})
        if method == "POST" and path == "/api/v1/cases":
            group = body.get("access_group")
            if group == "Torrovio-Robot-Register":
                return self.register(body["data"]["user_id"], body["data"]["password"], body["data"].get("work_group"))
            if group == "Torrovio-Robot-Heartbeat":
                return self.robot_heartbeat(who)
            if group == "Torrovio-Robot-Signoff":
                return self.signoff(who)
            return self.create_case(body.get("caseTypeID"))
        if method == "POST" and path == "/PRRestService/robotics/v1/register":
            if kind == "serviceoperator":
                users[body["service_operator_id"]] = body["password"]
                services[body["service_operator_id"]] = [r["robot_id"] for r in body.get("associated_robots", [])]
                return self.reply(200, {"service_operator_id": body["service_operator_id"]})
            return self.register(body["RequestedOperatorID"], body["Password"], body.get("Workgroup"))
        if method == "POST" and path == "/PRRestService/robotics/v1/heartbeat":
            return self.service_heartbeat(who, body) if kind == "serviceoperator" else self.robot_heartbeat(who)
        if method == "POST" and path == "/PRRestService/robotics/v1/signoff":
            return self.signoff(who)
        if method == "POST" and path == "/PRRestService/robotics/v1/commandstatus":
            return self.reply(200, {"received": body})
        if method == "GET" and path == "/api/v1/assignments/next":
            return self.next_assignment(who)
        if method == "GET" and path.startswith("/api/v1/cases/"):
            case = cases.get(path[len("/api/v1/cases/"):])
            if case is None:
                return self.reply(404, {"error": "no such case"})
            return self.reply(200, {"caseTypeID": case["type"], "status": case["status"]})
        if method == "POST" and path.startswith("/api/v1/assignments/"):
            return self.complete(who, path[len("/api/v1/assignments/"):], body)
        return self.reply(404, {"error": "unknown request " + method + " " + path})

    def register(self, name, password, queue):
        users[name] = password
        robots[name] = {"queue": queue}
        return self.reply(200, {"operator_id": name})

    def create_case(self, case_type):
        if case_type not in CASE_TYPES:
            return self.reply(400, {"error": "unknown case type " + str(case_type)})
        case_id = "C-%d" % next(ids)
        cases[case_id] = {"type": case_type, "queue": CASE_TYPES[case_type]["queue"], "status": "New", "robot": None, "result": None}
        return self.reply(201, {"ID": case_id})

    def next_assignment(self, who):
        robot = robots.get(who)
        if robot is None:
            return self.reply(401, {"error": who + " is not a robot"})
        for case_id, case in cases.items():  # oldest first
            if case["queue"] == robot["queue"] and case["status"] == "New":
                case["status"], case["robot"] = "Assigned", who
                return self.reply(200, {"ID": "A-" + case_id, "caseID": case_id, "pyAutomationID": "AUTO-" + case["type"]})
        return self.reply(404, {"error": "no work in " + str(robot["queue"])})

    def complete(self, who, assignment_id, body):
        case = cases.get(assignment_id[2:])
        if case is None or case["status"] != "Assigned" or case["robot"] != who:
            return self.reply(404, {"error": "no open assignment " + assignment_id})
        result = body.get("workResult", {}).get("switchInfo", {}).get("ResultPurposeSelect")
        case["status"], case["result"] = "Resolved", result
        if result != "Completed":
            case["status"], case["queue"], case["robot"] = "New", FAILED_QUEUE, None
        return self.reply(200, {"caseID": assignment_id[2:], "result": result})

    def signoff(self, who):
        for case in cases.values():  # work still held goes back to the queue
            if case["robot"] == who and case["status"] == "Assigned":
                case["status"], case["robot"] = "New", None
        return self.reply(200, {"signed_off": who})

    def robot_heartbeat(self, who):
        """Delivers package switches, and a stop to a robot that no service runs; a service's
        robots get their commands in the service's heartbeat."""
        reply, kept = {}, []
        served = any(who in robots_of for robots_of in services.values())
        for order in orders.pop(who, []):
            if "package_id" in order:
                reply["package_id"], reply["config_id"] = order["package_id"], order.get("config_id")
            elif order.get("command") == "stop" and not served:
                reply["command"] = "stop"
            else:
                kept.append(order)
        if kept:
            orders[who] = kept
        return self.reply(200, reply)

    def service_heartbeat(self, who, body):
        answer = []
        for robot in body.get("associated_robots", []):
            name, command = robot["robot_id"], None
            pending = orders.get(name, [])
            for order in pending:
                if order.get("command") in ("stop", "kill"):
                    command = order["command"]
                    pending.remove(order)
                    break
            if command is None and not robot.get("runtime_process_exists"):
                command = "start"
            if command:
                answer.append({"robot_id": name, "command": command})
        return self.reply(200, {"associated_robots": answer})

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

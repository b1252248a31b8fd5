#!/usr/bin/env python3
"""Stand-in for the sign-on site's MembershipService.asmx: not the real site, a plain stand-in
that lets WebServiceMembershipProvider run.

A SOAP 1.1 server on 127.0.0.1 that keeps its application name, users, issued session keys and
policy settings in memory and answers every operation of the library's MembershipWebService
client from them.

Usage: membership_service.py PORT KEY
PORT 0 takes a free port; the server prints "listening on http://127.0.0.1:PORT/" once it is up.
KEY is the static service key it accepts, beside the keys it issues through GenerateSession.
"""
import re
import secrets
import sys
import threading
import uuid
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

NS = "http://www.integratedwebsystems.com/Services/"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
XSI = "http://www.w3.org/2001/XMLSchema-instance"
MIN_DATE = datetime(1, 1, 1)
ONLINE_WINDOW = timedelta(minutes=15)  # Membership.UserIsOnlineTimeWindow's default

SETTINGS = {
    "EnablePasswordReset": True,
    "EnablePasswordRetrieval": True,
    "MaxInvalidPasswordAttempts": 3,
    "MinRequiredNonAlphanumericCharacters": 0,
    "MinRequiredPasswordLength": 6,
    "PasswordAttemptWindow": 10,
    "PasswordFormat": 0,  # MembershipPasswordFormat.Clear, sent as its number
    "PasswordStrengthRegularExpression": "",
    "RequiresQuestionAndAnswer": True,
    "RequiresUniqueEmail": True,
    # The name the users are reported under: MembershipUser on .NET wants a provider of that name
    # registered where the client runs, so the example and the tests register theirs as this.
    "ProviderName": "SingleSignOn",
}

state = {"application": "/", "users": {}, "sessions": set(), "static_key": ""}
lock = threading.Lock()


class Args:
    """The parameters of one SOAP call, read by name."""

    def __init__(self, call):
        self.elements = {child.tag.split("}")[-1]: child for child in call}

    def element(self, name):
        element = self.elements.get(name)
        if element is None or element.get("{%s}nil" % XSI) == "true":
            return None
        return element

    def text(self, name):
        element = self.element(name)
        return None if element is None else (element.text or "")

    def flag(self, name):
        return self.text(name) in ("true", "1")

    def number(self, name):
        return int(self.text(name))


def typed(name, value):
    """An object-typed element, with the xsi:type that lets the client cast it."""
    if value is None:
        return ""
    if isinstance(value, bool):
        kind, text = "boolean", "true" if value else "false"
    elif isinstance(value, int):
        kind, text = "int", str(value)
    else:
        kind, text = "string", escape(str(value))
    return '<%s xsi:type="xsd:%s">%s</%s>' % (name, kind, text, name)


def date(value):
    return value.isoformat(timespec="seconds")


def is_online(user):
    return user["last_activity"] > datetime.now() - ONLINE_WINDOW


def proxy(user, name="Data"):
    """A user as the client's MembershipUserProxy."""
    fields = [
        ("Comment", escape(user["comment"])),
        ("CreationDate", date(user["created"])),
        ("Email", escape(user["email"])),
        ("IsApproved", "true" if user["approved"] else "false"),
        ("IsLockedOut", "true" if user["locked"] else "false"),
        ("IsOnline", "true" if is_online(user) else "false"),
        ("LastActivityDate", date(user["last_activity"])),
        ("LastLoginDate", date(user["last_login"])),
        ("LastPasswordChangedDate", date(user["password_changed"])),
        ("PasswordQuestion", escape(user["question"])),
        ("ProviderName", escape(SETTINGS["ProviderName"])),
    ]
    xml = "".join("<%s>%s</%s>" % (tag, text, tag) for tag, text in fields)
    xml += typed("ProviderUserKey", user["key"])
    xml += "<UserName>%s</UserName><LastLockOutDate>%s</LastLockOutDate>" % (
        escape(user["name"]), date(user["lockout"]))
    return "<%s>%s</%s>" % (name, xml, name)


def ok(value=None):
    return "Success", "", typed("Data", value)


def ok_xml(xml):
    return "Success", "", xml


def fail(result, message):
    return result, message, ""


def find(name):
    return state["users"].get((name or "").lower())


def by_email(email):
    return [u for u in state["users"].values() if u["email"].lower() == (email or "").lower()]


def page(users, page_index, page_size):
    users = sorted(users, key=lambda u: u["name"].lower())
    chosen = users[page_index * page_size:(page_index + 1) * page_size]
    return ok_xml("<Data><TotalRecords>%d</TotalRecords><MatchingUsers>%s</MatchingUsers></Data>" % (
        len(users), "".join(proxy(u, "MembershipUserProxy") for u in chosen)))


def like(pattern, value):
    """SQL LIKE with % as the wildcard, ignoring case."""
    expression = ".*".join(re.escape(part) for part in pattern.split("%"))
    return re.fullmatch(expression, value or "", re.IGNORECASE) is not None


def password_ok(password):
    return len(password or "") >= SETTINGS["MinRequiredPasswordLength"]


def check_password(user, password):
    """Compares the password; failures within the attempt window lock the user out at the maximum."""
    if user is None or user["locked"]:
        return False
    now = datetime.now()
    if user["password"] == password:
        user["failures"] = 0
        return True
    if now - user["first_failure"] > timedelta(minutes=SETTINGS["PasswordAttemptWindow"]):
        user["failures"], user["first_failure"] = 0, now
    user["failures"] += 1
    if user["failures"] >= SETTINGS["MaxInvalidPasswordAttempts"]:
        user["locked"], user["lockout"] = True, now
    return False


def signs_in(user, password):
    """The password is right and the user is approved."""
    return check_password(user, password) and user["approved"]


def create_user(a):
    name, password, email = a.text("username"), a.text("password"), a.text("email") or ""
    if find(name):
        status = "DuplicateUserName"
    elif SETTINGS["RequiresUniqueEmail"] and by_email(email):
        status = "DuplicateEmail"
    elif not password_ok(password):
        status = "InvalidPassword"
    else:
        status = "Success"
    if status != "Success":
        return ok_xml("<Data><CreateStatus>%s</CreateStatus></Data>" % status)
    now = datetime.now()
    user = {
        "name": name, "password": password, "email": email, "comment": "",
        "question": a.text("passwordQuestion") or "", "answer": a.text("passwordAnswer") or "",
        "approved": a.flag("isApproved"), "locked": False,
        "key": a.text("providerUserKey") or str(uuid.uuid4()),
        "created": now, "last_login": now, "last_activity": now, "password_changed": now,
        "lockout": MIN_DATE, "failures": 0, "first_failure": MIN_DATE,
    }
    state["users"][name.lower()] = user
    return ok_xml("<Data>%s%s<CreateStatus>Success</CreateStatus></Data>" % (
        typed("ProviderUserKey", user["key"]), proxy(user, "User")))


def validate_user(a):
    user = find(a.text("username"))
    if not signs_in(user, a.text("password")):
        return ok(False)
    user["last_login"] = user["last_activity"] = datetime.now()
    return ok(True)


def change_password(a):
    user, new = find(a.text("username")), a.text("newPassword")
    if not password_ok(new):
        return fail("Error", "The new password is shorter than %d characters." % SETTINGS["MinRequiredPasswordLength"])
    if not check_password(user, a.text("oldPassword")):
        return ok(False)
    user["password"], user["password_changed"] = new, datetime.now()
    return ok(True)


def change_question(a):
    user = find(a.text("username"))
    if not check_password(user, a.text("password")):
        return ok(False)
    user["question"], user["answer"] = a.text("newPasswordQuestion"), a.text("newPasswordAnswer")
    return ok(True)


def answering_user(a, enabled, action):
    """The user whose password answer is right, or the refusal of the action."""
    user = find(a.text("username"))
    if not SETTINGS[enabled]:
        return None, fail("Error", "Password %s is not enabled." % action)
    if user is None:
        return None, fail("Error", "The user was not found.")
    if SETTINGS["RequiresQuestionAndAnswer"] and user["answer"] != a.text("answer"):
        return None, fail("Error", "The password-answer supplied is wrong.")
    return user, None


def reset_password(a):
    user, refusal = answering_user(a, "EnablePasswordReset", "reset")
    if refusal:
        return refusal
    user["password"], user["password_changed"] = secrets.token_urlsafe(9), datetime.now()
    return ok(user["password"])


def get_password(a):
    user, refusal = answering_user(a, "EnablePasswordRetrieval", "retrieval")
    return refusal or ok(user["password"])


def get_user(user, online):
    if user is None:
        return ok()
    if online:
        user["last_activity"] = datetime.now()
    return ok_xml(proxy(user))


def update_user(a):
    sent = a.element("user")
    values = Args(sent if sent is not None else [])
    user = find(values.text("UserName"))
    if user is None:
        return fail("Error", "The user was not found.")
    email = values.text("Email") or ""
    if SETTINGS["RequiresUniqueEmail"] and any(u is not user for u in by_email(email)):
        return fail("Error", "The e-mail address is already in use.")
    user["email"], user["comment"] = email, values.text("Comment") or ""
    user["approved"] = values.flag("IsApproved")
    user["last_login"] = datetime.fromisoformat(values.text("LastLoginDate")[:19])
    user["last_activity"] = datetime.fromisoformat(values.text("LastActivityDate")[:19])
    return ok()


def unlock_user(a):
    user = find(a.text("userName"))
    if user is None:
        return ok(False)
    user["locked"], user["failures"], user["lockout"] = False, 0, MIN_DATE
    return ok(True)


def set_application_name(a):
    state["application"] = a.text("value")
    return ok()


def generate_session(a):
    user = find(a.text("username"))
    if not signs_in(user, a.text("password")):
        return fail("InvalidRegistration", "The user name or password is wrong.")
    key = secrets.token_hex(16)
    state["sessions"].add(key)
    return ok(key)


def expire_session(a):
    state["sessions"].discard(a.text("key"))
    return ok()


def setting(name):
    return lambda a: ok(SETTINGS[name])


OPERATIONS = {
    "GetApplicationName": lambda a: ok(state["application"]),
    "SetApplicationName": set_application_name,
    "ChangePassword": change_password,
    "ChangePasswordQuestionAndAnswer": change_question,
    "CreateUser": create_user,
    "DeleteUser": lambda a: ok(state["users"].pop((a.text("username") or "").lower(), None) is not None),
    "GetEnablePasswordReset": setting("EnablePasswordReset"),
    "GetEnablePasswordRetrieval": setting("EnablePasswordRetrieval"),
    "FindUsersByEmail1": lambda a: page([u for u in state["users"].values() if like(a.text("emailToMatch"), u["email"])],
                                        a.number("pageIndex"), a.number("pageSize")),
    "FindUsersByName1": lambda a: page([u for u in state["users"].values() if like(a.text("usernameToMatch"), u["name"])],
                                       a.number("pageIndex"), a.number("pageSize")),
    "GetAllUsers1": lambda a: page(state["users"].values(), a.number("pageIndex"), a.number("pageSize")),
    "GetNumberOfUsersOnline": lambda a: ok(sum(1 for u in state["users"].values() if is_online(u))),
    "GetPassword": get_password,
    "GetUser2": lambda a: get_user(find(a.text("username")), a.flag("userIsOnline")),
    "GetUser4": lambda a: get_user(next((u for u in state["users"].values() if u["key"] == a.text("providerUserKey")), None),
                                   a.flag("userIsOnline")),
    "GetUserNameByEmail": lambda a: ok(next((u["name"] for u in by_email(a.text("email"))), None)),
    "GetMaxInvalidPasswordAttempts": setting("MaxInvalidPasswordAttempts"),
    "GetMinRequiredNonAlphanumericCharacters": setting("MinRequiredNonAlphanumericCharacters"),
    "GetMinRequiredPasswordLength": setting("MinRequiredPasswordLength"),
    "GetPasswordAttemptWindow": setting("PasswordAttemptWindow"),
    "PasswordFormat": setting("PasswordFormat"),
    "GetPasswordStrengthRegularExpression": setting("PasswordStrengthRegularExpression"),
    "GetRequiresQuestionAndAnswer": setting("RequiresQuestionAndAnswer"),
    "GetRequiresUniqueEmail": setting("RequiresUniqueEmail"),
    "ResetPassword": reset_password,
    "UnlockUser": unlock_user,
    "UpdateUser": update_user,
    "ValidateUser": validate_user,
    "GenerateSession": generate_session,
    "ExpireSession": expire_session,
}


def answer(operation, args):
    """Runs one operation: every one but GenerateSession wants a key that the service knows."""
    if operation != "GenerateSession":
        key = args.text("key")
        if key != state["static_key"] and key not in state["sessions"]:
            return fail("InvalidSession", "The service key is not valid.")
    return OPERATIONS[operation](args)


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" xmlns:xsi="%s" '
            'xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>%s</soap:Body></soap:Envelope>'
            % (SOAP, XSI, body))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        request = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        call = ElementTree.fromstring(request).find("{%s}Body" % SOAP)[0]
        operation = call.tag.split("}")[-1]
        if not self.path.endswith("/MembershipService.asmx") or operation not in OPERATIONS:
            status, body = 500, ('<soap:Fault><faultcode>soap:Client</faultcode>'
                                 '<faultstring>Unknown operation %s</faultstring></soap:Fault>' % escape(operation))
        else:
            with lock:
                result, message, data = answer(operation, Args(call))
            status, body = 200, ('<%sResponse xmlns="%s"><%sResult><Result>%s</Result><Message>%s</Message>%s'
                                 '</%sResult></%sResponse>' % (operation, NS, operation, result, escape(message),
                                                               data, operation, operation))
        payload = envelope(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)

    def log_message(self, *args):
        pass


def main():
    port, state["static_key"] = int(sys.argv[1]), sys.argv[2]
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.daemon_threads = True
    print("listening on http://127.0.0.1:%d/" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()

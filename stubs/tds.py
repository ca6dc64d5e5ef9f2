#!/usr/bin/env python3
"""Stand-in for SQL Server (not SQL Server): a TDS listener on 127.0.0.1:1433 over SQLite.

At start it builds an in-memory SQLite database from db/ZzZz.sql and stubs/sample.sql. It speaks
as much TDS 7.4 as Mono's SqlClient uses: PRELOGIN (encryption not supported), LOGIN7 (any user and
password; LOGINACK, the database as ENVCHANGE, DONE) and SQL batches, each run as written in
SQLite and answered with COLMETADATA, ROW and DONE (integer columns as bigint, the rest as
nvarchar), or ERROR and DONE when SQLite refuses it.
"""
import os
import socketserver
import sqlite3
import struct
import threading

HERE = os.path.dirname(os.path.abspath(__file__))
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
DB = sqlite3.connect(":memory:", check_same_thread=False)
LOCK = threading.Lock()


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def done(status, count=0, command=0xC1):  # 0xC1: a select, whose count is not rows affected
    return b"\xfd" + struct.pack("<HHQ", status, command, count)


def error(message):
    text = message.encode("utf-16-le")
    return token(0xAA, struct.pack("<iBBH", 50000, 1, 16, len(message)) + text
                 + b_varchar("stubs") + b_varchar("") + struct.pack("<i", 1)) + done(0x02)


def prelogin():
    options = [(0, bytes([11, 0, 0, 0, 0, 0])), (1, b"\x02"), (2, b"\x00")]  # version, encryption, instance
    offset, head, body = 5 * len(options) + 1, b"", b""
    for option, value in options:
        head += struct.pack(">BHH", option, offset + len(body), len(value))
        body += value
    return head + b"\xff" + body


def login(data):
    start, length = struct.unpack_from("<HH", data, 68)
    database = data[start:start + 2 * length].decode("utf-16-le")
    ack = b"\x01" + bytes([0x74, 0, 0, 4]) + b_varchar("SQLite TDS stand-in") + bytes([11, 0, 0, 0])
    return token(0xAD, ack) + token(0xE3, b"\x01" + b_varchar(database) + b_varchar("master")) + done(0)


def batch(data):
    sql = data[struct.unpack_from("<I", data)[0]:].decode("utf-16-le")  # past ALL_HEADERS
    with LOCK:
        try:
            cursor = DB.execute(sql)
            rows = cursor.fetchall()
        except sqlite3.Error as e:
            return error(str(e))
    if cursor.description is None:
        return done(0x10, max(cursor.rowcount, 0), 0)
    kinds = []
    for i in range(len(cursor.description)):
        seen = {type(row[i]) for row in rows if row[i] is not None}
        kinds.append(int if seen == {int} else str)
    out = b"\x81" + struct.pack("<H", len(kinds))
    for column, kind in zip(cursor.description, kinds):
        out += struct.pack("<IH", 0, 1)  # user type; flags: nullable
        out += b"\x26\x08" if kind is int else b"\xe7" + struct.pack("<H", 8000) + COLLATION
        out += b_varchar(column[0])
    for row in rows:
        out += b"\xd1"
        for value, kind in zip(row, kinds):
            if value is None:
                out += b"\xff\xff" if kind is str else b"\x00"
            elif kind is str:
                text = str(value).encode("utf-16-le")
                out += struct.pack("<H", len(text)) + text
            else:
                out += b"\x08" + struct.pack("<q", value)
    return out + done(0x10, len(rows))


class Session(socketserver.StreamRequestHandler):
    def message(self):
        """The type of the client's next message and the payload of all its packets."""
        kind, payload = None, b""
        while True:
            head = self.rfile.read(8)
            if len(head) < 8:
                return None, None
            kind, status, length = struct.unpack(">BBH", head[:4])
            payload += self.rfile.read(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, payload):
        size = 4096 - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
        for n, chunk in enumerate(chunks):
            last = n == len(chunks) - 1
            self.wfile.write(struct.pack(">BBHHBB", 4, last, len(chunk) + 8, 0, (n + 1) % 256, 0) + chunk)

    def handle(self):
        while True:
            kind, payload = self.message()
            if kind is None:
                return
            if kind == 0x12:
                self.send(prelogin())
            elif kind == 0x10:
                self.send(login(payload))
            elif kind == 0x01:
                self.send(batch(payload))
            else:
                self.send(error("message type %d is not stood in for" % kind))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    for path in (os.path.join(HERE, "..", "db", "ZzZz.sql"), os.path.join(HERE, "sample.sql")):
        with open(path, encoding="utf-8") as f:
            DB.executescript(f.read())
    Server(("127.0.0.1", 1433), Session).serve_forever()

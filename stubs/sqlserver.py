#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, for trying and testing the program on a machine without one.

It is not SQL Server: it speaks just the part of the TDS protocol that the program's SqlClient uses
(PRELOGIN without encryption, LOGIN7, and sp_executesql RPC calls with NVARCHAR and FLOAT
parameters), hands each statement to an in-memory SQLite database loaded from the .sql files given
on the command line, and sends back DATETIME and FLOAT columns. Login names and passwords are not
checked. Python 3 standard library only.

    python3 stubs/sqlserver.py [--port 1433] db/schema.sql stubs/sample.sql
"""
import argparse
import datetime
import re
import socket
import sqlite3
import struct
import threading

PRELOGIN, LOGIN7, RPC, REPLY = 0x12, 0x10, 0x03, 0x04
EPOCH = datetime.datetime(1900, 1, 1)
SQLSERVER_DATE = re.compile(r"^(\d{4})(\d{2})(\d{2}) (\d{2}:\d{2}:\d{2})$")
sqlite3.register_converter("DATETIME", lambda text: datetime.datetime.fromisoformat(text.decode()))


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(token, status, row_count=0):
    return struct.pack("<BHHQ", token, status, 0xC1, row_count)


def env_change(kind, new, old):
    body = bytes([kind]) + new + old
    return struct.pack("<BH", 0xE3, len(body)) + body


def login_reply():
    ack = bytes([1]) + bytes([0x74, 0, 0, 4]) + b_varchar("sqlserver.py") + bytes([16, 0, 0, 0])
    return (env_change(1, b_varchar("master"), b_varchar("master"))
            + env_change(7, bytes([5, 0x09, 0x04, 0xD0, 0x00, 0x34]), bytes([0]))
            + struct.pack("<BH", 0xAD, len(ack)) + ack
            + done(0xFD, 0))


def prelogin_reply():
    # VERSION (6 bytes) and ENCRYPTION = 0x02, not supported: the login follows without TLS.
    options = [(0x00, bytes([16, 0, 0, 0, 0, 0])), (0x01, bytes([0x02]))]
    offset = 5 * len(options) + 1
    head, data = b"", b""
    for token, value in options:
        head += struct.pack(">BHH", token, offset + len(data), len(value))
        data += value
    return head + b"\xff" + data


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]


def read_value(r):
    """Reads one RPC parameter's TYPE_INFO and value."""
    kind = r.unpack("<B")
    if kind == 0xE7:  # NVARCHAR
        max_len = r.unpack("<H")
        r.take(5)  # collation
        if max_len == 0xFFFF:  # PLP: total length, then chunks up to a zero-length one
            if r.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                return None
            text = b""
            while True:
                size = r.unpack("<I")
                if size == 0:
                    return text.decode("utf-16-le")
                text += r.take(size)
        size = r.unpack("<H")
        return None if size == 0xFFFF else r.take(size).decode("utf-16-le")
    if kind == 0x6D:  # FLTN
        r.take(1)
        size = r.unpack("<B")
        if size == 0:
            return None
        return r.unpack("<d")
    raise ValueError("parameter type 0x%02X is not supported by the stand-in" % kind)


def parse_rpc(data):
    """Returns (statement, {name: value}) of an sp_executesql call."""
    r = Reader(data)
    r.take(r.unpack("<I") - 4)  # ALL_HEADERS
    if r.unpack("<H") != 0xFFFF or r.unpack("<H") != 10:
        raise ValueError("only sp_executesql is supported by the stand-in")
    r.take(2)  # option flags
    values, named = [], {}
    while r.pos < len(data):
        name = r.take(r.unpack("<B") * 2).decode("utf-16-le")
        r.take(1)  # status flags
        value = read_value(r)
        if name:
            if isinstance(value, str):
                match = SQLSERVER_DATE.match(value)
                if match:  # SQL Server reads 'yyyyMMdd HH:mm:ss' as a date: compare it as stored
                    value = "%s-%s-%s %s" % match.groups()
            named[name.lstrip("@")] = value
        else:
            values.append(value)
    return values[0], named


def result_tokens(cursor):
    rows = cursor.fetchall()
    columns = [d[0] for d in cursor.description]
    dates = [any(isinstance(row[i], datetime.datetime) for row in rows) for i in range(len(columns))]
    out = struct.pack("<BH", 0x81, len(columns))
    for name, is_date in zip(columns, dates):
        out += struct.pack("<IH", 0, 0x0009) + bytes([0x6F if is_date else 0x6D, 8]) + b_varchar(name)
    for row in rows:
        out += b"\xd1"
        for value, is_date in zip(row, dates):
            if value is None:
                out += b"\x00"
            elif is_date:
                delta = value - EPOCH
                ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
                out += struct.pack("<BiI", 8, delta.days, ticks)
            else:
                out += struct.pack("<Bd", 8, float(value))
    return out + done(0xFF, 0x10, len(rows))


def error_token(message):
    body = (struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("sqlserver.py")
            + b_varchar("") + struct.pack("<i", 1))
    return struct.pack("<BH", 0xAA, len(body)) + body


class Server:
    def __init__(self, port, sql_files):
        self.db = sqlite3.connect(":memory:", check_same_thread=False,
                                  detect_types=sqlite3.PARSE_DECLTYPES)
        self.lock = threading.Lock()
        for path in sql_files:
            with open(path, encoding="utf-8") as f:
                self.db.executescript(f.read())
        self.db.commit()
        self.listener = socket.create_server(("127.0.0.1", port))

    def execute(self, data):
        try:
            statement, params = parse_rpc(data)
            with self.lock:
                cursor = self.db.execute(statement, params)
                tokens = result_tokens(cursor)
                self.db.commit()
            return tokens + struct.pack("<Bi", 0x79, 0) + done(0xFE, 0x10)
        except (sqlite3.Error, ValueError) as e:
            return error_token(str(e)) + done(0xFE, 0x02)

    def serve(self):
        while True:
            client, _ = self.listener.accept()
            threading.Thread(target=self.talk, args=(client,), daemon=True).start()

    def talk(self, client):
        with client:
            while True:
                kind, data = read_message(client)
                if kind is None:
                    return
                if kind == PRELOGIN:
                    send(client, prelogin_reply())
                elif kind == LOGIN7:
                    send(client, login_reply())
                elif kind == RPC:
                    send(client, self.execute(data))
                else:
                    send(client, error_token("message type 0x%02X is not supported by the stand-in" % kind)
                         + done(0xFD, 0x02))


def read_exact(client, n):
    data = b""
    while len(data) < n:
        chunk = client.recv(n - len(data))
        if not chunk:
            return None
        data += chunk
    return data


def read_message(client):
    """Reads packets up to the one marked end of message; returns (type, payload)."""
    payload, kind = b"", None
    while True:
        header = read_exact(client, 8)
        if header is None:
            return None, None
        kind, status, length = struct.unpack(">BBH", header[:4])
        body = read_exact(client, length - 8)
        if body is None:
            return None, None
        payload += body
        if status & 0x01:
            return kind, payload


def send(client, payload, size=4096):
    chunks = [payload[i:i + size - 8] for i in range(0, len(payload), size - 8)] or [b""]
    for number, chunk in enumerate(chunks, 1):
        last = number == len(chunks)
        client.sendall(struct.pack(">BBHHBB", REPLY, 1 if last else 0, len(chunk) + 8, 0, number % 256, 0) + chunk)


def main():
    parser = argparse.ArgumentParser(description="SQL Server stand-in over SQLite")
    parser.add_argument("--port", type=int, default=1433)
    parser.add_argument("sql_files", nargs="*")
    args = parser.parse_args()
    server = Server(args.port, args.sql_files)
    print("listening on 127.0.0.1:%d" % args.port, flush=True)
    server.serve()


if __name__ == "__main__":
    main()

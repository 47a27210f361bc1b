#!/usr/bin/env python3
"""Stand-in for SQL Server, for this program's tests only; it is not SQL Server.

Listens on 127.0.0.1 at the port given on the command line, runs the T-SQL script given on the
command line (src/Database.sql) into one in-memory SQLite database at start, and speaks just enough
TDS 7.4 for System.Data.SqlClient to run the data services' calls: PRELOGIN without encryption,
LOGIN7 (any user and password), SQL batches and sp_executesql RPCs, each statement run in SQLite.

    python3 stubs/sqlserver.py 14330 src/Database.sql
"""
import re
import socketserver
import sqlite3
import struct
import sys
import threading
from datetime import datetime, timedelta

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
EPOCH = datetime(1900, 1, 1)
PACKET_SIZE = 4096


def rewrite_for_sqlite(sql):
    """Rewrites only what SQLite cannot run as given."""
    sql = re.sub(r'^(\s*DELETE)\s+(?!FROM\b)', r'\1 FROM ', sql, flags=re.IGNORECASE)
    return re.sub(r'INT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY', 'INTEGER PRIMARY KEY', sql, flags=re.IGNORECASE)


class Database:
    def __init__(self, script):
        self.lock = threading.Lock()
        self.db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
        self.db.executescript(rewrite_for_sqlite(script))
        # A result column's type follows its declared type in the schema, looked up by name.
        self.types = {}
        for (table,) in self.db.execute("SELECT name FROM sqlite_master WHERE type = 'table'").fetchall():
            for column in self.db.execute(f'PRAGMA table_info("{table}")'):
                self.types[column[1].lower()] = column[2].upper()

    def execute(self, sql, parameters):
        with self.lock:
            cursor = self.db.execute(rewrite_for_sqlite(sql), parameters)
            if cursor.description is None:
                return None, [], cursor.rowcount
            rows = cursor.fetchall()
            return [d[0] for d in cursor.description], rows, len(rows)


# Reading what the client sends

def read_datetime(data):
    days, ticks = struct.unpack('<iI', data)
    return (EPOCH + timedelta(days=days, milliseconds=round(ticks * 10 / 3))).strftime('%Y-%m-%d %H:%M:%S.%f')[:-3]


def read_rpc(payload):
    """sp_executesql: returns the statement and its named parameters."""
    pos = struct.unpack_from('<I', payload)[0]  # ALL_HEADERS, its length counts itself
    if payload[pos:pos + 4] != b'\xff\xff\x0a\x00':
        raise ValueError('only sp_executesql is handled')
    pos += 6  # procedure id and option flags
    values = []
    while pos < len(payload):
        name_length = payload[pos]
        name = payload[pos + 1:pos + 1 + 2 * name_length].decode('utf-16-le')
        pos += 1 + 2 * name_length + 1  # name, status
        kind = payload[pos]
        if kind == 0xE7:  # NVARCHAR: max length, collation, length (0xFFFF is NULL)
            length = struct.unpack_from('<H', payload, pos + 8)[0]
            pos += 10
            value = None if length == 0xFFFF else payload[pos:pos + length].decode('utf-16-le')
            pos += 0 if length == 0xFFFF else length
        elif kind in (0x26, 0x6F):  # INTN, DATETIMN: max length, length, value
            length = payload[pos + 2]
            data = payload[pos + 3:pos + 3 + length]
            pos += 3 + length
            if not length:
                value = None
            elif kind == 0x26:
                value = int.from_bytes(data, 'little', signed=True)
            else:
                value = read_datetime(data)
        else:
            raise ValueError(f'parameter type 0x{kind:02X} is not handled')
        values.append((name, value))
    statement = values[0][1]
    return statement, {name[1:]: value for name, value in values[2:]}


# Writing the reply

def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def done(token, status, count):
    return struct.pack('<BHHQ', token, status, 0, count)


def column_type(declared):
    if declared.startswith('INT'):
        return 'int', b'\x26\x04'
    if declared.startswith('DATETIME'):
        return 'datetime', b'\x6F\x08'
    return 'text', b'\xE7' + struct.pack('<H', 8000) + COLLATION


def result_set(database, names, rows):
    kinds = []
    out = bytearray(b'\x81' + struct.pack('<H', len(names)))
    for name in names:
        kind, type_info = column_type(database.types.get(name.lower(), ''))
        kinds.append(kind)
        out += struct.pack('<IH', 0, 0x0001) + type_info + b_varchar(name)
    for row in rows:
        out.append(0xD1)
        for kind, value in zip(kinds, row):
            if value is None:
                out += b'\xff\xff' if kind == 'text' else b'\x00'
            elif kind == 'int':
                out += b'\x04' + struct.pack('<i', int(value))
            elif kind == 'datetime':
                moment = datetime.fromisoformat(str(value))
                delta = moment - EPOCH
                ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
                out += b'\x08' + struct.pack('<iI', delta.days, ticks)
            else:
                data = str(value).encode('utf-16-le')
                out += struct.pack('<H', len(data)) + data
    return bytes(out)


def error(message):
    text = message.encode('utf-16-le')
    body = (struct.pack('<iBB', 50000, 1, 16) + struct.pack('<H', len(message)) + text
            + b_varchar('sqlserver.py') + b_varchar('') + struct.pack('<i', 1))
    return b'\xAA' + struct.pack('<H', len(body)) + body


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, payload = None, bytearray()
        while True:
            header = self.read_exactly(8)
            if header is None:
                return None, None
            kind = header[0]
            length = struct.unpack('>H', header[2:4])[0]
            payload += self.read_exactly(length - 8)
            if header[1] & 0x01:
                return kind, bytes(payload)

    def read_exactly(self, count):
        data = bytearray()
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return bytes(data)

    def send_message(self, payload):
        chunk = PACKET_SIZE - 8
        parts = [payload[i:i + chunk] for i in range(0, len(payload), chunk)] or [b'']
        for number, part in enumerate(parts, 1):
            status = 0x01 if number == len(parts) else 0x00
            self.request.sendall(struct.pack('>BBHHBB', 0x04, status, len(part) + 8, 0, number % 256, 0) + part)

    def handle(self):
        database = self.server.database
        while True:
            kind, payload = self.read_message()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: VERSION, and ENCRYPTION not supported
                self.send_message(bytes([0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF])
                                  + bytes([16, 0, 0, 0, 0, 0]) + b'\x02')
            elif kind == 0x10:  # LOGIN7
                collation = b'\x07' + bytes([len(COLLATION)]) + COLLATION + b'\x00'
                ack = b'\x01' + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar('sqlserver.py') + bytes([16, 0, 0, 0])
                self.send_message(b'\xE3' + struct.pack('<H', len(collation)) + collation
                                  + b'\xAD' + struct.pack('<H', len(ack)) + ack + done(0xFD, 0, 0))
            elif kind in (0x01, 0x03):
                rpc = kind == 0x03
                try:
                    if rpc:
                        sql, parameters = read_rpc(payload)
                    else:
                        sql, parameters = payload[struct.unpack_from('<I', payload)[0]:].decode('utf-16-le'), {}
                    names, rows, count = database.execute(sql, parameters)
                    reply = result_set(database, names, rows) if names else b''
                    status = 0x10
                except (sqlite3.Error, ValueError) as e:
                    reply, status, count = error(str(e)), 0x02, 0
                if rpc:
                    reply += done(0xFF, status, count) + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0, 0)
                else:
                    reply += done(0xFD, status, count)
                self.send_message(reply)
            else:
                return


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    port, script = int(sys.argv[1]), sys.argv[2]
    with open(script, encoding='utf-8-sig') as f:
        database = Database(f.read())
    with Server(('127.0.0.1', port), Handler) as server:
        server.database = database
        print(f'listening on 127.0.0.1:{port}', flush=True)
        server.serve_forever()


if __name__ == '__main__':
    main()

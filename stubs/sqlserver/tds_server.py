#!/usr/bin/env python3
# Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in a SQLite file (test/try use only)
"""TDS 7.x front end: PRELOGIN (no encryption), LOGIN7 with SQL authentication, SQL batches, RPC calls of
sp_executesql, attention. Statements are run by the T-SQL engine in tsql.py.

    python3 stubs/sqlserver/tds_server.py --port PORT --user USER --password PASSWORD --data DIR
"""
import argparse
import datetime as dt
import decimal
import os
import socket
import struct
import sys
import threading

sys.dont_write_bytecode = True        # keep the checkout free of __pycache__
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from tsql import Batch, Engine, Session  # noqa: E402
from tsql_dates import SqlError, to_datetime  # noqa: E402

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])   # SQL_Latin1_General_CP1_CI_AS
SERVER_NAME = 'SQLSTANDIN'
SEND_PACKET = 4096
DONE_MORE, DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x01, 0x02, 0x10, 0x20


def b_varchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def us_varchar(s):
    return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def token(tok, body):
    return bytes([tok]) + struct.pack('<H', len(body)) + body


def done(status=0, cmd=0, count=0, tok=0xFD):
    return struct.pack('<BHHQ', tok, status, cmd, count)


def message(num, msg, cls, state=1, error=True):
    body = struct.pack('<iBB', num, state, cls) + us_varchar(msg) + b_varchar(SERVER_NAME) + b_varchar('') + struct.pack('<i', 1)
    return token(0xAA if error else 0xAB, body)


def envchange(kind, new, old):
    return token(0xE3, bytes([kind]) + b_varchar(new) + b_varchar(old))


def db_change(new, old):
    return envchange(1, new, old) + message(5701, "Changed database context to '%s'." % new, 0, 2, error=False)


# ---- result sets ------------------------------------------------------------------------------------
def dec_size(p):
    return 5 if p <= 9 else 9 if p <= 19 else 13 if p <= 28 else 17


def type_info(t):
    k = t[0]
    if k == 'int':
        return bytes([0x26, t[1]])
    if k == 'bit':
        return b'\x68\x01'
    if k == 'float':
        return bytes([0x6D, t[1]])
    if k == 'decimal':
        return bytes([0x6A, dec_size(t[1]), t[1], t[2]])
    if k == 'datetime':
        return b'\x6F\x08'
    if k == 'nvarchar':
        return b'\xE7' + struct.pack('<H', 0xFFFF if t[1] else 8000) + COLLATION
    return b'\xA5' + struct.pack('<H', 0xFFFF if t[1] else 8000)


def value(t, v):
    k = t[0]
    if k in ('nvarchar', 'varbinary'):
        if v is None:
            return b'\xFF' * (8 if t[1] else 2)
        if k == 'nvarchar':
            data = (repr(v) if isinstance(v, float) else v.decode('latin-1') if isinstance(v, bytes) else str(v)).encode('utf-16-le')
        else:
            data = bytes(v) if not isinstance(v, str) else v.encode('latin-1', 'replace')
        if t[1]:
            return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0\0\0\0'
        return struct.pack('<H', len(data)) + data
    if v is None:
        return b'\x00'
    if k == 'int':
        return bytes([t[1]]) + int(v).to_bytes(t[1], 'little', signed=t[1] > 1)
    if k == 'bit':
        return bytes([1, 1 if v else 0])
    if k == 'float':
        return bytes([t[1]]) + struct.pack('<d' if t[1] == 8 else '<f', float(v))
    if k == 'decimal':
        d = decimal.Decimal(repr(v) if isinstance(v, float) else v).quantize(decimal.Decimal(1).scaleb(-t[2]),
                                                                              rounding=decimal.ROUND_HALF_UP)
        size = dec_size(t[1])
        return bytes([size, 1 if d >= 0 else 0]) + int(abs(d).scaleb(t[2])).to_bytes(size - 1, 'little')
    d = to_datetime(v)
    days = (d.date() - dt.date(1900, 1, 1)).days
    ticks = round((d.hour * 3600 + d.minute * 60 + d.second) * 300 + d.microsecond * 300 / 1e6)
    if ticks >= 300 * 86400:
        days, ticks = days + 1, 0
    return b'\x08' + struct.pack('<iI', days, ticks)


def encode(items, rpc=False):
    """Token stream for the results of a batch (rpc: of an sp_executesql call)."""
    out, failed = bytearray(), False
    for it in items:
        if it[0] == 'rows':
            cols, rows = it[1], it[2]
            out += b'\x81' + struct.pack('<H', len(cols))
            for name, t in cols:
                out += struct.pack('<IH', 0, 0x0001) + type_info(t) + b_varchar(name[:128])
            for r in rows:
                out += b'\xD1' + b''.join(value(t, v) for (_, t), v in zip(cols, r))
        elif it[0] == 'done':
            out += done(DONE_MORE | (DONE_COUNT if it[1] is not None else 0), it[2], it[1] or 0,
                        0xFF if rpc else 0xFD)
        elif it[0] == 'env':
            out += db_change(it[1], it[2])
        elif it[0] == 'info':
            out += message(it[1], it[2], 10 if it[1] else 0, error=False)
        elif it[0] == 'error':
            e = it[1]
            out += message(e.num, e.msg, e.cls, e.state)
            failed = True
    if rpc:
        out += b'\x79' + struct.pack('<i', 0) + done(DONE_ERROR if failed else 0, 0, 0, 0xFE)
    else:
        out += done(DONE_ERROR if failed else 0)
    return bytes(out)


# ---- RPC parameters ------------------------------------------------------------------------------------
class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        b = self.data[self.pos:self.pos + n]
        if len(b) < n:
            raise SqlError(8009, 'The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect.')
        self.pos += n
        return b

    def u(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def typed_value(self):
        """TYPE_INFO followed by a value, as an RPC parameter is sent."""
        t = self.u('B')
        if t in (0x26, 0x68, 0x6D, 0x6F):                       # INTN BITN FLTN DATETIMN
            self.u('B')
            raw = self.take(self.u('B'))
            if not raw:
                return None
            if t == 0x26:
                return int.from_bytes(raw, 'little', signed=len(raw) > 1)
            if t == 0x68:
                return bool(raw[0])
            if t == 0x6D:
                return struct.unpack('<f' if len(raw) == 4 else '<d', raw)[0]
            days, ticks = struct.unpack('<iI', raw) if len(raw) == 8 else (struct.unpack('<H', raw[:2])[0], struct.unpack('<H', raw[2:])[0] * 18000)
            return dt.datetime(1900, 1, 1) + dt.timedelta(days=days, milliseconds=round(ticks * 10 / 3))
        if t in (0x6A, 0x6C):                                     # DECIMALN NUMERICN
            scale = self.take(3)[2]
            raw = self.take(self.u('B'))
            return (decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale) * (1 if raw[0] else -1)) if raw else None
        if t in (0x28, 0x2A):                                     # DATE DATETIME2
            scale = self.u('B') if t == 0x2A else 0
            raw = self.take(self.u('B'))
            if not raw:
                return None
            tl = len(raw) - 3
            secs = int.from_bytes(raw[:tl], 'little') / 10 ** scale if tl else 0
            return dt.datetime(1, 1, 1) + dt.timedelta(days=int.from_bytes(raw[tl:], 'little'), seconds=secs)
        if t in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5, 0xAD):             # (N)VARCHAR (N)CHAR VARBINARY BINARY
            maxlen = self.u('H')
            if t not in (0xA5, 0xAD):
                self.take(5)
            if maxlen == 0xFFFF:                                  # (max): partially length-prefixed chunks
                if self.u('Q') == 0xFFFFFFFFFFFFFFFF:
                    return None
                raw, n = b'', self.u('I')
                while n:
                    raw, n = raw + self.take(n), self.u('I')
            else:
                n = self.u('H')
                raw = None if n == 0xFFFF else self.take(n)
            return self.text(t, raw)
        if t in (0x23, 0x63, 0x22):                               # TEXT NTEXT IMAGE
            self.u('I')
            if t != 0x22:
                self.take(5)
            n = self.u('I')
            return self.text({0x23: 0xA7, 0x63: 0xE7, 0x22: 0xA5}[t], None if n == 0xFFFFFFFF else self.take(n))
        raise SqlError(8009, 'The incoming TDS RPC protocol stream is incorrect: data type 0x%02X is not supported.' % t)

    @staticmethod
    def text(t, raw):
        if raw is None or t in (0xA5, 0xAD):
            return raw
        return raw.decode('utf-16-le') if t in (0xE7, 0xEF) else raw.decode('cp1252', 'replace')


# ---- connections ----------------------------------------------------------------------------------------
class Connection(threading.Thread):
    def __init__(self, server, sock, spid):
        super().__init__(daemon=True)
        self.srv, self.sock, self.spid = server, sock, spid
        self.session, self.tds72 = None, True

    def recv(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.sock.recv(n - len(buf))
            if not chunk:
                raise EOFError
            buf += chunk
        return buf

    def read_message(self):
        data, first_status = b'', None
        while True:
            typ, status, length = struct.unpack('>BBH', self.recv(4))
            self.recv(4)
            data += self.recv(length - 8)
            first_status = status if first_status is None else first_status
            if status & 0x01:
                return typ, first_status, data

    def send(self, payload, typ=4):
        size = SEND_PACKET - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for n, chunk in enumerate(chunks):
            last = n == len(chunks) - 1
            self.sock.sendall(struct.pack('>BBHHBB', typ, 1 if last else 0, len(chunk) + 8, self.spid, (n + 1) % 256, 0) + chunk)

    def run(self):
        try:
            while True:
                typ, status, data = self.read_message()
                if typ == 18:
                    self.prelogin()
                elif typ == 16:
                    if not self.login(data):
                        break
                elif self.session is None:
                    break
                elif typ in (1, 3):
                    if status & 0x18:
                        self.session.reset()
                    self.request(typ, data)
                elif typ == 6:
                    self.send(done(DONE_ATTN))
                else:
                    self.send(done())
        except (EOFError, ConnectionError, OSError):
            pass
        finally:
            self.sock.close()

    def prelogin(self):
        opts = [(0, bytes([16, 0, 0x0F, 0xA0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (4, b'\x00')]
        head, body, offset = b'', b'', 5 * len(opts) + 1
        for kind, data in opts:
            head += struct.pack('>BHH', kind, offset + len(body), len(data))
            body += data
        self.send(head + b'\xFF' + body)

    def login(self, data):
        tds_version = struct.unpack('<I', data[4:8])[0]
        self.tds72 = tds_version >= 0x72000000
        fields = struct.unpack('<18H', data[36:72])

        def field(n):
            return data[fields[2 * n]:fields[2 * n] + 2 * fields[2 * n + 1]]
        user = field(1).decode('utf-16-le')
        password = bytes((((b ^ 0xA5) >> 4) | (((b ^ 0xA5) & 0x0F) << 4)) for b in field(2)).decode('utf-16-le')
        database = field(8).decode('utf-16-le') or 'master'
        if user.lower() != self.srv.user.lower() or password != self.srv.password:
            self.send(message(18456, "Login failed for user '%s'." % user, 14, 1) + done(DONE_ERROR))
            return False
        with self.srv.engine.lock:
            name = self.srv.engine.db_name(database)
        if not name:
            self.send(message(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11)
                      + message(18456, "Login failed for user '%s'." % user, 14, 1) + done(DONE_ERROR))
            return False
        self.session = Session(self.spid, name)
        ack = bytes([1]) + struct.pack('>I', tds_version) + b_varchar('Microsoft SQL Server') + bytes([16, 0, 0x0F, 0xA0])
        self.send(db_change(name, 'master')
                  + token(0xE3, bytes([7, 5]) + COLLATION + b'\x00')
                  + envchange(2, 'us_english', '')
                  + message(5703, 'Changed language setting to us_english.', 0, 1, error=False)
                  + token(0xAD, ack)
                  + envchange(4, str(struct.unpack('<I', data[8:12])[0] or 4096), '4096')
                  + done())
        return True

    def request(self, typ, data):
        pos = struct.unpack('<I', data[:4])[0] if self.tds72 else 0
        engine = self.srv.engine
        try:
            if typ == 1:
                with engine.lock:
                    items = Batch(engine, self.session).run(data[pos:].decode('utf-16-le'))
                self.send(self.safe_encode(items, False))
                return
            r = Reader(data, pos)
            n = r.u('H')
            proc = {10: 'sp_executesql'}.get(r.u('H'), '?') if n == 0xFFFF else r.take(2 * n).decode('utf-16-le')
            r.u('H')
            params = []
            while r.pos < len(data) and data[r.pos] not in (0x80, 0xFF):
                name = r.take(2 * r.u('B')).decode('utf-16-le')
                r.u('B')
                params.append((name.lower() or None, r.typed_value()))
            with engine.lock:
                items = Batch(engine, self.session).run(None, call=(proc, params))
        except SqlError as e:
            items = [('error', e)]
        self.send(self.safe_encode(items, True))

    @staticmethod
    def safe_encode(items, rpc):
        try:
            return encode(items, rpc)
        except Exception as e:   # a value the stand-in cannot encode: report it instead of dropping the link
            return encode([('error', SqlError(50000, 'Stand-in could not encode the result: %r' % e))], rpc)


class Server:
    def __init__(self, port, user, password, datadir):
        self.user, self.password = user, password
        self.engine = Engine(datadir)
        self.sock = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
        self.sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        self.sock.bind(('127.0.0.1', port))
        self.sock.listen(64)

    def serve(self):
        spid = 50
        while True:
            conn, _ = self.sock.accept()
            conn.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
            spid = spid + 1 if spid < 32000 else 51
            Connection(self, conn, spid).start()


def main():
    ap = argparse.ArgumentParser(description='SQL Server stand-in (TDS over TCP, data in SQLite files)')
    ap.add_argument('--port', type=int, default=1433)
    ap.add_argument('--user', default='sa')
    ap.add_argument('--password', required=True)
    ap.add_argument('--data', required=True, help='folder holding one <database>.sqlite file per database')
    a = ap.parse_args()
    server = Server(a.port, a.user, a.password, a.data)
    print('SQL Server stand-in listening on 127.0.0.1:%d, data in %s' % (a.port, os.path.abspath(a.data)),
          file=sys.stderr, flush=True)
    try:
        server.serve()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()

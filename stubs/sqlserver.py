# Stand-in for SQL Server: speaks enough TDS to SqlClient and runs the SQL on SQLite.
# python3 stubs/sqlserver.py PORT SEED.sql
import socket, socketserver, sqlite3, struct, sys

db = sqlite3.connect(":memory:", check_same_thread=False)
db.execute("ATTACH ':memory:' AS dbo")
db.executescript(open(sys.argv[2]).read())
COLLATION = bytes.fromhex("0904D00034")

def text(s, size="B"):
    return struct.pack("<" + size, len(s)) + s.encode("utf-16-le")

def done(status, count):
    return struct.pack("<BHHQ", 0xFD, status, 0, count)

def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + text(message, "H") + text("sqlserver.py") + text("") + struct.pack("<i", 1)
    return struct.pack("<BH", 0xAA, len(body)) + body + done(0x02, 0)

def batch(sql):
    try:
        cur = db.execute(sql)
    except sqlite3.Error as e:
        return error(str(e))
    if not cur.description:
        return done(0, max(cur.rowcount, 0))
    reply = struct.pack("<BH", 0x81, len(cur.description))
    for column in cur.description:
        reply += struct.pack("<IHBH", 0, 1, 0xE7, 8000) + COLLATION + text(column[0])
    rows = cur.fetchall()
    for row in rows:
        values = [None if v is None else str(v).encode("utf-16-le") for v in row]
        reply += b"\xD1" + b"".join(b"\xFF\xFF" if v is None else struct.pack("<H", len(v)) + v for v in values)
    return reply + done(0x10, len(rows))

class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        while True:
            kind, data, last = None, b"", 0
            while not last:
                header = self.read(8)
                if not header:
                    return
                kind, status, length = struct.unpack(">BBH", header[:4])
                data += self.read(length - 8)
                last = status & 1
            if kind == 0x12:
                reply = bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 10, 50, 0x06, 0x40, 0, 0, 2])
            elif kind == 0x10:
                ack = bytes([1, 0x74, 0, 0, 4]) + text("sqlserver.py") + bytes([10, 50, 0x06, 0x40])
                reply = bytes([0xE3, 8, 0, 7, 5]) + COLLATION + b"\0" + struct.pack("<BH", 0xAD, len(ack)) + ack + done(0, 0)
            elif kind == 0x01:
                reply = batch(data[struct.unpack("<I", data[:4])[0]:].decode("utf-16-le"))
            else:
                reply = error("unsupported request")
            self.request.sendall(struct.pack(">BBHHBB", 4, 1, len(reply) + 8, 0, 1, 0) + reply)

    def read(self, size):
        return self.request.recv(size, socket.MSG_WAITALL)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

# Stand-in for a Modbus device (power-factor controller / energy analyser): answers Modbus RTU
# frames over TCP on 127.0.0.1 from a register map (test/try use only).
# Not a Modbus-TCP server: no MBAP header, plain RTU frames with CRC, as src/Modbus.cs sends them.
"""Usage: modbus_device.py --port PORT --type V18|V12|EA|M01|M02 [--registers FILE] [--id N]
[--version N] [--verbose]

One 65536-word holding-register map; FC3 reads any range, FC16 and FC6 store what they write.
--registers FILE: lines "address value [value ...]" (consecutive words from address), decimal,
0x hex or negative decimal (stored as 16-bit), '#' starts a comment. Loaded over the defaults at
start and again, over the current map, whenever the file's mtime/size changes (checked per request).
"""
import argparse
import os
import socket
import socketserver
import sys
import threading

# Product code (high word, low word) per type. M02: the program holds no type code for it
# (DeviceM02 only compares the header with the stored DeviceType); 0x0001/0x59BA (88506) is a
# placeholder, override it with a register-file line "2 0xHHHH 0xLLLL".
TYPES = {'V18': (0x0001, 0x582F), 'V12': (0x0001, 0x5824), 'EA': (0x0001, 0x59B7),
         'M01': (0x0001, 0x59B2), 'M02': (0x0001, 0x59BA)}
# V18 needs 1024-1027 or 1029 (Builder.ModelFinder); EA 256 is the DIN-rail model, any other EA
# version is a Multiser02; V12, M01 (and M02) versions are not looked at (ModelInfo 256).
VERSIONS = {'V18': 1024, 'V12': 256, 'EA': 256, 'M01': 256, 'M02': 256}

# Minimal per-type values so a poll is accepted and shows sensible numbers: {address: [words]}.
# V18 addresses from DeviceCommunicationV18; V12 and EA have no communication class in the code
# and are assumed to follow the V18 layout (measurements 0x1000, energies 0x2100, parameters 0x4000).
DEFAULTS = {
    # meas: [0] factor 1, [2..4] 230.0 V, [5..7] 5000 * 1 * 0.001 = 5 A; energies regs 0/1 not
    # both 0 (else ReadEnergies fails); parameters [13] alarm-enable mask 0x7FF; 0 steps at 0x3007.
    'V18': {0x1000: [1, 0, 2300, 2300, 2300, 5000, 5000, 5000], 0x2100: [0, 1], 0x400D: [0x7FF]},
    'V12': {0x1000: [1, 0, 2300, 2300, 2300, 5000, 5000, 5000], 0x2100: [0, 1]},
    # meas: [0] voltage ratio x10, [1] current ratio, [3..5] V x10, [6..8] I x0.001, [32] status
    # (phases 1-3 present, sequence OK); 0x4000 VTRF/CTRF read by the Multiser02 settings forms.
    'EA': {0x1000: [10, 1, 0, 2300, 2300, 2300, 5000, 5000, 5000], 0x1020: [0x78],
           0x2100: [0, 1], 0x4000: [10, 1]},
    # instant: [0] current ratio, [1] voltage ratio x10, [2..4] V, [8..10] I; energies 0x4000
    # regs 0/1 not both 0.
    'M01': {0x1000: [1, 10, 2300, 2300, 2300, 0, 0, 0, 5000, 5000, 5000], 0x4000: [0, 1]},
    'M02': {},
}

ALARM_SEL, ALARM_CTL, ALARM_REC = 0x8001, 0x8004, 0x8005   # Multiser02 alarm settings (EA)
RELAY_SEL, RELAY_CTL, RELAY_REC = 0x8010, 0x8011, 0x8012   # Multiser02 relay settings (EA)
PULSE_SEL, PULSE_CTL, PULSE_REC = 0x8020, 0x8022, 0x8023   # pulse outputs (DeviceCommunicationEA)


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes((crc & 0xFF, crc >> 8))


def with_crc(body):
    return body + crc16(body)


def parse_int(tok):
    t = tok.lower()
    if t.startswith(('0x', '-0x')):
        return int(t, 16)
    return int(t, 10)


class Device:
    def __init__(self, dtype, ident, version, regfile, verbose):
        self.lock = threading.Lock()
        self.regs = [0] * 65536
        self.regfile, self.stamp, self.verbose = regfile, None, verbose
        self.is_ea = dtype == 'EA'
        self.alarm_slots, self.relay_slots, self.pulse_slots = {}, {}, {}
        hi, lo = TYPES[dtype]
        self.put(0, [0x0365, 0x1D0C, hi, lo, 0, version, (ident >> 16) & 0xFFFF, ident & 0xFFFF])
        for addr, words in DEFAULTS[dtype].items():
            self.put(addr, words)
        if regfile:
            self.reload(force=True)

    def put(self, addr, words):
        for i, w in enumerate(words):
            self.regs[(addr + i) & 0xFFFF] = w & 0xFFFF

    def get(self, addr, count):
        return [self.regs[(addr + i) & 0xFFFF] for i in range(count)]

    def reload(self, force=False):
        try:
            st = os.stat(self.regfile)
        except OSError as e:
            if force:
                sys.exit('cannot read %s: %s' % (self.regfile, e))
            return
        stamp = (st.st_mtime_ns, st.st_size, st.st_ino)
        if stamp == self.stamp and not force:
            return
        self.stamp = stamp
        with open(self.regfile) as f:
            for n, line in enumerate(f, 1):
                toks = line.split('#', 1)[0].split()
                if not toks:
                    continue
                try:
                    nums = [parse_int(t) for t in toks]
                    if len(nums) < 2 or not 0 <= nums[0] <= 0xFFFF:
                        raise ValueError('need "address value [value ...]"')
                    self.put(nums[0], nums[1:])
                except ValueError as e:
                    print('%s:%d: %s' % (self.regfile, n, e), file=sys.stderr, flush=True)
        self.log('loaded ' + self.regfile)

    def log(self, msg):
        if self.verbose:
            sys.stderr.write(msg + '\n')
            sys.stderr.flush()

    def handshake(self, addr, count):
        """Multiser02 and pulse-output get/set controls: write 1 = copy the selected slot out,
        status 4; write 3 = store the staged values into the slot, status 6."""
        if not self.is_ea:
            return
        if addr <= ALARM_CTL < addr + count:
            key = tuple(self.get(ALARM_SEL, 3))
            cmd = self.regs[ALARM_CTL]
            if cmd == 1:
                self.put(ALARM_REC, list(key) + self.alarm_slots.get(key, [0] * 8))
                self.regs[ALARM_CTL] = 4
            elif cmd == 3:
                self.alarm_slots[key] = self.get(ALARM_REC + 3, 8)
                self.regs[ALARM_CTL] = 6
        if addr <= RELAY_CTL < addr + count:
            key = self.regs[RELAY_SEL]
            cmd = self.regs[RELAY_CTL]
            if cmd == 1:
                self.put(RELAY_REC, [key] + self.relay_slots.get(key, [0, 0]))
                self.regs[RELAY_CTL] = 4
            elif cmd == 3:
                self.relay_slots[key] = self.get(RELAY_REC + 1, 2)
                self.regs[RELAY_CTL] = 6
        if addr <= PULSE_CTL < addr + count:
            key = tuple(self.get(PULSE_SEL, 2))
            cmd = self.regs[PULSE_CTL]
            if cmd == 1:
                self.put(PULSE_REC, list(key) + self.pulse_slots.get(key, [0] * 4))
                self.regs[PULSE_CTL] = 4
            elif cmd == 3:
                self.pulse_slots[key] = self.get(PULSE_REC + 2, 4)
                self.regs[PULSE_CTL] = 6

    def answer(self, frame):
        """frame: full request with a good CRC. Returns the reply bytes."""
        unit, fc = frame[0], frame[1]
        addr, count = (frame[2] << 8) | frame[3], (frame[4] << 8) | frame[5]
        with self.lock:
            if self.regfile:
                self.reload()
            if fc == 3:
                data = b''.join(w.to_bytes(2, 'big') for w in self.get(addr, count))
                reply = with_crc(bytes((unit, 3, (2 * count) & 0xFF)) + data)
            elif fc == 16:
                raw = frame[7:7 + 2 * count]
                self.put(addr, [(raw[2 * i] << 8) | raw[2 * i + 1] for i in range(count)])
                self.handshake(addr, count)
                reply = with_crc(frame[:6])
            elif fc == 6:
                self.put(addr, [count])
                self.handshake(addr, 1)
                reply = bytes(frame[:8])
            else:
                reply = with_crc(bytes((unit, fc | 0x80, 1)))   # illegal function
        self.log('unit %d fc %d addr 0x%04X count %d -> %d bytes' % (unit, fc, addr, count, len(reply)))
        if fc in (3, 16) and crc16(reply[:3]) == reply[3:5]:
            # Modbus.cs takes any reply whose first 5 bytes carry their own CRC for an exception.
            print('warning: reply to fc %d at 0x%04X looks like an exception frame to Modbus.cs'
                  % (fc, addr), file=sys.stderr, flush=True)
        return reply


def recv_exact(sock, n):
    buf = b''
    while len(buf) < n:
        chunk = sock.recv(n - len(buf))
        if not chunk:
            return None
        buf += chunk
    return buf


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        sock, dev = self.request, self.server.device
        sock.settimeout(30)
        try:
            while True:   # Modbus.cs sends one request per connection; more are answered too
                head = recv_exact(sock, 6)   # None: closed (the Open probe connects and closes)
                if head is None:
                    return
                if head[1] == 16:
                    count = (head[4] << 8) | head[5]
                    # byte count is one byte (wraps above 127 registers): size by the count field
                    rest = recv_exact(sock, 1 + 2 * count + 2)
                else:
                    rest = recv_exact(sock, 2)
                if rest is None:
                    return
                frame = head + rest
                if crc16(frame[:-2]) != frame[-2:]:
                    dev.log('bad CRC, no reply: ' + frame.hex())
                    return   # no reply; the stream cannot be trusted any more, so close
                sock.sendall(dev.answer(frame))
        except (socket.timeout, ConnectionError):
            return


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    ap = argparse.ArgumentParser(description=__doc__.split('\n')[0])
    ap.add_argument('--port', type=int, required=True)
    ap.add_argument('--type', required=True, choices=sorted(TYPES))
    ap.add_argument('--registers', metavar='FILE')
    ap.add_argument('--id', type=parse_int, default=0, help='user-define number in header regs 6-7')
    ap.add_argument('--version', type=parse_int, help='program version, header reg 5')
    ap.add_argument('--verbose', action='store_true', help='log requests to stderr')
    a = ap.parse_args()
    version = VERSIONS[a.type] if a.version is None else a.version
    server = Server(('127.0.0.1', a.port), Handler)
    server.device = Device(a.type, a.id, version, a.registers, a.verbose)
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == '__main__':
    main()

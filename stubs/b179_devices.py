#!/usr/bin/env python3
# Stand-in of the B179 optical-fibre devices, for trying and testing B179_TEST: not the real
# hardware or firmware. A ring of --devices N reached through device --connected K, answering
# on UDP 2007 (text commands ending in \r, Modbus frames starting with 0xF7) and on UDP 502
# (Modbus frames). Every answer is computed from its own state; flash memories 0 and 1 are
# kept in flash0.bin / flash1.bin under --dir.
import argparse, os, select, socket, struct, time

ap = argparse.ArgumentParser()
ap.add_argument('--devices', type=int, default=8)
ap.add_argument('--connected', type=int, default=1)
ap.add_argument('--break', dest='rottura', type=int, default=0, help='fibre open after device D')
ap.add_argument('--dir', default='.')
args = ap.parse_args()
N, K = args.devices, args.connected
relays = {i: 0 for i in range(1, N + 1)}
reset_at = {i: time.time() for i in range(1, N + 1)}
boot = False
flash = {}


def crc(data):
    c = 0xFFFF
    for b in data:
        c ^= b
        for _ in range(8):
            c = (c >> 1) ^ 0xA001 if c & 1 else c >> 1
    return c


def tipo(i):                                   # low nibble RS485..DMX, 0x10 when it has IO
    return (i - 1) % 6 | (0x10 if i % 3 == 0 else 0)


def record(i):
    s0 = 0 if args.rottura and i == args.rottura % N + 1 else (i - 2) % N + 1
    s1 = 0 if i == args.rottura else i % N + 1
    sfp = 0x80 if i % 4 == 0 else 0
    loop = 0 if args.rottura else 1
    inputs = (i * 5) % 16 if tipo(i) & 0x10 else 0
    return struct.pack('<HBBBBHHBBBBBB', i, relays[i], inputs, 1, tipo(i), i, 0x0123,
                       loop, loop, s0, sfp, s1, sfp)


def counters(i):
    ms = int((time.time() - reset_at[i]) * 1000)
    packets = ms // 2
    ip = bytes([10, 179, 0, 100 + i]) if tipo(i) % 16 == 3 else bytes(4)
    valori = [packets * (i % 3) // 1000, packets, packets * 64, ms]
    return struct.pack('<IIII', *[v & 0xFFFFFFFF for v in valori]) + ip + \
        struct.pack('<I', packets * 12 & 0xFFFFFFFF)


def memoria(n):
    if n not in flash:
        nome = os.path.join(args.dir, 'flash%d.bin' % n)
        flash[n] = bytearray(open(nome, 'rb').read()) if os.path.exists(nome) else bytearray()
    return flash[n]


def scrivi(n, address, data):
    m = memoria(n)
    if len(m) < address + len(data):
        m.extend(b'\xff' * (address + len(data) - len(m)))
    m[address:address + len(data)] = data
    with open(os.path.join(args.dir, 'flash%d.bin' % n), 'wb') as f:
        f.write(m)


def flash_command(h):                          # intext, address(3), 01 erase / 02 write / 0B block
    b = bytes.fromhex(h)
    n, address, op = b[0], int.from_bytes(b[1:4], 'big'), b[4]
    if op == 1:
        scrivi(n, address & ~4095, b'\xff' * 4096)
    elif op == 2:
        lung = int.from_bytes(b[5:7], 'big')
        data = b[7:7 + lung]
        if len(data) != lung or len(b) != 8 + lung or b[7 + lung] != _xor(data):
            return None
        scrivi(n, address, data)
    elif op == 0x0B:
        lung = int.from_bytes(b[5:7], 'big')
        if len(b) != 8 + lung or b[-1] != 0xA5:
            return None
        scrivi(n, address, b[7:7 + lung])
    else:
        return None
    return True


def _xor(data):
    x = 0
    for v in data:
        x ^= v
    return x


def testo(cmd):
    global boot
    if cmd == 'COM=TEST?':
        return 'I=%d.' % K
    if cmd == 'DIAGNOS0?':
        return None
    if cmd == 'READSTATUS':
        return 'BOOT LOADER DEVICE %d READY' % K if boot else 'OPTICAL FIBER VER P.179 DEVICE %d RUNNING' % K
    if cmd == 'READBOOTVERSION':
        return 'BOOT VER 1.0.2'
    if cmd in ('GO_TO_RESET', 'GO_TO_APP', 'GO_TO_BOOT'):
        boot = cmd == 'GO_TO_BOOT'
        return cmd + ' O.K.'
    programma = cmd.startswith('PROGRAM=')
    if programma == boot:
        return 'ERROR'
    try:
        ok = flash_command(cmd[8:] if programma else cmd)
    except ValueError:
        ok = None
    if not ok:
        return 'ERROR'
    if not programma:
        return 'O.K.'
    return 'PROGRAM=NO_LOOP' if args.rottura else cmd


def diagnosi():                                # 62 records fill a datagram of 1001 bytes
    recs = [record(i) for i in range(1, N + 1)]
    out = []
    for k in range(0, len(recs), 62):
        out.append(('DIAG_AL%d=' % min(len(out), 9)).encode() + b''.join(recs[k:k + 62]))
    if not out or len(out[-1]) >= 1000:
        out.append(b'DIAG_END')
    return out


def modbus(f):
    if len(f) < 7 or f[0] != 0xF7:
        return None
    fn, address = f[1], f[2] * 256 + f[3]
    if fn == 5:                                # the program's own frame: value, CRC high first
        if len(f) != 7 or crc(f[:5]) != f[5] * 256 + f[6]:
            return None
        i, r = address // 128, address % 128 - 16
        if i not in relays or not 0 <= r < 4:
            return None
        relays[i] = relays[i] | (1 << r) if f[4] else relays[i] & ~(1 << r)
        return bytes(f)
    if crc(f[:-2]) != f[-2] + f[-1] * 256:
        return None
    if fn == 3:
        i = address // 128
        if i not in relays:
            return None
        body = bytes([0xF7, 3, 56]) + record(i) + bytes(16) + counters(i)
    elif fn == 0x10:
        i = (address - 16) // 128
        if i not in relays:
            return None
        reset_at[i] = time.time()
        body = bytes(f[:6])
    else:
        return None
    c = crc(body)
    return body + bytes([c & 255, c >> 8])


socks = []
for port in (2007, 502):
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind(('', port))
    socks.append(s)
while True:
    for s in select.select(socks, [], [])[0]:
        data, peer = s.recvfrom(65536)
        if data[:1] == b'\xf7':
            risposte = [modbus(data)]
        elif s is socks[0]:
            cmd = data.decode('latin-1').strip()
            risposte = diagnosi() if cmd == 'DIAGNOS0?' else [testo(cmd).encode()]
        else:
            risposte = []
        for r in risposte:
            if r:
                s.sendto(r, peer)

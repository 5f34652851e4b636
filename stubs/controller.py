#!/usr/bin/env python3
"""stubs/controller.py: stand-in controller device for DRANEVO (not a controller model).

Creates a pseudo-terminal, sets it raw, links it as a /dev/ttyS name (System.xml's CommPort) and
answers requests in the frame layout of stubs/STDComm.cs from a register map keyed by item code,
seeded from DadrPCB1.dat's default column. A write stores the value (NAK 3 outside min..max,
NAK 2 for an unknown item); writes to RUN/STOP (120), HOLD (121), ADV (122) and AT (45) change
the state word 136; RUN starts pattern 119 at step 1 and ADV moves to the next step (item 130).
Answers every address.

Usage: python3 stubs/controller.py [DadrPCB1.dat] [/dev/ttyS99]
"""
import csv, os, pty, signal, sys, tty

STX, ETX, ACK, NAK = '\x02', '\x03', '\x06', '\x15'
AT, RUN, HOLD, END = 0x02, 0x04, 0x08, 0x20           # bits of the state word, item 136
HUNDREDS = set(range(1, 45)) | set(range(63, 79))     # items sent with hundreds digit + 1 in place 2

def bcc(s):
    x = 0
    for c in s:
        x ^= ord(c)
    return '%02X' % x

def main():
    dat = sys.argv[1] if len(sys.argv) > 1 else 'DadrPCB1.dat'
    link = sys.argv[2] if len(sys.argv) > 2 else '/dev/ttyS99'
    with open(dat, encoding='utf-8', errors='replace', newline='') as f:
        rows = [r for r in csv.reader(f) if len(r) >= 7]
    kmk = [r[1].strip().upper() for r in rows]
    lo, hi = [int(r[4]) for r in rows], [int(r[5]) for r in rows]

    def code(i, d):
        return kmk[i][0] + d + kmk[i][2:] if i in HUNDREDS else kmk[i]

    row, val = {}, {}                                  # code -> row index, code -> value
    for i, r in enumerate(rows):
        for d in ('123456789A' if i in HUNDREDS else kmk[i][1]):
            row[code(i, d)] = i
            val[code(i, d)] = int(r[6])
    state, ptn, step = code(136, '0'), code(119, '0'), code(130, '0')

    def answer(addr, cmd, item, count, data):
        if item not in row:
            return NAK + addr + '2'
        n = max(int(count, 16), 1)
        items = [code(row[item] + j, item[1]) for j in range(n) if row[item] + j < len(rows)]
        if len(items) < n:
            return NAK + addr + '2'
        if cmd == ' ':
            return ACK + addr + ''.join('%04X' % (val[c] & 0xFFFF) for c in items)
        if cmd != 'P':
            return NAK + addr + '1'
        vals = [int(data[4 * j:4 * j + 4], 16) for j in range(n)]
        vals = [v - 0x10000 if v >= 0x8000 else v for v in vals]
        if any(not lo[row[c]] <= v <= hi[row[c]] for c, v in zip(items, vals)):
            return NAK + addr + '3'
        for c, v in zip(items, vals):
            val[c] = v
            i, s = row[c], val[state]
            if i == 120:
                s = (s | RUN) & ~(HOLD | END) if v else s & ~(RUN | HOLD | AT | END)
                if v:                                  # item 130: pattern in bits 0-3, step in 4-7
                    val[step] = (val[ptn] & 0x0F) | 0x10
            elif i == 121 and s & RUN:
                s = s | HOLD if v else s & ~HOLD
            elif i == 122 and v and s & RUN and val[step] >> 4 < 10:
                val[step] += 0x10                      # next step
            elif i == 122 and v and s & RUN:           # advancing past step 10 ends the pattern
                s = (s & ~(RUN | HOLD | AT)) | END
            elif i == 45 and s & RUN:
                s = s | AT if v else s & ~AT
            val[state] = s
        return ACK + addr

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    print('stand-in on', link, '->', os.ttyname(slave), flush=True)
    buf = ''
    try:
        while True:
            buf += os.read(master, 256).decode('latin-1')
            start, etx = buf.find(STX), buf.find(ETX, buf.find(STX) + 1)
            if start < 0:
                buf = ''
                continue
            if etx < 0 or len(buf) < etx + 3:
                continue
            body, sum_, buf = buf[start + 1:etx + 1], buf[etx + 1:etx + 3], buf[etx + 3:]
            addr = body[0]
            try:
                reply = answer(addr, body[2], body[3:7], body[7:11], body[11:-1]) if bcc(body) == sum_ else NAK + addr + '0'
            except (ValueError, IndexError):
                reply = NAK + addr + '0'
            os.write(master, (reply + ETX + bcc(reply[1:] + ETX)).encode('latin-1'))
    finally:
        if os.path.islink(link):
            os.remove(link)

if __name__ == '__main__':
    main()

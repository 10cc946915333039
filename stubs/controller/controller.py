#!/usr/bin/env python3
"""Stand-in for the 4-axis actuator controller that XA_PA4 talks to over a serial port.

It is NOT the device and no model of its firmware: it answers the commands the PC tool sends
(src/CommProc.cs, FrmMain.Comm*.cs, FrmPrgExec.cs, FrmPosition.MoveTestThread.cs, which give the command
and reply layouts) from a plain state kept in memory: version and axis count,
15 parameter registers, position table, 50 programs with titles, running programs that step
over time, I/O bits, flags/variables, modes, axes that move toward their targets at the set
velocity, homing that completes, and the alarm reply "0%%102" for a move past the stroke.
A started program steps through its step records every --step-ms, cyclically, until stopped.
Each command line gets exactly one reply line of the length the PC expects, never "0%%000".

Command lines:
  python3 stubs/controller/controller.py --link COM0 [options]
      opens a pseudo-terminal itself and links it as ./COM0 (what ./start and the tests use;
      Mono opens the port name COM0 as a file in the working folder; the program needs
      LD_PRELOAD=stubs/ptyfix/ptyfix.so to open a pty). Prints the pty name when ready;
      removes its link on SIGTERM/SIGINT.
  socat pty,raw,echo=0,link=COM0 EXEC:"python3 stubs/controller/controller.py [options]"
      without --link it reads commands from stdin and writes replies to stdout.
Options: --axes N (1-4, default 4)  --boot-ms MS (0RW says ready after MS, default 1000)
  --step-ms MS (program step time, default 500)  --inputs HEX7 (0RY value)
  --set KEY=VALUE (flag/variable seeds keyed like the command, e.g. FR0001=1, HR0102=-1500,
  HP011=2000)  --refuse CMD (answer 0%%101 to each command that begins with 0CMD, e.g. RV4
  or WF004)  -v (log traffic to stderr).
D_MAX_PRG_STEP_1/2 and D_PRG_STEP_CHG_IDX (0RM reply length) are read from src/Common*.cs.
Error codes: 101 command not understood, 102 move past the stroke (alarm, kept until 0AR),
103 program cannot be started (empty, or 10 already running) or written while it runs.
"""
import argparse, glob, math, os, re, signal, sys, time, tty

E_CMD, E_STROKE, E_PRG = '101', '102', '103'
NOARG = ('RW', 'AR', 'RA', 'Rr', 'Ru', 'TN', 'TS', 'PN', 'RY', 'RB', 'RH', 'SP')


class Refuse(Exception):
    pass


def h(v, n):
    """v as n upper-case hex digits (two's complement for negatives)."""
    return format(int(v) & (16 ** n - 1), '0%dX' % n)


def need(cond, code=E_CMD):
    if not cond:
        raise Refuse(code)


def num(s):
    try:
        return int(s, 16)
    except ValueError:
        raise Refuse(E_CMD)


def common_consts():
    """Program capacities from the build's Common class (the values below if it is missing)."""
    c = {'D_MAX_PRG_STEP_1': 255, 'D_MAX_PRG_STEP_2': 100, 'D_PRG_STEP_CHG_IDX': 10}
    src = os.path.join(os.path.dirname(os.path.realpath(__file__)), '..', '..', 'src')
    for f in glob.glob(os.path.join(src, 'Common*.cs')):
        with open(f, encoding='utf-8', errors='replace') as fp:
            text = fp.read()
        for k in c:
            m = re.search(r'\b%s\s*=\s*(\d+)' % k, text)
            if m:
                c[k] = int(m.group(1))
    return c


class Controller:
    def __init__(self, opts):
        self.opts = opts
        self.c = common_consts()
        self.t0 = self.last = time.monotonic()
        mask = (1 << opts.axes) - 1
        # Registers: 32 characters each (frame offsets 4-35). Actuator: lead 6, 800 p/rev,
        # max 6667 pulses, size 28, speed H, stroke 50 mm, with encoder (device " 28H-050" with PG).
        self.reg = ['0' * 32] * 15
        self.reg[0] = '00' + h(mask, 2) + '0000000A00000001' + '0000' + '0' * 8
        self.reg[1] = '01' * 4 + ''.join('01' if i < opts.axes else '00' for i in range(4)) + '0' * 16
        for i in range(4):
            self.reg[3 + 3 * i] = '0000' + '00' + '0A0A0A' + '0000' + '01' + '0' * 14
            self.reg[4 + 3 * i] = '00' + '06' + '0320' + '001A0B' + '0A' + '1C' + '48' + '0032' + '0' * 8
            self.reg[5 + 3 * i] = '0A' + '0' * 30
        self.axes = opts.axes
        self.pos = {}                                   # position number -> 32 characters
        self.title = ['20' * 16] * 50
        self.prg = [[] for _ in range(50)]              # 19-character step records
        self.run = []                                   # [program, step, time of the step]
        self.out = '00000'
        self.inputs = opts.inputs
        self.seed = dict(kv.split('=', 1) for kv in opts.set)
        self.mode, self.jog_acc, self.vel, self.acc = '00000', 100, 100, 100
        self.cur, self.tgt, self.spd = [0.0] * 4, [0.0] * 4, [0.0] * 4
        self.homed = self.homing = 0
        self.alarm = None

    # ---- state helpers
    def amask(self):
        return num(self.reg[0][2:4]) & 15

    def pmax(self, i):
        return num(self.reg[4 + 3 * i][8:14])

    def pps(self, i, mm_s):
        """Pulses per second for a velocity in mm/s on axis i."""
        r = self.reg[4 + 3 * i]
        return max(1.0, mm_s * num(r[4:8]) / (num(r[2:4]) or 1))

    def moving(self):
        return any(abs(self.tgt[i] - self.cur[i]) > 1e-9 for i in range(4))

    def tick(self):
        now = time.monotonic()
        dt, self.last = now - self.last, now
        for i in range(4):
            d, step = self.tgt[i] - self.cur[i], self.spd[i] * dt
            self.cur[i] = self.tgt[i] if abs(d) <= step else self.cur[i] + math.copysign(step, d)
            if self.homing >> i & 1 and self.cur[i] == self.tgt[i]:
                self.homed |= 1 << i
                self.homing &= ~(1 << i)
        st = self.opts.step_ms / 1000.0
        for r in self.run:
            k = int((now - r[2]) / st)
            if k:
                r[1] = (r[1] - 1 + k) % max(1, len(self.prg[r[0] - 1])) + 1
                r[2] += k * st

    def go(self, targets, mm_s):
        """targets {axis: pulse}, velocity mm/s (or {axis: mm/s}); a target past the stroke
        refuses the whole move with the stroke alarm."""
        for i, t in targets.items():
            if not 0 <= t <= self.pmax(i):
                self.alarm = E_STROKE
                raise Refuse(E_STROKE)
        for i, t in targets.items():
            self.tgt[i] = float(t)
            self.spd[i] = self.pps(i, mm_s[i] if isinstance(mm_s, dict) else mm_s)

    def no_alarm(self):
        need(self.alarm is None, self.alarm)

    def prgno(self, s):
        p = num(s)
        need(1 <= p <= 50)
        return p

    def cap(self, p):
        c = self.c
        return c['D_MAX_PRG_STEP_1'] if p <= c['D_PRG_STEP_CHG_IDX'] else c['D_MAX_PRG_STEP_2']

    def val(self, key):
        return int(self.seed.get(key, '0'), 0)

    # ---- commands: each gets the text after the 3-character code and returns the reply body
    def RV(self, a):
        need(len(a) <= 1)
        if a:
            return '0RV' + a + self.opts.version + 'A4R'
        return '0RV' + self.opts.version + 'A%dM' % self.axes

    def RW(self, a):
        return '0RW' + ('1' if time.monotonic() - self.t0 >= self.opts.boot_ms / 1000.0 else '0')

    def AR(self, a):
        self.alarm = None
        return '0AR'

    def RA(self, a):
        return '0RA' + ('0' if self.moving() else 'F')

    def RD(self, a):
        need(len(a) == 1 and num(a) < 15)
        return '0RD' + a + self.reg[num(a)]

    def WD(self, a):
        need(len(a) == 33 and num(a[0]) < 15)
        self.reg[num(a[0])] = a[1:]
        self.axes = bin(self.amask()).count('1') or self.axes
        return '0WD' + a[0]

    def WE(self, a):
        need(a == '2')
        return '0WE2'

    def RF(self, a):
        need(len(a) == 3)
        return '0RF' + a + self.pos.get(num(a), '0' * 32)

    def WF(self, a):
        need(len(a) == 35)
        num(a)
        self.pos[num(a[:3])] = a[3:]
        return '0WF' + a[:3]

    def WA(self, a):
        need(len(a) == 6)
        num(a)
        return '0WA' + a

    def RP(self, a):
        return '0RP' + self.RF(a)[3:] + '0' * 8

    def Rr(self, a):
        return '0Rr' + ''.join(h(len(p), 3) for p in self.prg)

    def Ru(self, a):
        return '0Ru' + ''.join(self.title)

    def RN(self, a):
        need(len(a) == 4)
        p, s = self.prgno(a[:2]), num(a[2:])
        steps = self.prg[p - 1]
        return '0RN' + a[:2] + (steps[s - 1] if 1 <= s <= len(steps) else '0' * 19)

    def RM(self, a):
        need(len(a) == 2)
        p = self.prgno(a)
        return '0RM' + a + ''.join(self.prg[p - 1]).ljust(19 * self.cap(p), '0')

    def WU(self, a):
        need(len(a) == 34)
        num(a[2:])
        self.title[self.prgno(a[:2]) - 1] = a[2:]
        return '0WU'

    def WM(self, a):
        need(len(a) >= 21 and (len(a) - 2) % 19 == 0)
        p = self.prgno(a[:2])
        recs = [a[i:i + 19] for i in range(2, len(a), 19)]
        n = next((k for k, r in enumerate(recs) if r == '0' * 19), len(recs))
        need(n <= self.cap(p))
        need(all(r[0] != p for r in self.run), E_PRG)
        self.prg[p - 1] = recs[:n]
        return '0WM' + a[:2]

    def MW(self, a):
        need(len(a) == 2)
        self.prgno(a)
        return '0MW' + a

    def TN(self, a):
        return '0TN' + h(len(self.run), 1)

    def DM(self, a):
        need(len(a) == 2)
        p = self.prgno(a)
        self.no_alarm()
        if all(r[0] != p for r in self.run):
            need(self.prg[p - 1] and len(self.run) < 10, E_PRG)
            self.run.append([p, 1, time.monotonic()])
        return '0DM'

    def TS(self, a):
        return '0TS' + ''.join(h(r[0], 2) for r in self.run).ljust(20, '0')

    def PT(self, a):
        need(len(a) == 2)
        p = self.prgno(a)
        r = next((r for r in self.run if r[0] == p), None)
        if r is None:
            return '0PT' + a + '00' + '0' * 19
        return '0PT' + a + h(r[1], 2) + self.prg[p - 1][r[1] - 1]

    def PM(self, a):
        need(len(a) == 2)
        p = self.prgno(a)
        self.run = [r for r in self.run if r[0] != p]
        return '0PM'

    def PN(self, a):
        self.run = []
        return '0PN'

    def RY(self, a):
        return '0RY' + self.inputs

    def RB(self, a):
        return '0RB' + self.out

    def WB(self, a):
        need(len(a) == 5)
        num(a)
        self.out = a
        return '0WB'

    def FR(self, a):
        need(len(a) == 4)
        num(a)
        return '0FR' + a + h(self.val('FR' + a), 1)

    def FL(self, a):
        need(len(a) == 2)
        bits = ''.join('1' if self.val('FR%s%02X' % (a, i)) else '0' for i in range(1, 101))
        return '0FL' + a + h(int(bits, 2), 25)

    def HR(self, a):
        need(len(a) == 4)
        num(a)
        return '0HR' + a + h(self.val('HR' + a), 8)

    def HP(self, a):
        need(len(a) == 3)
        num(a)
        return '0HP' + a + h(self.val('HP' + a), 8)

    def CM(self, a):
        need(len(a) == 5 and a.isdigit())
        self.mode = a
        return '0CM' + a

    def JA(self, a):
        need(2 <= len(a) <= 3)
        self.jog_acc = num(a)
        return '0JA'

    def CV(self, a):
        need(len(a) == 5)
        self.vel, self.acc = num(a[:3]), num(a[3:]) * 10
        return '0CV'

    def RH(self, a):
        return '0RH' + h(self.homed | (~self.amask() & 15), 1)

    def MP(self, a):
        need(len(a) == 4)
        p, m = num(a[:3]), num(a[3]) & self.amask()
        self.no_alarm()
        if p == 0:                                       # homing
            self.go({i: 0 for i in range(4) if m >> i & 1}, self.vel)
            self.homed &= ~m
            self.homing |= m
            return '0MP'
        rec, t = self.pos.get(p, '0' * 32), {}
        for i in range(4):
            way, pulse = num(rec[8 * i:8 * i + 2]), num(rec[8 * i + 2:8 * i + 8])
            if m >> i & 1 and 1 <= way <= 3:
                t[i] = pulse if way == 1 else round(self.cur[i]) + (pulse if way == 2 else -pulse)
        self.go(t, self.vel)
        return '0MP'

    def RC(self, a):
        need(len(a) == 1)
        m = num(a)
        return '0RC' + a + ''.join(h(round(self.cur[i]), 5) for i in range(4) if m >> i & 1)

    def JR(self, a):
        need(len(a) >= 5 and a.isdigit())
        self.no_alarm()
        sp = max(1, int(a[4:]))
        for i, d in enumerate(a[:4]):
            if d != '0' and self.amask() >> i & 1:      # JogDir: 2 = Back, other = Fwd
                jog = num(self.reg[4 + 3 * i][14:16]) * sp / 5.0
                self.go({i: 0 if d == '2' else self.pmax(i)}, jog)
        return '0JR'

    def MV(self, a):
        need(len(a) == 45)
        self.no_alarm()
        t, v = {}, {}
        for i in range(4):                              # vel X3, acc X2, kind, pulse X5
            b = a[11 * i:11 * i + 11]
            k, p, v[i] = b[5], num(b[6:]), num(b[:3])
            if k in '123':                              # PosKind: 0 = INVALID, 1 = ABSOLUTE
                t[i] = p if k == '1' else round(self.cur[i]) + (p if k == '2' else -p)
        self.go(t, v)
        return '0MV'

    def SP(self, a):
        self.tgt = list(self.cur)
        self.homing = 0
        return '0SP'

    def answer(self, line):
        self.tick()
        code, arg = line[1:3], line[3:]
        fn = getattr(self, code, None) if line[0] == '0' and code[:1].isupper() else None
        try:
            need(fn is not None and (arg == '' or code not in NOARG))
            need(not any(line[1:].startswith(r) for r in self.opts.refuse))
            return fn(arg)
        except Refuse as e:
            return '0%%' + str(e)


def serve(ctl, rfd, wfd, verbose):
    buf = b''
    while True:
        try:
            data = os.read(rfd, 4096)
        except OSError:
            data = b''
        if not data:
            return
        buf += data
        while b'\n' in buf:
            raw, buf = buf.split(b'\n', 1)
            line = raw.strip(b'\r\x00 ').decode('ascii', 'replace')
            if not line:
                continue
            rep = ctl.answer(line)
            if verbose:
                print('> %s\n< %s' % (line, rep[:80]), file=sys.stderr, flush=True)
            os.write(wfd, (rep + '\r\n').encode('ascii', 'replace'))


def main():
    ap = argparse.ArgumentParser(description='Stand-in for the XA_PA4 actuator controller.')
    ap.add_argument('--link')
    ap.add_argument('--axes', type=int, default=4, choices=range(1, 5))
    ap.add_argument('--version', default='105')
    ap.add_argument('--boot-ms', type=int, default=1000)
    ap.add_argument('--step-ms', type=int, default=500)
    ap.add_argument('--inputs', default='0000000')
    ap.add_argument('--set', action='append', default=[])
    ap.add_argument('--refuse', action='append', default=[])
    ap.add_argument('-v', action='store_true')
    opts = ap.parse_args()
    if not (re.fullmatch('[0-9A-F]{7}', opts.inputs) and re.fullmatch('[0-9]{3}', opts.version)):
        ap.error('--inputs needs 7 hex digits, --version 3 digits')
    ctl = Controller(opts)
    if not opts.link:
        return serve(ctl, 0, 1, opts.v)
    master, slave = os.openpty()
    tty.setraw(slave)                                   # slave stays open: no EIO between opens
    if os.path.islink(opts.link):
        os.unlink(opts.link)
    os.symlink(os.ttyname(slave), opts.link)

    def bye(*_):                                        # leave a link another run has taken
        if os.path.islink(opts.link) and os.readlink(opts.link) == os.ttyname(slave):
            os.unlink(opts.link)
        os._exit(0)
    signal.signal(signal.SIGTERM, bye)
    signal.signal(signal.SIGINT, bye)
    print(os.ttyname(slave), flush=True)
    serve(ctl, master, master, opts.v)
    bye()


if __name__ == '__main__':
    main()

# Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in a SQLite file (test/try use only)
"""Value conversions as SQL Server does them: strings to datetime (SET DATEFORMAT), CAST/CONVERT,
DATEADD/DATEDIFF/DATEPART, and the SQL functions registered in every SQLite connection."""
import datetime as dt
import decimal
import re
import threading


class SqlError(Exception):
    def __init__(self, num, msg, cls=16, state=1):
        super().__init__(msg)
        self.num, self.msg, self.cls, self.state = num, msg, cls, state


# The session whose batch is running (set by the engine under its global lock); functions
# called by SQLite read DATEFORMAT and SCOPE_IDENTITY from it.
CURRENT = threading.local()

INTS = {'tinyint': (0, 255), 'smallint': (-2**15, 2**15 - 1), 'int': (-2**31, 2**31 - 1),
        'bigint': (-2**63, 2**63 - 1)}
DATES = {'datetime', 'datetime2', 'smalldatetime', 'date', 'datetimeoffset'}
CHARS = {'char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext', 'xml', 'sysname', 'uniqueidentifier', 'time'}
BINS = {'binary', 'varbinary', 'image', 'timestamp', 'rowversion'}
NUMS = {'decimal', 'numeric', 'money', 'smallmoney'}
TYPES = set(INTS) | DATES | CHARS | BINS | NUMS | {'integer', 'bit', 'float', 'real', 'sql_variant'}

CANON = '%04d-%02d-%02d %02d:%02d:%02d.%03d'
CANON_RE = re.compile(r'^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$')
NUMERIC_DT = re.compile(r'^(\d{1,4})([-/.])(\d{1,2})\2(\d{1,4})(?:(?:\s+|T)(.*))?$')
UNSEP_DT = re.compile(r'^(\d{4})(\d\d)(\d\d)(?:\s+(.*))?$')
ISO_T = re.compile(r'^(\d{4})-(\d\d)-(\d\d)T(.*)$')
TIME_RE = re.compile(r'^(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?\s*([AaPp][Mm])?\s*Z?$')
MONTHS = ['jan', 'feb', 'mar', 'apr', 'may', 'jun', 'jul', 'aug', 'sep', 'oct', 'nov', 'dec']
ALPHA_DT = re.compile(r'^([A-Za-z]{3})[a-z]*\s+(\d{1,2}),?\s+(\d{4})(?:\s+(.*))?$')


def parse_decl(decl):
    """'decimal(38, 6)' -> ('decimal', ['38', '6']); the identity column (INTEGER) -> int."""
    m = re.match(r'\s*([A-Za-z_0-9]+)\s*(?:\((.*)\))?', decl or '')
    if not m:
        return '', []
    base = m.group(1).lower()
    args = [a.strip().lower() for a in (m.group(2) or '').split(',') if a.strip()]
    return ('int' if base == 'integer' else base), args


def canon(d):
    return CANON % (d.year, d.month, d.day, d.hour, d.minute, d.second, d.microsecond // 1000)


def _time(s, text):
    if not s:
        return 0, 0, 0, 0
    m = TIME_RE.match(s.strip())
    if not m:
        raise SqlError(241, 'Conversion failed when converting date and/or time from character string.')
    h, mi, sec = int(m.group(1)), int(m.group(2)), int(m.group(3) or 0)
    frac = m.group(4) or '0'
    us = int((frac + '000000')[:6]) if m.group(4) and '.' in s else int(frac) * 1000 if m.group(4) else 0
    if m.group(5):
        if h > 12:
            raise SqlError(241, 'Conversion failed when converting date and/or time from character string.')
        h = h % 12 + (12 if m.group(5).lower() == 'pm' else 0)
    return h, mi, sec, us


def to_datetime(v, base='datetime', literal=False):
    """A value converted as SQL Server converts it to datetime/datetime2/date; returns a datetime.
    Stored values (the canonical text) are read year-month-day; a literal follows SET DATEFORMAT."""
    if v is None:
        return None
    if isinstance(v, dt.datetime):
        return v
    if isinstance(v, (int, float)):
        return dt.datetime(1900, 1, 1) + dt.timedelta(days=v)
    if isinstance(v, bytes):
        v = v.decode('latin-1')
    s = str(v).strip()
    fmt = getattr(CURRENT, 'dateformat', 'mdy')
    try:
        if s == '':
            y, mo, d, rest = 1900, 1, 1, ''
        elif CANON_RE.match(s) and not literal or ISO_T.match(s):
            m = ISO_T.match(s) or re.match(r'^(\d{4})-(\d\d)-(\d\d) (.*)$', s)
            y, mo, d, rest = int(m.group(1)), int(m.group(2)), int(m.group(3)), m.group(4)
        elif UNSEP_DT.match(s):
            m = UNSEP_DT.match(s)
            y, mo, d, rest = int(m.group(1)), int(m.group(2)), int(m.group(3)), m.group(4)
        elif NUMERIC_DT.match(s):
            m = NUMERIC_DT.match(s)
            a, b, c, rest = m.group(1), int(m.group(3)), m.group(4), m.group(5)
            if len(a) == 4:       # year first: y-m-d, but y-d-m for datetime under dmy/ydm
                y, c = int(a), int(c)
                mo, d = (c, b) if base in ('datetime', 'smalldatetime') and fmt in ('dmy', 'ydm', 'dym') else (b, c)
            else:
                a = int(a)
                order = {'mdy': 'mdy', 'dmy': 'dmy', 'ymd': 'ymd', 'ydm': 'ydm', 'myd': 'myd', 'dym': 'dym'}[fmt]
                parts = dict(zip(order, (a, b, int(c))))
                y, mo, d = parts['y'], parts['m'], parts['d']
                if y < 100:
                    y += 2000 if y < 50 else 1900
        elif ALPHA_DT.match(s):
            m = ALPHA_DT.match(s)
            mo, d, y, rest = MONTHS.index(m.group(1).lower()) + 1, int(m.group(2)), int(m.group(3)), m.group(4)
        elif TIME_RE.match(s):
            y, mo, d, rest = 1900, 1, 1, s
        else:
            raise ValueError
    except (ValueError, KeyError):
        raise SqlError(241, 'Conversion failed when converting date and/or time from character string.')
    h, mi, sec, us = _time(rest, s)
    try:
        r = dt.datetime(y, mo, d, h, mi, sec, us)
    except ValueError:
        raise SqlError(242, 'The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.')
    if base in ('datetime', 'smalldatetime') and y < 1753:
        raise SqlError(242, 'The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.')
    return r.replace(hour=0, minute=0, second=0, microsecond=0) if base == 'date' else r


def to_decimal(v, args, base):
    p, s = (int(args[0]) if args else 18), (int(args[1]) if len(args) > 1 else 0)
    if base in ('money', 'smallmoney'):
        p, s = 19, 4
    try:
        d = decimal.Decimal(str(v).strip() if isinstance(v, str) else repr(v) if isinstance(v, float) else v)
    except (decimal.InvalidOperation, TypeError):
        raise SqlError(8114, 'Error converting data type varchar to numeric.')
    d = d.quantize(decimal.Decimal(1).scaleb(-s), rounding=decimal.ROUND_HALF_UP)
    if d.adjusted() >= p - s:
        raise SqlError(8115, 'Arithmetic overflow error converting %s to data type numeric.' % type(v).__name__)
    return d


def convert(decl, v, style=None, literal=False):
    """CAST/CONVERT/implicit conversion of v to the T-SQL type decl; returns a value SQLite stores."""
    if v is None:
        return None
    base, args = parse_decl(decl)
    if base in INTS:
        if isinstance(v, str):
            s = v.strip()
            if not re.match(r'^[-+]?\d*$', s):
                raise SqlError(245, "Conversion failed when converting the varchar value '%s' to data type %s." % (v, base))
            v = int(s) if s.strip('+-') else 0
        elif isinstance(v, bytes):
            v = int.from_bytes(v[-8:], 'big')
        v = int(v)
        lo, hi = INTS[base]
        if not lo <= v <= hi:
            if base == 'int' or base == 'bigint':
                raise SqlError(8115, 'Arithmetic overflow error converting expression to data type %s.' % base)
            raise SqlError(220, 'Arithmetic overflow error for data type %s, value = %s.' % (base, v))
        return v
    if base == 'bit':
        if isinstance(v, str):
            s = v.strip().lower()
            if s in ('true', 'false'):
                return int(s == 'true')
            try:
                return int(float(s) != 0)
            except ValueError:
                raise SqlError(245, "Conversion failed when converting the varchar value '%s' to data type bit." % v)
        return int(v != 0)
    if base in ('float', 'real'):
        try:
            return float(v.strip() if isinstance(v, str) else v)
        except (ValueError, TypeError):
            raise SqlError(8114, 'Error converting data type varchar to float.')
    if base in NUMS:
        d = to_decimal(v, args, base)
        return int(d) if d == d.to_integral_value() and abs(d) < 2**63 else float(d)
    if base in DATES:
        fmt = {1: 'mdy', 101: 'mdy', 3: 'dmy', 103: 'dmy', 104: 'dmy', 105: 'dmy'}.get(style, 'ymd')
        if isinstance(v, str) and style is not None:
            saved = getattr(CURRENT, 'dateformat', 'mdy')
            CURRENT.dateformat = fmt
            try:
                return canon(to_datetime(v, base, True))
            finally:
                CURRENT.dateformat = saved
        return canon(to_datetime(v, base, literal))
    if base in CHARS:
        if isinstance(v, bytes):
            s = v.decode('utf-16-le' if base.startswith('n') else 'latin-1', 'replace')
        elif isinstance(v, float):
            s = repr(v) if v != int(v) or abs(v) >= 1e15 else str(int(v))
        elif isinstance(v, str) and CANON_RE.match(v) and style is not None:
            s = format_date(v, style)
        else:
            s = str(v)
        n = args[0] if args else None
        if n and n not in ('max', '-1') and len(s) > int(n):
            raise SqlError(8152, 'String or binary data would be truncated.')
        return s.ljust(int(n)) if n and n.isdigit() and base in ('char', 'nchar') else s
    if base in BINS:
        if isinstance(v, str):
            return v.encode('latin-1', 'replace')
        if isinstance(v, int):
            return v.to_bytes(8, 'big', signed=True)
        return bytes(v)
    return v


def format_date(v, style):
    d = to_datetime(v)
    style = int(style)
    if style in (120, 20):
        return d.strftime('%Y-%m-%d %H:%M:%S')
    if style in (121, 21, 126):
        return canon(d).replace(' ', 'T' if style == 126 else ' ')
    if style in (23,):
        return d.strftime('%Y-%m-%d')
    if style in (103, 3):
        return d.strftime('%d/%m/%Y' if style == 103 else '%d/%m/%y')
    if style in (101, 1):
        return d.strftime('%m/%d/%Y' if style == 101 else '%m/%d/%y')
    if style in (112, 12):
        return d.strftime('%Y%m%d' if style == 112 else '%y%m%d')
    if style in (108, 8):
        return d.strftime('%H:%M:%S')
    return d.strftime('%b %d %Y %I:%M%p')


PARTS = {'year': 'year', 'yy': 'year', 'yyyy': 'year', 'month': 'month', 'mm': 'month', 'm': 'month',
         'day': 'day', 'dd': 'day', 'd': 'day', 'hour': 'hour', 'hh': 'hour', 'minute': 'minute', 'mi': 'minute',
         'n': 'minute', 'second': 'second', 'ss': 'second', 's': 'second', 'millisecond': 'millisecond',
         'ms': 'millisecond', 'week': 'week', 'wk': 'week', 'ww': 'week', 'dayofyear': 'dayofyear', 'dy': 'dayofyear',
         'y': 'dayofyear', 'weekday': 'weekday', 'dw': 'weekday', 'quarter': 'quarter', 'qq': 'quarter', 'q': 'quarter'}


def _part(p):
    try:
        return PARTS[p.lower()]
    except KeyError:
        raise SqlError(155, "'%s' is not a recognized dateadd option." % p)


def dateadd(part, n, d):
    if n is None or d is None:
        return None
    part, d, n = _part(part), to_datetime(d), int(n)
    if part in ('year', 'month', 'quarter'):
        months = d.month - 1 + n * {'year': 12, 'month': 1, 'quarter': 3}[part]
        y, m = d.year + months // 12, months % 12 + 1
        last = (dt.date(y + m // 12, m % 12 + 1, 1) - dt.timedelta(days=1)).day
        return canon(d.replace(year=y, month=m, day=min(d.day, last)))
    secs = {'day': 86400, 'dayofyear': 86400, 'weekday': 86400, 'week': 7 * 86400, 'hour': 3600, 'minute': 60,
            'second': 1, 'millisecond': 0.001}[part]
    return canon(d + dt.timedelta(seconds=n * secs))


def datediff(part, a, b):
    if a is None or b is None:
        return None
    part, a, b = _part(part), to_datetime(a), to_datetime(b)
    if part == 'year':
        return b.year - a.year
    if part == 'quarter':
        return (b.year - a.year) * 4 + (b.month - 1) // 3 - (a.month - 1) // 3
    if part == 'month':
        return (b.year - a.year) * 12 + b.month - a.month
    if part in ('day', 'dayofyear', 'weekday'):
        return (b.date() - a.date()).days
    if part == 'week':
        return ((b.date() - dt.timedelta(days=(b.weekday() + 1) % 7)) - (a.date() - dt.timedelta(days=(a.weekday() + 1) % 7))).days // 7
    trunc = {'hour': 3600, 'minute': 60, 'second': 1, 'millisecond': 0.001}[part]
    ea = (a - dt.datetime(1900, 1, 1)).total_seconds()
    eb = (b - dt.datetime(1900, 1, 1)).total_seconds()
    return int(eb // trunc - ea // trunc)


def datepart(part, d):
    if d is None:
        return None
    part, d = _part(part), to_datetime(d)
    if part == 'millisecond':
        return d.microsecond // 1000
    if part == 'dayofyear':
        return d.timetuple().tm_yday
    if part == 'weekday':
        return (d.weekday() + 1) % 7 + 1
    if part == 'week':
        return int(d.strftime('%U')) + (1 if dt.date(d.year, 1, 1).weekday() != 6 else 0)
    if part == 'quarter':
        return (d.month - 1) // 3 + 1
    return getattr(d, part)


class Avg:
    """AVG as SQL Server computes it: integer inputs give a truncated integer."""
    def __init__(self):
        self.vals = []

    def step(self, v):
        if v is not None:
            self.vals.append(v)

    def finalize(self):
        if not self.vals:
            return None
        if all(isinstance(v, int) for v in self.vals):
            s = sum(self.vals)
            return int(s / len(self.vals)) if abs(s) < 2**52 else s // len(self.vals)
        return sum(float(v) for v in self.vals) / len(self.vals)


def _guard(f):
    """SQLite hides a function's exception; keep the SQL Server error for the engine to report."""
    def g(*a):
        try:
            return f(*a)
        except SqlError as e:
            CURRENT.error = e
            raise
    return g


def getdate():
    return canon(dt.datetime.now())


FUNCTIONS = {
    'tsql_val': (2, lambda decl, v: convert(decl, v)),
    'tsql_convert': (3, lambda decl, v, style: convert(decl, v, style)),
    'tsql_getdate': (0, getdate),
    'tsql_getutcdate': (0, lambda: canon(dt.datetime.utcnow())),
    'tsql_dateadd': (3, dateadd),
    'tsql_datediff': (3, datediff),
    'tsql_datepart': (2, datepart),
    'tsql_ident': (0, lambda: getattr(CURRENT, 'identity', None)),
    'tsql_rowcount': (0, lambda: getattr(CURRENT, 'rowcount', 0)),
    'tsql_len': (1, lambda s: None if s is None else len(str(s).rstrip(' '))),
    'tsql_charindex': (-1, lambda a, b, st=1: None if a is None or b is None else
                       str(b).lower().find(str(a).lower(), max(int(st or 1), 1) - 1) + 1),
    'tsql_left': (2, lambda s, n: None if s is None else str(s)[:max(int(n), 0)]),
    'tsql_right': (2, lambda s, n: None if s is None else (str(s)[-int(n):] if int(n) > 0 else '')),
    'tsql_floor': (1, lambda v: None if v is None else int(v // 1) if isinstance(v, int) else float(v // 1)),
    'tsql_ceiling': (1, lambda v: None if v is None else -((-v) // 1)),
    'tsql_objname': (1, lambda s: None if s is None else re.sub(r'^\[?dbo\]?\.', '', str(s).split('.', 2)[-1] if str(s).count('.') == 2 else str(s), flags=re.I).strip('[]')),
    'tsql_basetype': (1, lambda d: parse_decl(d)[0]),
    'tsql_typelen': (1, lambda d: (lambda b, a: (-1 if a[0] == 'max' else int(a[0])) if a and b in CHARS | BINS else
                                   2**31 - 1 if b in ('text', 'image') else 2**30 - 1 if b == 'ntext' else None)(*parse_decl(d))),
    'tsql_precision': (1, lambda d: (lambda b, a: int(a[0]) if a and b in NUMS else {'int': 10, 'bigint': 19, 'smallint': 5, 'tinyint': 3, 'float': 53, 'real': 24}.get(b, 18 if b in NUMS else None))(*parse_decl(d))),
    'tsql_scale': (1, lambda d: (lambda b, a: (int(a[1]) if len(a) > 1 else 0) if b in NUMS else 0 if b in INTS else None)(*parse_decl(d))),
}


def register(conn, objid):
    for name, (n, f) in FUNCTIONS.items():
        conn.create_function(name, n, _guard(f))
    conn.create_function('tsql_objid', 2, objid)
    conn.create_aggregate('tsql_avg', 1, Avg)

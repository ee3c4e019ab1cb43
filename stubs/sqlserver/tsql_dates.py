# Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in a SQLite file (test/try use only)
"""Conversions as SQL Server does them (strings to datetime under SET DATEFORMAT, CAST/CONVERT,
implicit conversion on INSERT/UPDATE) and the functions registered in every SQLite connection."""
import datetime as dt
import decimal
import re
import threading


class SqlError(Exception):
    def __init__(self, num, msg, cls=16, state=1):
        super().__init__(msg)
        self.num, self.msg, self.cls, self.state = num, msg, cls, state


# State of the session whose batch runs (set by the engine): DATEFORMAT and SCOPE_IDENTITY,
# and the error a function raised (SQLite itself only reports "user-defined function raised exception").
CURRENT = threading.local()

INTS = {'tinyint': (0, 255), 'smallint': (-2**15, 2**15 - 1), 'int': (-2**31, 2**31 - 1), 'bigint': (-2**63, 2**63 - 1)}
DATES = {'datetime', 'datetime2', 'smalldatetime', 'date'}
CHARS = {'char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext', 'sysname', 'uniqueidentifier'}
BINS = {'binary', 'varbinary', 'image', 'timestamp', 'rowversion'}
NUMS = {'decimal', 'numeric', 'money', 'smallmoney'}
TYPES = set(INTS) | DATES | CHARS | BINS | NUMS | {'integer', 'bit', 'float', 'real'}

CANON_RE = re.compile(r'^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$')
ISO_RE = re.compile(r'^(\d{4})-(\d\d)-(\d\d)[T ](.*)$')
UNSEP_RE = re.compile(r'^(\d{4})(\d\d)(\d\d)(?:\s+(.*))?$')
NUMERIC_RE = re.compile(r'^(\d{1,4})([-/.])(\d{1,2})\2(\d{1,4})(?:(?:\s+|T)(.*))?$')
TIME_RE = re.compile(r'^(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?\s*Z?$')


def bad_date():
    return SqlError(241, 'Conversion failed when converting date and/or time from character string.')


def parse_decl(decl):
    """'decimal(38, 6)' -> ('decimal', ['38', '6']); INTEGER (the identity column) -> int."""
    m = re.match(r'\s*(\w+)\s*(?:\((.*)\))?', decl or '')
    if not m:
        return '', []
    base = m.group(1).lower()
    return ('int' if base == 'integer' else base), [a.strip().lower() for a in (m.group(2) or '').split(',') if a.strip()]


def canon(d):
    """The text a datetime is stored as, so that stored values compare and sort."""
    return '%04d-%02d-%02d %02d:%02d:%02d.%03d' % (d.year, d.month, d.day, d.hour, d.minute, d.second, d.microsecond // 1000)


def to_datetime(v, base='datetime', literal=False):
    """v converted to a datetime as SQL Server converts it. Stored (canonical) text is read year-month-day;
    a literal follows SET DATEFORMAT: numeric dates as m/d/y (mdy) or d/m/y (dmy), and for datetime even
    yyyy-mm-dd is read as yyyy-dd-mm under dmy; yyyymmdd and yyyy-mm-ddThh:mm:ss are unambiguous."""
    if v is None or isinstance(v, dt.datetime):
        return v
    if isinstance(v, (int, float)):
        try:
            return dt.datetime(1900, 1, 1) + dt.timedelta(days=v)
        except OverflowError:
            raise SqlError(8115, 'Arithmetic overflow error converting expression to data type datetime.')
    s = (v.decode('latin-1') if isinstance(v, bytes) else str(v)).strip()
    fmt = getattr(CURRENT, 'dateformat', 'mdy')
    m = None if literal and not re.match(r'^\d{4}-\d\d-\d\dT', s) else ISO_RE.match(s)
    if s == '':
        y, mo, d, rest = 1900, 1, 1, ''
    elif m or UNSEP_RE.match(s):
        m = m or UNSEP_RE.match(s)
        y, mo, d, rest = int(m.group(1)), int(m.group(2)), int(m.group(3)), m.group(4)
    elif NUMERIC_RE.match(s):
        m = NUMERIC_RE.match(s)
        a, b, c, rest = m.group(1), int(m.group(3)), int(m.group(4)), m.group(5)
        if len(a) == 4:
            y, mo, d = int(a), b, c
            if base in ('datetime', 'smalldatetime') and fmt in ('dmy', 'ydm', 'dym'):
                mo, d = c, b
        else:
            parts = dict(zip(fmt, (int(a), b, c)))
            y, mo, d = parts['y'], parts['m'], parts['d']
            y += 2000 if y < 50 else 1900 if y < 100 else 0
    elif TIME_RE.match(s):
        y, mo, d, rest = 1900, 1, 1, s
    else:
        raise bad_date()
    t = TIME_RE.match((rest or '0:0').strip())
    if not t or t.group(5) and int(t.group(1)) > 12:
        raise bad_date()
    h = int(t.group(1)) % 12 + (12 if (t.group(5) or '').lower() == 'pm' else 0) if t.group(5) else int(t.group(1))
    try:
        r = dt.datetime(y, mo, d, h, int(t.group(2)), int(t.group(3) or 0), int(((t.group(4) or '') + '000000')[:6]))
        if base in ('datetime', 'smalldatetime') and y < 1753:
            raise ValueError
    except ValueError:
        raise SqlError(242, 'The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.')
    return r.replace(hour=0, minute=0, second=0, microsecond=0) if base == 'date' else r


def convert(decl, v, style=None, literal=False):
    """v converted to the T-SQL type decl (CAST, CONVERT, or storing into a column); returns what SQLite stores."""
    if v is None:
        return None
    base, args = parse_decl(decl)
    if base in INTS:
        if isinstance(v, str):
            if not re.match(r'^\s*[-+]?\d*\s*$', v):
                raise SqlError(245, "Conversion failed when converting the varchar value '%s' to data type %s." % (v, base))
            v = int(v) if v.strip().strip('+-') else 0
        v = int(v)
        if not INTS[base][0] <= v <= INTS[base][1]:
            if base in ('int', 'bigint'):
                raise SqlError(8115, 'Arithmetic overflow error converting expression to data type %s.' % base)
            raise SqlError(220, 'Arithmetic overflow error for data type %s, value = %s.' % (base, v))
        return v
    if base == 'bit':
        if isinstance(v, str) and v.strip().lower() in ('true', 'false'):
            return int(v.strip().lower() == 'true')
        try:
            return int(float(v) != 0)
        except ValueError:
            raise SqlError(245, "Conversion failed when converting the varchar value '%s' to data type bit." % v)
    if base in ('float', 'real') or base in NUMS:
        try:
            d = decimal.Decimal(v.strip() if isinstance(v, str) else repr(v) if isinstance(v, float) else v)
        except (decimal.InvalidOperation, TypeError, ValueError):
            raise SqlError(8114, 'Error converting data type varchar to %s.' % ('float' if base in ('float', 'real') else 'numeric'))
        if base in ('float', 'real'):
            return float(d)
        p, s = (19, 4) if 'money' in base else (int(args[0]) if args else 18, int(args[1]) if len(args) > 1 else 0)
        d = d.quantize(decimal.Decimal(1).scaleb(-s), rounding=decimal.ROUND_HALF_UP)
        if d.adjusted() >= p - s:
            raise SqlError(8115, 'Arithmetic overflow error converting expression to data type numeric.')
        return int(d) if s == 0 or d == d.to_integral_value() else float(d)
    if base in DATES:
        saved = getattr(CURRENT, 'dateformat', 'mdy')
        if isinstance(v, str) and style is not None:   # CONVERT styles fix the order: 101 mdy, 103/104/105 dmy, others ymd
            CURRENT.dateformat, literal = {1: 'mdy', 101: 'mdy', 3: 'dmy', 103: 'dmy', 104: 'dmy', 105: 'dmy'}.get(style, 'ymd'), True
        try:
            return canon(to_datetime(v, base, literal))
        finally:
            CURRENT.dateformat = saved
    if base in CHARS:
        if isinstance(v, str) and style is not None and CANON_RE.match(v):
            d = to_datetime(v)
            s = d.strftime({120: '%Y-%m-%d %H:%M:%S', 23: '%Y-%m-%d', 103: '%d/%m/%Y', 101: '%m/%d/%Y', 112: '%Y%m%d',
                            108: '%H:%M:%S'}.get(int(style), '%b %d %Y %I:%M%p')) if int(style) != 121 else v
        elif isinstance(v, float):
            s = repr(v) if v != int(v) or abs(v) >= 1e15 else str(int(v))
        else:
            s = v.decode('latin-1') if isinstance(v, bytes) else str(v)
        n = args[0] if args and args[0].isdigit() else None
        if n and len(s) > int(n):
            raise SqlError(8152, 'String or binary data would be truncated.')
        return s.ljust(int(n)) if n and base in ('char', 'nchar') else s
    if base in BINS:
        return v.encode('latin-1', 'replace') if isinstance(v, str) else v.to_bytes(8, 'big', signed=True) if isinstance(v, int) else bytes(v)
    return v


PARTS = {'year': 'year', 'yy': 'year', 'yyyy': 'year', 'month': 'month', 'mm': 'month', 'm': 'month', 'day': 'day',
         'dd': 'day', 'd': 'day', 'hour': 'hour', 'hh': 'hour', 'minute': 'minute', 'mi': 'minute', 'n': 'minute',
         'second': 'second', 'ss': 'second', 's': 'second', 'millisecond': 'millisecond', 'ms': 'millisecond'}
SECONDS = {'day': 86400, 'hour': 3600, 'minute': 60, 'second': 1, 'millisecond': 0.001}


def part(p):
    if p.lower() not in PARTS:
        raise SqlError(155, "'%s' is not a recognized datepart option." % p)
    return PARTS[p.lower()]


def dateadd(p, n, d):
    if n is None or d is None:
        return None
    p, d, n = part(p), to_datetime(d), int(n)
    if p in ('year', 'month'):
        months = d.month - 1 + n * (12 if p == 'year' else 1)
        y, m = d.year + months // 12, months % 12 + 1
        last = (dt.date(y + m // 12, m % 12 + 1, 1) - dt.timedelta(days=1)).day
        return canon(d.replace(year=y, month=m, day=min(d.day, last)))
    return canon(d + dt.timedelta(seconds=n * SECONDS[p]))


def datepart(p, d):
    if d is None:
        return None
    p, d = part(p), to_datetime(d)
    return d.microsecond // 1000 if p == 'millisecond' else getattr(d, p)


class Avg:
    """AVG as SQL Server computes it: over integers the result is an integer (truncated)."""
    def __init__(self):
        self.vals = []

    def step(self, v):
        if v is not None:
            self.vals.append(v)

    def finalize(self):
        if not self.vals:
            return None
        if all(isinstance(v, int) for v in self.vals):
            return int(decimal.Decimal(sum(self.vals)) / len(self.vals))
        return sum(self.vals) / len(self.vals)


def guard(f):
    """Keeps the SqlError a function raises for the engine to report (SQLite hides it)."""
    def g(*a):
        try:
            return f(*a)
        except SqlError as e:
            CURRENT.error = e
            raise
    return g


def decl_info(d):
    """(length, precision, scale) of a declared type, as INFORMATION_SCHEMA.COLUMNS shows them."""
    b, a = parse_decl(d)
    length = (-1 if a[0] in ('max', '-1') else int(a[0])) if a and b in CHARS | BINS else 2**30 - 1 if b == 'ntext' else None
    prec = {'int': 10, 'bigint': 19, 'smallint': 5, 'tinyint': 3, 'float': 53, 'real': 24}.get(b)
    if b in NUMS:
        prec = int(a[0]) if a else 19 if 'money' in b else 18
    return length, prec, (int(a[1]) if len(a) > 1 else 0) if b in NUMS else 0 if b in INTS else None


FUNCTIONS = {
    'tsql_val': (2, lambda decl, v: convert(decl, v)),
    'tsql_convert': (3, convert),
    'tsql_getdate': (0, lambda: canon(dt.datetime.now())),
    'tsql_dateadd': (3, dateadd),
    'tsql_datepart': (2, datepart),
    'tsql_ident': (0, lambda: getattr(CURRENT, 'identity', None)),
    'tsql_objname': (1, lambda s: None if s is None else re.sub(r'^(\[?dbo\]?)?\.', '', str(s).split('.', 1)[-1] if str(s).count('.') == 2 else str(s), flags=re.I).strip('[]')),
    'tsql_basetype': (1, lambda d: parse_decl(d)[0]),
    'tsql_typelen': (1, lambda d: decl_info(d)[0]),
    'tsql_precision': (1, lambda d: decl_info(d)[1]),
    'tsql_scale': (1, lambda d: decl_info(d)[2]),
}


def register(conn, objid):
    for name, (n, f) in FUNCTIONS.items():
        conn.create_function(name, n, guard(f))
    conn.create_function('tsql_objid', 2, objid)
    conn.create_aggregate('tsql_avg', 1, Avg)

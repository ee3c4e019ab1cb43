# Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in a SQLite file (test/try use only)
"""T-SQL engine: splits a batch into statements, translates each to SQLite and runs it against the
database's SQLite file. Statements in another dialect are refused with SQL Server's errors."""
import datetime as dt
import decimal
import os
import re
import shutil
import sqlite3
import threading
import zlib

from tsql_dates import (BINS, CANON_RE, CHARS, CURRENT, DATES, INTS, NUMS, TYPES, SqlError, canon, convert,
                        parse_decl, register, to_datetime)

TOKEN = re.compile(r"""(\s+|--[^\n]*|/\*.*?\*/)|([Nn]?'(?:[^']|'')*')|(\[(?:[^\]]|\]\])*\])|("(?:[^"]|"")*")"""
                   r"""|(0[xX][0-9a-fA-F]*)|((?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)|(@@?[\w@#$]*)"""
                   r"""|([^\W\d][\w@#$]*|#[\w@#$]+)|(<>|!=|<=|>=|[-+*/%=<>(),.;~&|^])""", re.S)
KINDS = (None, None, 'str', 'qid', 'qid', 'bin', 'num', 'var', 'id', 'op')
STARTS = {'SELECT', 'INSERT', 'UPDATE', 'DELETE', 'CREATE', 'DROP', 'ALTER', 'IF', 'USE', 'SET', 'DECLARE', 'EXEC',
          'EXECUTE', 'BACKUP', 'RESTORE', 'BEGIN', 'END', 'ELSE', 'PRINT', 'TRUNCATE', 'COMMIT', 'ROLLBACK',
          'WHILE', 'RETURN'}
RESERVED = STARTS | {
    'ADD', 'ALL', 'AND', 'ANY', 'AS', 'ASC', 'BETWEEN', 'BY', 'CASCADE', 'CASE', 'CHECK', 'CLUSTERED', 'COLLATE',
    'COLUMN', 'CONSTRAINT', 'CROSS', 'CURRENT_TIMESTAMP', 'DATABASE', 'DEFAULT', 'DESC', 'DISTINCT', 'ESCAPE',
    'EXCEPT', 'EXISTS', 'FOREIGN', 'FROM', 'FULL', 'FUNCTION', 'GROUP', 'HAVING', 'IDENTITY', 'IN', 'INDEX', 'INNER',
    'INTERSECT', 'INTO', 'IS', 'JOIN', 'KEY', 'LEFT', 'LIKE', 'NONCLUSTERED', 'NOT', 'NULL', 'OF', 'OFF', 'ON', 'OR',
    'ORDER', 'OUTER', 'PERCENT', 'PRIMARY', 'PROC', 'PROCEDURE', 'REFERENCES', 'RIGHT', 'SOME', 'TABLE', 'THEN', 'TO',
    'TOP', 'TRAN', 'TRANSACTION', 'UNION', 'UNIQUE', 'VALUES', 'VIEW', 'WHEN', 'WHERE', 'WITH'}
FUNCS = {'COUNT': 'count', 'MAX': 'max', 'MIN': 'min', 'SUM': 'sum', 'AVG': 'tsql_avg', 'ABS': 'abs',
         'ROUND': 'round', 'COALESCE': 'coalesce', 'NULLIF': 'nullif', 'ISNULL': 'ifnull', 'UPPER': 'upper',
         'LOWER': 'lower', 'LTRIM': 'ltrim', 'RTRIM': 'rtrim', 'REPLACE': 'replace', 'SUBSTRING': 'substr',
         'LEN': 'tsql_len', 'DATALENGTH': 'length', 'CHARINDEX': 'tsql_charindex', 'LEFT': 'tsql_left',
         'RIGHT': 'tsql_right', 'FLOOR': 'tsql_floor', 'CEILING': 'tsql_ceiling', 'GETDATE': 'tsql_getdate',
         'SYSDATETIME': 'tsql_getdate', 'GETUTCDATE': 'tsql_getutcdate', 'SCOPE_IDENTITY': 'tsql_ident',
         'IIF': 'iif'}
CMP = {'=', '<', '>', '<=', '>=', '<>', '!='}
SET_OPTIONS = {'ANSI_NULLS', 'ANSI_PADDING', 'ANSI_WARNINGS', 'ANSI_NULL_DFLT_ON', 'QUOTED_IDENTIFIER', 'ARITHABORT',
               'CONCAT_NULL_YIELDS_NULL', 'XACT_ABORT', 'TEXTSIZE', 'LANGUAGE', 'DATEFIRST', 'LOCK_TIMEOUT',
               'IMPLICIT_TRANSACTIONS', 'TRANSACTION', 'NUMERIC_ROUNDABORT', 'CURSOR_CLOSE_ON_COMMIT',
               'DEADLOCK_PRIORITY', 'ROWCOUNT', 'IDENTITY_INSERT', 'STATISTICS', 'NOEXEC', 'FMTONLY'}
SYSTEM_DBS = ('master', 'tempdb', 'model', 'msdb')
SELECT, INSERT, DELETE, UPDATE = 0xC1, 0xC3, 0xC4, 0xC5
STATEMENT_ERRORS = {2627, 2601, 515, 547, 8152, 2714, 3701}   # these end the statement only, not the batch


def tokenize(sql):
    toks, pos = [], 0
    while pos < len(sql):
        m = TOKEN.match(sql, pos)
        if not m:
            if sql[pos] in "'[\"" or sql[pos:pos + 2].upper() == "N'":
                raise SqlError(105, "Unclosed quotation mark after the character string '%s'." % sql[pos + 1:])
            raise SqlError(102, "Incorrect syntax near '%s'." % sql[pos])
        pos, g = m.end(), m.lastindex
        if g == 1:
            continue
        v = m.group(g)
        if g == 2:
            v = v[v.index("'") + 1:-1].replace("''", "'")
        elif g in (3, 4):
            v = v[1:-1].replace(']]', ']') if g == 3 else v[1:-1].replace('""', '"')
        toks.append((KINDS[g], v))
    return toks


def kw(t, *words):
    return t is not None and t[0] == 'id' and t[1].upper() in words


def isname(t):
    return t is not None and (t[0] == 'qid' or t[0] == 'id' and t[1].upper() not in RESERVED)


def syntax(toks, i):
    if i >= len(toks):
        return SqlError(102, "Incorrect syntax near '%s'." % (toks[-1][1] if toks else ''))
    t = toks[i]
    if t[0] == 'id' and t[1].upper() in RESERVED:
        return SqlError(156, "Incorrect syntax near the keyword '%s'." % t[1])
    return SqlError(102, "Incorrect syntax near '%s'." % t[1])


def match(toks, i):
    """Index of the ')' closing the '(' at i."""
    depth = 0
    for j in range(i, len(toks)):
        if toks[j] == ('op', '('):
            depth += 1
        elif toks[j] == ('op', ')'):
            depth -= 1
            if depth == 0:
                return j
    raise syntax(toks, len(toks))


def split_top(toks, sep=('op', ',')):
    parts, cur, depth = [], [], 0
    for t in toks:
        if t == ('op', '('):
            depth += 1
        elif t == ('op', ')'):
            depth -= 1
        if t == sep and depth == 0:
            parts.append(cur)
            cur = []
        else:
            cur.append(t)
    parts.append(cur)
    return parts


def name_end(toks, i):
    while i < len(toks) and toks[i][0] in ('id', 'qid', 'var'):
        i += 1
        if i < len(toks) and toks[i] == ('op', '.'):
            i += 1
            while i < len(toks) and toks[i] == ('op', '.'):
                i += 1
        else:
            break
    return i


def scan(toks, i, head):
    """End of the statement starting at i-1 (head = its first keyword)."""
    depth = case = 0
    seen = set()
    alter_at = name_end(toks, i + 1) if head == 'ALTER' and kw(toks[i] if i < len(toks) else None, 'TABLE') else -1
    j = i
    while j < len(toks):
        t = toks[j]
        if t == ('op', '('):
            depth += 1
        elif t == ('op', ')'):
            depth -= 1
        elif t == ('op', ';') and depth == 0:
            break
        elif t[0] == 'id':
            u = t[1].upper()
            prev = toks[j - 1][1].upper() if toks[j - 1][0] == 'id' else ''
            if u == 'CASE':
                case += 1
            elif u == 'END' and case:
                case -= 1
            elif depth == 0 and u in STARTS:
                cont = (u == 'SELECT' and (prev in ('UNION', 'ALL', 'EXCEPT', 'INTERSECT') or head in ('INSERT', 'CREATE')
                                           and not seen & {'SELECT', 'VALUES'})
                        or u == 'SET' and (head == 'UPDATE' and 'SET' not in seen or head == 'ALTER'
                                           or prev in ('DELETE', 'UPDATE'))
                        or u in ('DELETE', 'UPDATE') and prev == 'ON'
                        or u == 'IF' and prev in ('TABLE', 'DATABASE', 'INDEX', 'VIEW', 'PROCEDURE')
                        or u in ('ALTER', 'DROP') and j == alter_at)
                if not cont:
                    break
            if depth == 0:
                seen.add(u)
        j += 1
    return j


def parse(toks, i=0, block=False):
    """Statements of a batch: ('STMT', tokens) | ('IF', cond, then, else) | ('BLOCK', [stmts])."""
    stmts = []
    while i < len(toks):
        if toks[i] == ('op', ';'):
            i += 1
            continue
        if block and kw(toks[i], 'END'):
            return stmts, i + 1
        st, i = parse_stmt(toks, i)
        stmts.append(st)
    if block:
        raise syntax(toks, len(toks))
    return stmts, i


def parse_stmt(toks, i):
    t = toks[i]
    if kw(t, 'IF'):
        j = scan(toks, i + 1, 'IF')
        if j == i + 1 or j >= len(toks):
            raise syntax(toks, j)
        cond = toks[i + 1:j]
        then, j = parse_stmt(toks, j)
        while j < len(toks) and toks[j] == ('op', ';') and j + 1 < len(toks) and kw(toks[j + 1], 'ELSE'):
            j += 1
        other = None
        if j < len(toks) and kw(toks[j], 'ELSE'):
            if j + 1 >= len(toks):
                raise syntax(toks, j + 1)
            other, j = parse_stmt(toks, j + 1)
        return ('IF', cond, then, other), j
    if kw(t, 'BEGIN') and not (i + 1 < len(toks) and kw(toks[i + 1], 'TRAN', 'TRANSACTION')):
        body, j = parse(toks, i + 1, block=True)
        return ('BLOCK', body), j
    if kw(t, 'END', 'ELSE'):
        raise syntax(toks, i)
    head = t[1].upper() if t[0] == 'id' else ''
    j = scan(toks, i + 1, head)
    return ('STMT', toks[i:j]), j


def q(s):
    return "'" + str(s).replace("'", "''") + "'"


def ident(name):
    return '`' + name.replace('`', '``') + '`' if ']' in name else '[' + name + ']'


def type_text(toks):
    """'decimal(38,6)' from the tokens of a type; refuses unknown types."""
    if not toks or toks[0][0] not in ('id', 'qid'):
        raise syntax(toks, 0)
    base = toks[0][1].lower()
    if base not in TYPES:
        raise SqlError(243, 'Type %s is not a defined system type.' % toks[0][1])
    args = ''.join(t[1] for t in toks[2:-1]) if len(toks) > 1 and toks[1] == ('op', '(') else ''
    return base + ('(%s)' % args if args else '')


class Engine:
    """The databases: DIR/<name>.sqlite, listed in master's __databases table."""

    def __init__(self, datadir):
        self.dir = datadir
        self.lock = threading.RLock()
        self.conns = {}
        os.makedirs(datadir, exist_ok=True)
        self.conn('master', True).execute('CREATE TABLE IF NOT EXISTS __databases (name TEXT PRIMARY KEY COLLATE NOCASE, '
                                    'database_id INTEGER, create_date TEXT, collation_name TEXT, file TEXT)')
        for name in SYSTEM_DBS:
            if not self.db_name(name):
                self.create_db(name, 'SQL_Latin1_General_CP1_CI_AS')

    def path(self, name):
        return os.path.join(self.dir, re.sub(r'[\\/:*?"<>|]', '_', name.lower()) + '.sqlite')

    @staticmethod
    def objid(db, name):
        return (zlib.crc32(('%s.%s' % (db, name)).lower().encode()) & 0x7fffffff) or 1

    def conn(self, name, create=False):
        c = self.conns.get(name.lower())
        if c is None:
            uri = 'file:%s?mode=%s' % (self.path(name).replace('?', '%3f').replace('#', '%23'), 'rwc' if create else 'rw')
            c = sqlite3.connect(uri, uri=True, isolation_level=None, check_same_thread=False)
            register(c, self.objid)
            self.conns[name.lower()] = c
        return c

    def close_all(self):
        for c in self.conns.values():
            c.close()
        self.conns.clear()

    def db_name(self, name):
        r = self.conn('master').execute('SELECT name FROM __databases WHERE name = ?', (name,)).fetchone()
        return r[0] if r else None

    def create_db(self, name, collation):
        if name.lower() not in self.conns and os.path.exists(self.path(name)):
            os.remove(self.path(name))
        self.conn(name, True).execute('PRAGMA user_version = 1')
        self.register_db(name, collation)

    def register_db(self, name, collation):
        self.conn('master').execute(
            'INSERT OR IGNORE INTO __databases SELECT ?, coalesce(max(database_id), 0) + 1, ?, ?, ? FROM __databases',
            (name, canon(dt.datetime.now()), collation, self.path(name)))

    def remove_db(self, name, keep_file=None):
        self.close_all()
        if keep_file:
            os.replace(self.path(name), keep_file)
        elif os.path.exists(self.path(name)):
            os.remove(self.path(name))
        self.conn('master').execute('DELETE FROM __databases WHERE name = ?', (name,))


class Batch:
    """Runs one batch (or one sp_executesql call) for a session; collects the results as items:
    ('rows', cols, rows) ('done', count, curcmd) ('env', new, old) ('info', num, msg) ('error', SqlError)."""

    def __init__(self, eng, sess, params=None):
        self.eng, self.s, self.out = eng, sess, []
        self.vars = {k.lower(): (None, v) for k, v in (params or {}).items()}
        self.tvars = {}
        self.first = True

    def run(self, sql):
        CURRENT.error = None
        self.sync()
        try:
            if not self.eng.db_name(self.s.db):
                raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % self.s.db)
            stmts, _ = parse(tokenize(sql))
            for st in stmts:
                try:
                    self.stmt(st)
                except SqlError as e:
                    if e.num not in STATEMENT_ERRORS:
                        raise
                    self.out.append(('error', e))
                self.first = False
        except SqlError as e:
            self.out.append(('error', e))
        finally:
            for tv in self.tvars.values():
                self.conn.execute('DROP TABLE IF EXISTS temp.%s' % ident(tv))
        return self.out

    def sync(self):
        CURRENT.dateformat, CURRENT.identity, CURRENT.rowcount = self.s.dateformat, self.s.identity, self.s.rowcount

    @property
    def conn(self):
        return self.eng.conn(self.s.db)

    def done(self, count=None, cmd=0):
        if count is not None:
            self.s.rowcount = CURRENT.rowcount = count
        self.out.append(('done', None if self.s.nocount else count, cmd))

    # ---- running SQLite -------------------------------------------------------------------------
    def execute(self, sql, args=None):
        CURRENT.error = None
        try:
            return self.conn.execute(sql, self.binds if args is None else args)
        except sqlite3.Error as e:
            raise self.sqlite_error(e)

    def fetch(self, cur):
        try:
            return cur.fetchall()
        except sqlite3.Error as e:
            raise self.sqlite_error(e)

    def sqlite_error(self, e):
        if getattr(CURRENT, 'error', None):
            return CURRENT.error
        m = str(e)
        for pat, num, fmt in (
                (r'no such table: (?:\w+\.)?(.+)', 208, "Invalid object name '%s'."),
                (r'no such column: (?:.+\.)?(.+)', 207, "Invalid column name '%s'."),
                (r'table (?:\S+\.)?["\[]?([^"\] ]+)["\]]? already exists', 2714, "There is already an object named '%s' in the database."),
                (r'(?:UNIQUE|PRIMARY KEY) constraint failed: (\w+)', 2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo.%s'."),
                (r'NOT NULL constraint failed: (.+)', 515, "Cannot insert the value NULL into column '%s'; column does not allow nulls. INSERT fails."),
                (r'(\d+ values for \d+ columns|has \d+ columns but \d+ values)', 213, 'Column name or number of supplied values does not match table definition.'),
                (r'near "(.*)": syntax error', 102, "Incorrect syntax near '%s'."),
                (r'unknown database (.+)', 208, "Invalid object name '%s'."),
                (r'no such function: (\w+)', 195, "'%s' is not a recognized built-in function name."),
                (r'duplicate column name: (.+)', 2705, "Column names in each table must be unique. Column name '%s' is specified more than once."),
                (r'ambiguous column name: (.+)', 209, "Ambiguous column name '%s'."),
                (r'(Cannot add a NOT NULL column)', 4901, 'ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified.')):
            mm = re.search(pat, m)
            if mm:
                return SqlError(num, fmt % mm.group(1) if '%s' in fmt else fmt)
        return SqlError(50000, m)

    def bind(self, v):
        if isinstance(v, dt.datetime):
            v = canon(v)
        elif isinstance(v, decimal.Decimal):
            v = int(v) if v == v.to_integral_value() else float(v)
        elif isinstance(v, bool):
            v = int(v)
        name = 'b%d' % len(self.binds)
        self.binds[name] = v
        return ':' + name

    def table_cols(self, schema, table):
        return self.conn.execute('PRAGMA %s.table_info(%s)' % (schema, ident(table))).fetchall() or None

    def note_table(self, schema, table):
        for c in self.table_cols(schema, table) or ():
            self.colmap.setdefault(c[1].lower(), c[2])

    def schema_for(self, db):
        if db.lower() == self.s.db.lower():
            return 'main'
        real = self.eng.db_name(db)
        if not real:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % db)
        alias = 'db_' + re.sub(r'\W', '_', real.lower())
        attached = [r[1] for r in self.conn.execute('PRAGMA database_list')]
        if alias not in attached:
            if len(attached) > 8:
                for a in attached:
                    if a.startswith('db_'):
                        self.conn.execute('DETACH DATABASE [%s]' % a)
            self.conn.execute('ATTACH DATABASE ? AS [%s]' % alias, (self.eng.path(real),))
        return alias

    # ---- statements -----------------------------------------------------------------------------
    def stmt(self, st):
        self.binds, self.colmap = {}, {}
        if st[0] == 'IF':
            self.prepare(st[1])
            cur = self.execute('SELECT CASE WHEN %s THEN 1 ELSE 0 END' % self.xl(st[1]))
            branch = st[2] if self.fetch(cur)[0][0] else st[3]
            if branch:
                self.stmt(branch)
            return
        if st[0] == 'BLOCK':
            for s in st[1]:
                self.stmt(s)
            return
        toks = st[1]
        head = toks[0][1].upper() if toks[0][0] == 'id' else ''
        self.prepare(toks)
        handler = getattr(self, 'do_' + head.lower(), None) if head in STARTS else None
        if handler:
            handler(toks)
        elif self.first and toks[0][0] in ('id', 'qid') and head not in RESERVED:
            self.do_exec(toks, 0)
        else:
            raise syntax(toks, 0)

    def prepare(self, toks):
        """Column types of the tables named in the statement (for literals and result types)."""
        names = {r[0].lower(): r[0] for r in self.conn.execute("SELECT name FROM sqlite_master WHERE type = 'table'")}
        for k, v in toks:
            if k in ('id', 'qid') and v.lower() in names:
                self.note_table('main', names[v.lower()])

    def table_ref(self, toks, i, create=False):
        """(schema, table, shown name, next index) of the table named at toks[i]."""
        if i >= len(toks):
            raise syntax(toks, i)
        if toks[i][0] == 'var':
            tv = self.tvars.get(toks[i][1].lower())
            if not tv:
                raise SqlError(1087, 'Must declare the table variable "%s".' % toks[i][1])
            self.note_table('temp', tv)
            return 'temp', tv, toks[i][1], i + 1
        if toks[i][0] not in ('id', 'qid') or not isname(toks[i]):
            raise syntax(toks, i)
        j = name_end(toks, i)
        parts = [t[1] for t in toks[i:j] if t != ('op', '.')]
        dots = sum(1 for t in toks[i:j] if t == ('op', '.'))
        shown = '.'.join(t[1] if t[0] != 'op' else '' for t in toks[i:j]).replace('..', '.')
        if dots == 0:
            schema, table = 'main', parts[0]
        elif dots == 1 and parts[0].lower() == 'dbo':
            schema, table = 'main', parts[1]
        elif dots == 2 and (len(parts) == 2 or parts[1].lower() == 'dbo'):
            schema, table = self.schema_for(parts[0]), parts[-1]
        elif create and dots == 1:
            raise SqlError(2760, 'The specified schema name "%s" either does not exist or you do not have '
                                 'permission to use it.' % parts[0])
        else:
            raise SqlError(208, "Invalid object name '%s'." % shown)
        if table.lower().startswith(('sqlite_', '__')):
            raise SqlError(208, "Invalid object name '%s'." % shown)
        return schema, table, shown, j

    def do_select(self, toks):
        cur = self.execute(self.xl(toks))
        rows = self.fetch(cur)
        self.result(cur.description, rows)
        self.done(len(rows), SELECT)

    def result(self, desc, rows):
        cols = []
        for n, d in enumerate(desc):
            name = d[0] or ''
            typ = self.coltype(self.colmap.get(name.lower()), [r[n] for r in rows], name)
            shown = name if re.match(r'^[^\W\d][\w@#$ ]*$', name) or name.lower() in self.colmap else ''
            cols.append((shown, typ))
        self.out.append(('rows', cols, rows))

    @staticmethod
    def coltype(decl, vals, name):
        """TDS type of a result column: ('int', n) ('bit',) ('float', n) ('decimal', p, s) ('datetime',)
        ('nvarchar', is_max) ('varbinary', is_max)."""
        nn = [v for v in vals if v is not None]
        nums = all(isinstance(v, (int, float)) for v in nn)
        ints = all(isinstance(v, int) for v in nn)
        base, args = parse_decl(decl) if decl else ('', [])
        if re.match(r'tsql_ident\s*\(', name):
            return ('decimal', 38, 0)
        if base in INTS and ints:
            return ('int', 8 if any(not -2**31 <= v < 2**31 for v in nn) else {'tinyint': 1, 'smallint': 2, 'int': 4}.get(base, 8))
        if base == 'bit' and all(v in (0, 1) for v in nn):
            return ('bit',)
        if base in ('float', 'real') and nums:
            return ('float', 8 if base == 'float' else 4)
        if base in NUMS and nums:
            p, s = (19, 4) if 'money' in base else (int(args[0]) if args else 18, int(args[1]) if len(args) > 1 else 0)
            if all(abs(v) < 10 ** (p - s) for v in nn):
                return ('decimal', p, s)
        if base in DATES and all(isinstance(v, str) for v in nn):
            try:
                [to_datetime(v) for v in nn]
                return ('datetime',)
            except (SqlError, TypeError):
                pass
        if base in BINS and all(isinstance(v, bytes) for v in nn):
            return ('varbinary', any(len(v) > 8000 for v in nn))
        if not base or base not in CHARS or not all(isinstance(v, str) for v in nn):
            if nn and nums:
                return ('int', 4 if all(-2**31 <= v < 2**31 for v in nn) else 8) if ints else ('float', 8)
            if nn and all(isinstance(v, bytes) for v in nn):
                return ('varbinary', any(len(v) > 8000 for v in nn))
            if nn and all(isinstance(v, str) and CANON_RE.match(v) for v in nn):
                return ('datetime',)
            if not nn:
                return ('int', 4)
        return ('nvarchar', any(len(str(v)) > 4000 for v in nn))

    def value_sql(self, toks, decl):
        """SQL for a value stored into a column of type decl (converted as SQL Server converts)."""
        lit = None
        if len(toks) == 1 and toks[0][0] in ('str', 'num') or len(toks) == 2 and toks[0] == ('op', '-') and toks[1][0] == 'num':
            v = toks[-1][1]
            lit = v if toks[-1][0] == 'str' else float(v) if re.search(r'[.eE]', v) or len(v) > 18 else int(v)
            lit = -lit if toks[0] == ('op', '-') else lit
        elif len(toks) == 1 and kw(toks[0], 'NULL'):
            return 'NULL'
        elif len(toks) == 1 and toks[0][0] == 'var' and toks[0][1].lower() in self.vars:
            lit = self.vars[toks[0][1].lower()][1]
            if lit is None:
                return 'NULL'
        if lit is not None:
            return self.bind(convert(decl, lit, literal=True) if decl else lit)
        if kw(toks[0] if toks else None, 'DEFAULT') and len(toks) == 1:
            raise SqlError(102, "Incorrect syntax near the keyword 'DEFAULT'.")
        return 'tsql_val(%s, %s)' % (q(decl), self.xl(toks)) if decl else self.xl(toks)

    def do_insert(self, toks):
        i = 2 if kw(toks[1] if len(toks) > 1 else None, 'INTO') else 1
        schema, table, shown, i = self.table_ref(toks, i)
        cols = self.table_cols(schema, table)
        if not cols:
            raise SqlError(208, "Invalid object name '%s'." % shown)
        self.note_table(schema, table)
        decl = {c[1].lower(): c[2] for c in cols}
        real = {c[1].lower(): c[1] for c in cols}
        idcol = next((c[1] for c in cols if c[5] and c[2].upper() == 'INTEGER'), None)
        n = len(toks)
        target = None
        if i < n and toks[i] == ('op', '(') and not kw(toks[i + 1], 'SELECT'):
            j = match(toks, i)
            target = []
            for part in split_top(toks[i + 1:j]):
                if len(part) != 1 or not isname(part[0]):
                    raise syntax(part or toks, 0 if part else j)
                c = part[0][1].lower()
                if c not in real:
                    raise SqlError(207, "Invalid column name '%s'." % part[0][1])
                if idcol and c == idcol.lower():
                    raise SqlError(544, "Cannot insert explicit value for identity column in table '%s' when "
                                        "IDENTITY_INSERT is set to OFF." % table)
                target.append(real[c])
            i = j + 1
        explicit = target is not None
        if target is None:
            target = [c[1] for c in cols if c[1] != idcol]
        returning, into = [], None
        if i < n and kw(toks[i], 'OUTPUT'):
            j = i + 1
            while j < n and not (kw(toks[j], 'INTO', 'VALUES', 'SELECT', 'DEFAULT')):
                j = match(toks, j) + 1 if toks[j] == ('op', '(') else j + 1
            for item in split_top(toks[i + 1:j]):
                if len(item) > 2 and kw(item[0], 'INSERTED') and item[1] == ('op', '.'):
                    item = item[2:]
                returning.append(self.xl(item))
            i = j
            if i < n and kw(toks[i], 'INTO'):
                into = self.table_ref(toks, i + 1)
                i = into[3]
                if i < n and toks[i] == ('op', '('):
                    i = match(toks, i) + 1
        if i >= n:
            raise syntax(toks, i)
        rows, src = [], None
        if kw(toks[i], 'VALUES'):
            j = i + 1
            while True:
                if j >= n or toks[j] != ('op', '('):
                    raise syntax(toks, j)
                k = match(toks, j)
                vals = split_top(toks[j + 1:k])
                if len(vals) != len(target) or not vals[0]:
                    if explicit:
                        raise SqlError(109 if len(vals) < len(target) else 110,
                                       'There are %s columns in the INSERT statement than values specified in the '
                                       'VALUES clause.' % ('more' if len(vals) < len(target) else 'fewer'))
                    raise SqlError(213, 'Column name or number of supplied values does not match table definition.')
                rows.append(vals)
                j = k + 1
                if j < n and toks[j] == ('op', ','):
                    j += 1
                    continue
                break
            if j < n:
                raise syntax(toks, j)
            seq = None
            if idcol:
                r = self.conn.execute('SELECT seq FROM %s.sqlite_sequence WHERE name = ?' % schema, (table,)).fetchone()
                seq = r[0] if r and r[0] < 0 and not self.execute('SELECT 1 FROM %s.%s' % (schema, ident(table))).fetchone() else None
            src = 'VALUES ' + ', '.join(
                '(' + ', '.join(([self.bind(seq + 1 + r)] if seq is not None else []) +
                                [self.value_sql(v, decl[c.lower()]) for v, c in zip(vals, target)]) + ')'
                for r, vals in enumerate(rows))
            if seq is not None:
                target = [idcol] + target
        elif kw(toks[i], 'SELECT') or toks[i] == ('op', '('):
            src = self.xl(toks[i:])
        elif kw(toks[i], 'DEFAULT') and i + 2 == n and kw(toks[i + 1], 'VALUES'):
            src = 'DEFAULT VALUES'
        else:
            raise syntax(toks, i)
        cols_sql = '' if src == 'DEFAULT VALUES' else '(%s) ' % ', '.join(ident(c) for c in target)
        sql = 'INSERT INTO %s.%s %s%s' % (schema, ident(table), cols_sql, src)
        cur = self.execute(sql + (' RETURNING ' + ', '.join(returning) if returning else ''))
        out = self.fetch(cur) if returning else []
        count = len(out) if returning else cur.rowcount
        if idcol and count:
            self.s.identity = CURRENT.identity = cur.lastrowid
        if into:
            for r in out:
                self.execute('INSERT INTO %s.%s VALUES (%s)' % (into[0], ident(into[1]), ', '.join('?' * len(r))), r)
        elif returning:
            self.result(cur.description, out)
        self.done(count, INSERT)

    def do_update(self, toks):
        schema, table, shown, i = self.table_ref(toks, 1)
        cols = self.table_cols(schema, table)
        if not cols:
            raise SqlError(208, "Invalid object name '%s'." % shown)
        self.note_table(schema, table)
        decl = {c[1].lower(): c[2] for c in cols}
        if i >= len(toks) or not kw(toks[i], 'SET'):
            raise syntax(toks, i)
        j, depth = i + 1, 0
        while j < len(toks) and not (depth == 0 and kw(toks[j], 'WHERE', 'FROM', 'OUTPUT')):
            depth += {'(': 1, ')': -1}.get(toks[j][1], 0) if toks[j][0] == 'op' else 0
            j += 1
        sets = []
        for item in split_top(toks[i + 1:j]):
            eq = item.index(('op', '=')) if ('op', '=') in item else -1
            if eq < 1 or not isname(item[eq - 1]):
                raise syntax(item or toks, max(eq, 0))
            col = item[eq - 1][1]
            if col.lower() not in decl:
                raise SqlError(207, "Invalid column name '%s'." % col)
            sets.append('%s = %s' % (ident(col), self.value_sql(item[eq + 1:], decl[col.lower()])))
        cur = self.execute('UPDATE %s.%s SET %s %s' % (schema, ident(table), ', '.join(sets), self.xl(toks[j:])))
        self.done(cur.rowcount, UPDATE)

    def do_delete(self, toks):
        i, top = 1, None
        if kw(toks[i] if i < len(toks) else None, 'TOP'):
            if toks[i + 1] == ('op', '('):
                k = match(toks, i + 1)
                top, i = self.xl(toks[i + 2:k]), k + 1
            else:
                top, i = self.xl(toks[i + 1:i + 2]), i + 2
        if i < len(toks) and kw(toks[i], 'FROM'):
            i += 1
        schema, table, shown, i = self.table_ref(toks, i)
        if not self.table_cols(schema, table):
            raise SqlError(208, "Invalid object name '%s'." % shown)
        self.note_table(schema, table)
        if i < len(toks) and not kw(toks[i], 'WHERE'):
            raise syntax(toks, i)
        where, name = self.xl(toks[i:]), '%s.%s' % (schema, ident(table))
        if top:
            sql = 'DELETE FROM %s WHERE rowid IN (SELECT rowid FROM %s %s LIMIT %s)' % (name, name, where, top)
        else:
            sql = 'DELETE FROM %s %s' % (name, where)
        self.done(self.execute(sql).rowcount, DELETE)

    def do_truncate(self, toks):
        if not kw(toks[1] if len(toks) > 1 else None, 'TABLE'):
            raise syntax(toks, 1)
        schema, table, shown, i = self.table_ref(toks, 2)
        if not self.table_cols(schema, table):
            raise SqlError(4701, "Cannot find the object \"%s\" because it does not exist or you do not have "
                                 "permissions." % shown)
        self.execute('DELETE FROM %s.%s' % (schema, ident(table)))
        self.execute('UPDATE %s.sqlite_sequence SET seq = 0 WHERE name = ?' % schema, (table,))
        self.done()

    # ---- expressions ----------------------------------------------------------------------------
    def var_value(self, name):
        if name.lower() not in self.vars:
            raise SqlError(137, 'Must declare the scalar variable "%s".' % name)
        return self.vars[name.lower()][1]

    def ctx_decl(self, toks, i):
        """Declared type of the column a literal at toks[i] is compared with (col op lit, BETWEEN)."""
        n, name = len(toks), None
        p1, p2 = (toks[i - 1] if i > 0 else None), (toks[i - 2] if i > 1 else None)
        if p1 and p1[0] == 'op' and p1[1] in CMP and isname(p2):
            name = p2[1]
        elif (i + 2 < n and toks[i + 1][0] == 'op' and toks[i + 1][1] in CMP and isname(toks[i + 2])
              and not (i + 3 < n and toks[i + 3] in (('op', '.'), ('op', '(')))):
            name = toks[i + 2][1]
        elif kw(p1, 'BETWEEN') and isname(p2):
            name = p2[1]
        elif i >= 4 and kw(p1, 'AND') and kw(toks[i - 3], 'BETWEEN') and isname(toks[i - 4]):
            name = toks[i - 4][1]
        return self.colmap.get(name.lower()) if name else None

    def xl(self, toks):
        """T-SQL expression/query tokens -> SQLite text."""
        out, limits, depth, i, n = [], [], 0, 0, len(toks)
        while i < n:
            k, v = toks[i]
            u = v.upper() if k == 'id' else ''
            nx = toks[i + 1] if i + 1 < n else ('', '')
            if k == 'op':
                if v == '(':
                    depth += 1
                elif v == ')':
                    while limits and limits[-1][0] == depth:
                        out.append('LIMIT ' + limits.pop()[1])
                    depth -= 1
                elif v == '+' and (toks[i - 1][0] == 'str' or nx[0] == 'str'):
                    v = '||'
                out.append(v)
            elif k == 'str' or k == 'var' and v[:2] != '@@' and v.lower() not in self.tvars:
                val = v if k == 'str' else self.var_value(v)
                d = self.ctx_decl(toks, i)
                if d and (parse_decl(d)[0] in DATES or parse_decl(d)[0] == 'bit'):
                    val = convert(d, val, literal=True)
                if kw(toks[i - 1] if i else None, 'LIKE') and isinstance(val, str) and '[' in val and not kw(nx, 'ESCAPE'):
                    val = re.sub(r'\[(.)\]', lambda m: '\\' + m.group(1) if m.group(1) in '%_\\' else m.group(1),
                                 val.replace('\\', '\\\\'))
                    out.append(q(val) + " ESCAPE '\\'")
                    i += 1
                    continue
                out.append(q(val) if k == 'str' and isinstance(val, str) else str(val) if k == 'str' else self.bind(val))
            elif k == 'var':
                if v.lower() in self.tvars:
                    self.note_table('temp', self.tvars[v.lower()])
                    out.append('temp.' + ident(self.tvars[v.lower()]))
                else:
                    special = {'@@IDENTITY': 'tsql_ident()', '@@ROWCOUNT': 'tsql_rowcount()', '@@ERROR': '0',
                               '@@TRANCOUNT': '0', '@@SPID': str(self.s.spid), '@@VERSION': q('Microsoft SQL Server')}
                    if v.upper() not in special:
                        raise SqlError(137, 'Must declare the scalar variable "%s".' % v)
                    out.append(special[v.upper()])
            elif k == 'num':
                out.append(v)
            elif k == 'bin':
                out.append("X'%s'" % (v[2:] if len(v) % 2 == 0 else '0' + v[2:]))
            elif u == 'SELECT':
                out.append('SELECT')
                if kw(nx, 'DISTINCT', 'ALL'):
                    out.append(nx[1].upper())
                    i += 1
                if i + 1 < n and kw(toks[i + 1], 'TOP'):
                    if i + 2 < n and toks[i + 2] == ('op', '('):
                        j = match(toks, i + 2)
                        limits.append((depth, self.xl(toks[i + 3:j])))
                        i = j
                    else:
                        limits.append((depth, self.xl(toks[i + 2:i + 3])))
                        i += 2
                    if i + 1 < n and kw(toks[i + 1], 'PERCENT', 'WITH'):
                        raise syntax(toks, i + 1)
            elif k == 'id' and nx == ('op', '(') and (u not in RESERVED or u in ('LEFT', 'RIGHT')):
                j = self.function(toks, i, out)
                i = j
            elif u in ('ALL', 'ANY', 'SOME') and nx == ('op', '(') and toks[i - 1][1] in ('<', '>', '<=', '>=') \
                    and kw(toks[i + 2] if i + 2 < n else None, 'SELECT'):   # x >= ALL(SELECT c ...) -> x >= (SELECT MAX(c) ...)
                j = match(toks, i + 1)
                frm = next(p for p in range(i + 3, j + 1) if p == j or kw(toks[p], 'FROM'))
                agg = 'MAX' if (toks[i - 1][1][0] == '>') == (u == 'ALL') else 'MIN'
                out.append(self.xl([('op', '('), toks[i + 2], ('id', agg), ('op', '(')] + toks[i + 3:frm] + [('op', ')')]
                                   + toks[frm:j + 1]))
                i = j
            elif k == 'id' and u in RESERVED and u != 'CURRENT_TIMESTAMP':
                if u == 'EXISTS' and i > 0 and (kw(toks[i - 1], 'SELECT') or toks[i - 1] == ('op', ',')):
                    raise syntax(toks, i)
                if u == 'COLLATE':
                    out.append('COLLATE ' + ('BINARY' if '_CS' in nx[1].upper() else 'NOCASE'))
                    i += 1
                elif u in ('TOP', 'TABLE', 'DATABASE'):
                    raise syntax(toks, i)
                else:
                    out.append(u)
            else:
                i = self.name(toks, i, out) - 1
            i += 1
        while limits:
            out.append('LIMIT ' + limits.pop()[1])
        return ' '.join(out)

    def function(self, toks, i, out):
        """Translate the call at toks[i]; returns the index of its last token."""
        u = toks[i][1].upper()
        j = match(toks, i + 1)
        args = split_top(toks[i + 2:j])
        if u in ('CAST', 'CONVERT'):
            if u == 'CAST':
                inner = toks[i + 2:j]
                at = [p for p, t in enumerate(inner) if kw(t, 'AS')]
                if not at:
                    raise syntax(inner, len(inner))
                typ, expr, style = inner[at[-1] + 1:], inner[:at[-1]], 'NULL'
            else:
                if len(args) < 2:
                    raise SqlError(189, 'The convert function requires 2 to 3 arguments.')
                typ, expr, style = args[0], args[1], self.xl(args[2]) if len(args) > 2 else 'NULL'
            out.append('tsql_convert(%s, %s, %s)' % (q(type_text(typ)), self.xl(expr), style))
        elif u in ('DATEADD', 'DATEDIFF', 'DATEPART', 'DATENAME'):
            if not args[0] or args[0][0][0] not in ('id', 'qid', 'str'):
                raise syntax(toks, i + 2)
            f = {'DATENAME': 'DATEPART'}.get(u, u).lower()
            out.append('tsql_%s(%s)' % (f, ', '.join([q(args[0][0][1])] + [self.xl(a) for a in args[1:]])))
        elif u in ('YEAR', 'MONTH', 'DAY'):
            out.append('tsql_datepart(%s, %s)' % (q(u.lower()), self.xl(args[0])))
        elif u == 'OBJECT_ID':
            schema, db, arg = 'main', self.s.db, args[0]
            if len(arg) == 1 and arg[0][0] == 'str':
                parts = [p.strip('[]') for p in arg[0][1].split('.')]
                if len(parts) == 3 and parts[0]:
                    schema, db = self.schema_for(parts[0]), parts[0]
                arg = [('str', parts[-1] if len(parts) == 1 or parts[-2].lower() in ('dbo', '') else '\0')]
            out.append("(SELECT tsql_objid(%s, name) FROM %s.sqlite_master WHERE type = 'table' AND name = "
                       "tsql_objname(%s) COLLATE NOCASE)" % (q(db), schema, self.xl(arg)))
        elif u == 'DB_NAME':
            out.append(q(self.s.db))
        elif u in FUNCS:
            out.append(FUNCS[u])
            return i
        else:
            raise SqlError(195, "'%s' is not a recognized built-in function name." % toks[i][1])
        return j

    def name(self, toks, i, out):
        """Translate a (multi-part) name at toks[i]; returns the index after it."""
        j = name_end(toks, i)
        if j < len(toks) and toks[j] == ('op', '*') and toks[j - 1] == ('op', '.'):
            j -= 1
        seq = toks[i:j]
        parts, p = [], ''
        for t in seq:
            if t == ('op', '.'):
                parts.append(p)
                p = ''
            else:
                p = t[1]
        parts.append(p)
        low = [x.lower() for x in parts]
        prev = toks[i - 1][1].upper() if i > 0 and toks[i - 1][0] == 'id' else ''
        shown = '.'.join(parts)
        if len(parts) == 1 and toks[i][0] == 'id':
            u = parts[0].upper()
            if u in ('AUTOINCREMENT', 'AUTO_INCREMENT', 'LIMIT', 'RETURNING', 'OFFSET'):
                raise syntax(toks, i)
            if u in ('TRUE', 'FALSE'):
                raise SqlError(207, "Invalid column name '%s'." % parts[0])
            if u == 'CURRENT_TIMESTAMP':
                out.append('tsql_getdate()')
                return j
        if low[-1] in ('sysobjects', 'syscolumns', 'sysdatabases') and prev in ('FROM', 'JOIN') and (
                len(parts) == 1 or len(parts) <= 3 and low[-2] in ('', 'dbo')):
            return self.catalog(low[-1], parts[0] if len(parts) == 3 else self.s.db, parts[-1], toks, j, out)
        if len(parts) == 2 and low[0] in ('sys', 'information_schema'):
            return self.catalog('%s.%s' % tuple(low), self.s.db, parts[1], toks, j, out)
        if len(parts) == 3 and low[1] in ('sys', 'information_schema'):
            return self.catalog('%s.%s' % (low[1], low[2]), parts[0], parts[2], toks, j, out)
        if any(x.startswith(('sqlite_', '__', 'pragma_')) for x in low):
            raise SqlError(208, "Invalid object name '%s'." % shown)
        if len(parts) == 1:
            out.append(ident(parts[0]))
        elif len(parts) == 2 and low[0] == 'dbo':
            out.append(ident(parts[1]))
        elif len(parts) == 2 and prev not in ('FROM', 'JOIN', 'INTO', 'UPDATE', 'TABLE'):
            out.append('%s.%s' % (ident(parts[0]), ident(parts[1])))
        elif len(parts) == 3 and low[1] in ('', 'dbo') and parts[0]:
            schema = self.schema_for(parts[0])
            self.note_table(schema, parts[2])
            out.append('%s.%s' % (schema, ident(parts[2])))
        else:
            raise SqlError(208, "Invalid object name '%s'." % shown)
        return j

    def catalog(self, key, db, alias, toks, j, out):
        """A system view (sysobjects, sys.tables, INFORMATION_SCHEMA.COLUMNS, sys.databases, ...) computed
        from the SQLite schema of the database, as a subquery."""
        if key in ('sys.databases', 'sysdatabases', 'sys.sysdatabases'):
            m = self.schema_for('master')
            sql = ('SELECT name COLLATE NOCASE AS name, database_id, database_id AS dbid, create_date, create_date AS '
                   "crdate, collation_name, 0 AS state, 'ONLINE' COLLATE NOCASE AS state_desc, 'MULTI_USER' AS user_access_desc, "
                   'file AS filename FROM %s.__databases' % m)
        else:
            s, d = self.schema_for(db), q(self.eng.db_name(db) or db)
            tables = ("(SELECT name FROM %s.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%%' "
                      "ESCAPE '!' AND name NOT LIKE '!_!_%%' ESCAPE '!') t" % s)
            objid = 'tsql_objid(%s, t.name)' % d
            cols = '%s, pragma_table_info(t.name, %s) p' % (tables, q(s))
            sql = {
                'sysobjects': "SELECT t.name COLLATE NOCASE AS name, %s AS id, 'U' COLLATE NOCASE AS xtype, 'U' COLLATE NOCASE AS type, 1 AS uid, "
                              '0 AS parent_obj FROM %s' % (objid, tables),
                'sys.tables': "SELECT t.name COLLATE NOCASE AS name, %s AS object_id, 1 AS schema_id, 0 AS "
                              "parent_object_id, 'U' COLLATE NOCASE AS type, 'USER_TABLE' COLLATE NOCASE AS type_desc FROM %s" % (objid, tables),
                'syscolumns': 'SELECT p.name COLLATE NOCASE AS name, %s AS id, p.cid + 1 AS colid, '
                              'tsql_typelen(p.type) AS length, 1 - p."notnull" AS isnullable FROM %s' % (objid, cols),
                'sys.columns': 'SELECT %s AS object_id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id, '
                               '1 - p."notnull" AS is_nullable, p.pk AND upper(p.type) = \'INTEGER\' AS is_identity '
                               'FROM %s' % (objid, cols),
                'information_schema.tables': "SELECT %s COLLATE NOCASE AS TABLE_CATALOG, 'dbo' COLLATE NOCASE AS TABLE_SCHEMA, t.name COLLATE "
                                             "NOCASE AS TABLE_NAME, 'BASE TABLE' COLLATE NOCASE AS TABLE_TYPE FROM %s" % (d, tables),
                'information_schema.columns': "SELECT %s COLLATE NOCASE AS TABLE_CATALOG, 'dbo' COLLATE NOCASE AS TABLE_SCHEMA, t.name COLLATE "
                    'NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, '
                    'p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p."notnull" OR p.pk THEN \'NO\' ELSE \'YES\' END AS '
                    'IS_NULLABLE, tsql_basetype(p.type) COLLATE NOCASE AS DATA_TYPE, tsql_typelen(p.type) AS '
                    'CHARACTER_MAXIMUM_LENGTH, tsql_precision(p.type) AS NUMERIC_PRECISION, tsql_scale(p.type) AS '
                    'NUMERIC_SCALE FROM %s' % (d, cols)}
            sql['sys.objects'] = sql['sys.tables']
            sql['sys.sysobjects'] = sql['sysobjects']
            sql['sys.syscolumns'] = sql['syscolumns']
            if key not in sql:
                raise SqlError(208, "Invalid object name '%s'." % key)
            sql = sql[key]
        has_alias = j < len(toks) and (kw(toks[j], 'AS') or isname(toks[j]))
        out.append('(%s)%s' % (sql, '' if has_alias else ' AS ' + ident(alias)))
        return j

    # ---- DDL --------------------------------------------------------------------------------------
    def do_create(self, toks):
        what = toks[1][1].upper() if len(toks) > 1 and toks[1][0] == 'id' else ''
        if what == 'DATABASE':
            if len(toks) < 3 or not isname(toks[2]):
                raise syntax(toks, 2)
            name = toks[2][1]
            if self.eng.db_name(name):
                raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
            coll = toks[4][1] if len(toks) > 4 and kw(toks[3], 'COLLATE') else 'SQL_Latin1_General_CP1_CI_AS'
            self.eng.create_db(name, coll)
            return self.done()
        if what == 'TABLE':
            if kw(toks[2] if len(toks) > 2 else None, 'IF'):
                raise syntax(toks, 2)
            schema, table, shown, i = self.table_ref(toks, 2, create=True)
            if i >= len(toks) or toks[i] != ('op', '('):
                raise syntax(toks, i)
            j = match(toks, i)
            self.check_table_options(toks, j + 1)
            self.create_table(schema, table, toks[i + 1:j])
            return self.done()
        if what in ('INDEX', 'UNIQUE', 'CLUSTERED', 'NONCLUSTERED'):
            at = next((p for p, t in enumerate(toks) if kw(t, 'ON')), None)
            if at is None or not isname(toks[2 if what == 'INDEX' else 3]) and not kw(toks[3], 'INDEX'):
                raise syntax(toks, 2)
            schema, table, shown, i = self.table_ref(toks, at + 1)
            j = match(toks, i)
            name = toks[at - 1][1]
            cols = ', '.join(ident(p[0][1]) + (' DESC' if kw(p[-1], 'DESC') else '') for p in split_top(toks[i + 1:j]))
            self.execute('CREATE %sINDEX %s.%s ON %s (%s)' % ('UNIQUE ' if kw(toks[1], 'UNIQUE') else '', schema,
                                                              ident(name), ident(table), cols))
            return self.done()
        raise syntax(toks, 1)

    def check_table_options(self, toks, i):
        while i < len(toks):
            if kw(toks[i], 'ON') or toks[i][0] == 'id' and toks[i][1].upper() == 'TEXTIMAGE_ON':
                i += 2
            elif kw(toks[i], 'WITH') and i + 1 < len(toks) and toks[i + 1] == ('op', '('):
                i = match(toks, i + 1) + 1
            else:
                raise syntax(toks, i)

    def create_table(self, schema, table, body):
        defs, pk, uniques, idcol, names = [], None, [], None, []
        elems = split_top(body)
        if len(elems) > 1 and not elems[-1]:
            elems.pop()
        for n, e in enumerate(elems):
            if not e:
                raise syntax(body, len(body))
            if kw(e[0], 'CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK', 'INDEX'):
                cname, k = (e[1][1], 2) if kw(e[0], 'CONSTRAINT') else (None, 0)
                if kw(e[k], 'PRIMARY', 'UNIQUE'):
                    ispk = kw(e[k], 'PRIMARY')
                    k += 2 if ispk else 1
                    if k < len(e) and kw(e[k], 'CLUSTERED', 'NONCLUSTERED'):
                        k += 1
                    if k >= len(e) or e[k] != ('op', '('):
                        raise syntax(e, k)
                    m = match(e, k)
                    cols = [p[0][1] for p in split_top(e[k + 1:m])]
                    self.check_table_options(e, m + 1)
                    if ispk:
                        pk = (cname, cols)
                    else:
                        uniques.append(cols)
                elif kw(e[k], 'FOREIGN'):
                    ref = next((p for p, t in enumerate(e) if kw(t, 'REFERENCES')), None)
                    if ref is None:
                        raise syntax(e, len(e))
                    self.check_reference(e, ref, cname or '', table)
                elif not kw(e[k], 'CHECK'):
                    raise syntax(e, k)
                continue
            d = self.coldef(e, n + 1, table)
            if d['identity']:
                if idcol:
                    raise SqlError(2744, "Multiple identity columns specified for table '%s'. Only one identity "
                                         'column per table is allowed.' % table)
                idcol = d
            if d['pk']:
                pk = (d['pkname'], d['pk'] if d['pk'] is not True else [d['name']])
            defs.append(d)
            names.append(d['name'].lower())
        pkcols = [c.lower() for c in pk[1]] if pk else []
        for c in pkcols:
            if c not in names:
                raise SqlError(1911, "Column name '%s' does not exist in the target table or view." % c)
        if pk and idcol and pkcols == [idcol['name'].lower()]:
            idcol['pkname'] = pk[0]
        elif pk and idcol:
            uniques.append(pk[1])
        sql = []
        for d in defs:
            if d is idcol:
                sql.append('%s INTEGER %sPRIMARY KEY AUTOINCREMENT' % (
                    ident(d['name']), 'CONSTRAINT %s ' % ident(d['pkname']) if d['pkname'] else ''))
            else:
                sql.append(d['sql'] + (' NOT NULL' if d['name'].lower() in pkcols and 'NOT NULL' not in d['sql'] else ''))
        if pk and not idcol:
            sql.append('%sPRIMARY KEY (%s)' % ('CONSTRAINT %s ' % ident(pk[0]) if pk[0] else '',
                                                ', '.join(ident(c) for c in pk[1])))
        sql += ['UNIQUE (%s)' % ', '.join(ident(c) for c in u) for u in uniques]
        self.execute('CREATE TABLE %s.%s (%s)' % (schema, ident(table), ', '.join(sql)))
        if idcol and idcol['identity'][0] != 1:
            self.execute('INSERT INTO %s.sqlite_sequence (name, seq) VALUES (?, ?)' % schema,
                         (table, idcol['identity'][0] - 1))

    def check_reference(self, e, ref, cname, table):
        s, t, shown, _ = self.table_ref(e, ref + 1)
        if not self.table_cols(s, t) and t.lower() != table.lower():
            raise SqlError(1767, "Foreign key '%s' references invalid table '%s'." % (cname, shown))

    def coldef(self, e, n, table):
        """One column definition -> dict(name, sql, identity=(seed, step)|None, pk, pkname)."""
        if not isname(e[0]):
            raise syntax(e, 0)
        name = e[0][1]
        if len(e) < 2 or e[1][0] not in ('id', 'qid'):
            raise SqlError(173, "The definition for column '%s' must include a data type." % name)
        base = e[1][1].lower().replace('integer', 'int')
        if e[1][1].lower() not in TYPES:
            raise SqlError(2715, 'Column, parameter, or variable #%d: Cannot find data type %s.' % (n, e[1][1]))
        k, args = 2, []
        if k < len(e) and e[k] == ('op', '('):
            m = match(e, k)
            args = [''.join(t[1] for t in p).lower().replace('max', '-1') for p in split_top(e[k + 1:m])]
            k = m + 1
        if not args and base in ('char', 'varchar', 'nchar', 'nvarchar', 'binary', 'varbinary'):
            args = ['1']
        if args and base in CHARS | BINS and args[0] != '-1' and int(args[0]) > (4000 if base[0] == 'n' else 8000):
            raise SqlError(131, "The size (%s) given to the column '%s' exceeds the maximum allowed for any data type "
                                '(%d).' % (args[0], name, 4000 if base[0] == 'n' else 8000))
        d = {'name': name, 'identity': None, 'pk': False, 'pkname': None}
        parts = [ident(name), base + ('(%s)' % ','.join(args) if args else '')]
        collate = 'NOCASE' if base in CHARS else None
        cname = None
        while k < len(e):
            t = e[k]
            if kw(t, 'IDENTITY'):
                d['identity'] = (1, 1)
                k += 1
                if k < len(e) and e[k] == ('op', '('):
                    m = match(e, k)
                    d['identity'] = tuple(int(''.join(x[1] for x in p)) for p in split_top(e[k + 1:m]))
                    k = m + 1
            elif kw(t, 'NOT') and kw(e[k + 1] if k + 1 < len(e) else None, 'NULL'):
                parts.append('NOT NULL')
                k += 2
            elif kw(t, 'NULL'):
                k += 1
            elif kw(t, 'CONSTRAINT') and k + 1 < len(e):
                cname, k = e[k + 1][1], k + 2
            elif kw(t, 'DEFAULT') and k + 1 < len(e):
                if e[k + 1] == ('op', '('):
                    m = match(e, k + 1) + 1
                elif e[k + 1] == ('op', '-'):
                    m = k + 3
                elif k + 2 < len(e) and e[k + 2] == ('op', '('):
                    m = match(e, k + 2) + 1
                else:
                    m = k + 2
                expr = e[k + 1:m]
                while len(expr) > 2 and expr[0] == ('op', '(') and match(expr, 0) == len(expr) - 1:
                    expr = expr[1:-1]
                simple = len(expr) == 1 and expr[0][0] in ('num', 'str') or len(expr) == 2 and expr[0] == ('op', '-')
                parts.append('DEFAULT ' + (self.xl(expr) if simple else '(%s)' % self.xl(expr)))
                k = m
            elif kw(t, 'PRIMARY') and kw(e[k + 1] if k + 1 < len(e) else None, 'KEY'):
                d['pk'], d['pkname'] = True, cname
                k += 2
                if k < len(e) and kw(e[k], 'CLUSTERED', 'NONCLUSTERED'):
                    k += 1
                if k < len(e) and e[k] == ('op', '('):     # a table constraint written without its comma
                    m = match(e, k)
                    d['pk'] = [p[0][1] for p in split_top(e[k + 1:m])]
                    k = m + 1
            elif kw(t, 'WITH') and k + 1 < len(e) and e[k + 1] == ('op', '('):
                k = match(e, k + 1) + 1
            elif kw(t, 'ON') and k + 1 < len(e) and isname(e[k + 1]):
                k += 2
            elif kw(t, 'UNIQUE'):
                parts.append('UNIQUE')
                k += 1
            elif kw(t, 'CLUSTERED', 'NONCLUSTERED', 'ASC', 'DESC') or t[0] == 'id' and t[1].upper() in ('ROWGUIDCOL', 'SPARSE'):
                k += 1
            elif kw(t, 'COLLATE') and k + 1 < len(e):
                collate = 'BINARY' if '_CS' in e[k + 1][1].upper() else 'NOCASE'
                k += 2
            elif kw(t, 'REFERENCES'):
                self.check_reference(e, k, cname or '', table)
                k = name_end(e, k + 1)
                if k < len(e) and e[k] == ('op', '('):
                    k = match(e, k) + 1
                while k + 1 < len(e) and kw(e[k], 'ON') and kw(e[k + 1], 'DELETE', 'UPDATE'):
                    k += 4 if kw(e[k + 2], 'NO', 'SET') else 3
            elif kw(t, 'CHECK') and k + 1 < len(e) and e[k + 1] == ('op', '('):
                k = match(e, k + 1) + 1
            else:
                raise syntax(e, k)
        if collate and base in CHARS:
            parts.append('COLLATE ' + collate)
        d['sql'] = ' '.join(parts)
        return d

    def do_drop(self, toks):
        what = toks[1][1].upper() if len(toks) > 1 and toks[1][0] == 'id' else ''
        i = 2
        if_exists = len(toks) > 3 and kw(toks[2], 'IF') and kw(toks[3], 'EXISTS')
        i += 2 if if_exists else 0
        if what == 'TABLE':
            for part in split_top(toks[i:]):
                try:
                    schema, table, shown, j = self.table_ref(part, 0)
                except SqlError as e:
                    if if_exists and e.num in (208, 911):
                        continue
                    raise
                if j != len(part):
                    raise syntax(part, j)
                if not self.table_cols(schema, table):
                    if if_exists:
                        continue
                    raise SqlError(3701, "Cannot drop the table '%s', because it does not exist or you do not have "
                                         'permission.' % shown)
                self.execute('DROP TABLE %s.%s' % (schema, ident(table)))
        elif what == 'DATABASE':
            for part in split_top(toks[i:]):
                if len(part) != 1 or not isname(part[0]):
                    raise syntax(part or toks, 0 if part else len(toks))
                name = self.eng.db_name(part[0][1])
                if not name:
                    if if_exists:
                        continue
                    raise SqlError(3701, "Cannot drop the database '%s', because it does not exist or you do not "
                                         'have permission.' % part[0][1])
                if name.lower() in SYSTEM_DBS:
                    raise SqlError(3708, "Cannot drop the database '%s' because it is a system database." % name)
                if name.lower() == self.s.db.lower():
                    raise SqlError(3702, 'Cannot drop database "%s" because it is currently in use.' % name)
                self.eng.remove_db(name)
        elif what == 'INDEX':
            name = toks[i][1]
            self.execute('DROP INDEX %s' % ident(name))
        else:
            raise syntax(toks, 1)
        self.done()

    def do_alter(self, toks):
        what = toks[1][1].upper() if len(toks) > 2 and toks[1][0] == 'id' else ''
        if what == 'DATABASE':
            if not isname(toks[2]) or not self.eng.db_name(toks[2][1]):
                raise SqlError(5011, "User does not have permission to alter database '%s', the database does not "
                                     'exist, or the database is not in a state that allows access checks.' % toks[2][1])
            return self.done()
        if what != 'TABLE':
            raise syntax(toks, 1)
        schema, table, shown, i = self.table_ref(toks, 2)
        cols = self.table_cols(schema, table)
        if not cols:
            raise SqlError(4902, 'Cannot find the object "%s" because it does not exist or you do not have '
                                 'permissions.' % shown)
        name = '%s.%s' % (schema, ident(table))
        act = toks[i][1].upper() if i < len(toks) and toks[i][0] == 'id' else ''
        if act == 'ADD':
            for n, item in enumerate(split_top(toks[i + 1:])):
                if not item:
                    raise syntax(toks, len(toks))
                if kw(item[0], 'CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK', 'DEFAULT'):
                    continue
                d = self.coldef(item, len(cols) + n + 1, table)
                if d['identity'] or d['pk']:
                    raise SqlError(4901, 'ALTER TABLE cannot add an identity or primary key column here.')
                self.execute('ALTER TABLE %s ADD COLUMN %s' % (name, d['sql']))
        elif act == 'ALTER' and kw(toks[i + 1] if i + 1 < len(toks) else None, 'COLUMN'):
            col = toks[i + 2][1]
            old = next((c for c in cols if c[1].lower() == col.lower()), None)
            if not old:
                raise SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '%s' does not exist in table "
                                     "'%s'." % (col, table))
            end = next((p for p in range(i + 3, len(toks)) if kw(toks[p], 'NULL', 'NOT', 'COLLATE')), len(toks))
            if old[2].upper() != 'INTEGER' or not old[5]:
                self.rewrite_schema(schema, table, col, type_text(toks[i + 3:end]).replace('(max)', '(-1)'))
        elif act == 'DROP':
            if kw(toks[i + 1] if i + 1 < len(toks) else None, 'COLUMN'):
                for part in split_top(toks[i + 2:]):
                    self.execute('ALTER TABLE %s DROP COLUMN %s' % (name, ident(part[0][1])))
            elif not kw(toks[i + 1] if i + 1 < len(toks) else None, 'CONSTRAINT'):
                raise syntax(toks, i + 1)
        else:
            raise syntax(toks, i)
        self.done()

    def rewrite_schema(self, schema, table, col=None, decl=None, old=None, new=None):
        """Edit a table's CREATE text in sqlite_master: a column's declared type, or a constraint name."""
        sql = self.conn.execute("SELECT sql FROM %s.sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE"
                                % schema, (table,)).fetchone()[0]
        if col:
            pat = r'((?:\[%s\]|"%s"|`%s`)\s+)[A-Za-z_0-9]+(?:\s*\([^)]*\))?' % ((re.escape(col),) * 3)
            sql = re.sub(pat, lambda m: m.group(1) + decl, sql, count=1, flags=re.I)
        else:
            sql = re.sub(r'CONSTRAINT \[%s\]' % re.escape(old), 'CONSTRAINT %s' % ident(new), sql, flags=re.I)
        version = self.conn.execute('PRAGMA %s.schema_version' % schema).fetchone()[0]
        self.conn.execute('PRAGMA writable_schema = ON')
        try:
            self.conn.execute("UPDATE %s.sqlite_master SET sql = ? WHERE type = 'table' AND name = ? COLLATE NOCASE"
                              % schema, (sql, table))
            self.conn.execute('PRAGMA %s.schema_version = %d' % (schema, version + 1))
        finally:
            self.conn.execute('PRAGMA writable_schema = OFF')

    # ---- session and database statements ---------------------------------------------------------------
    def do_use(self, toks):
        if len(toks) != 2 or not isname(toks[1]):
            raise syntax(toks, 2 if len(toks) > 2 else 1)
        name = self.eng.db_name(toks[1][1])
        if not name:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % toks[1][1])
        old, self.s.db = self.s.db, name
        self.out.append(('env', name, old))

    def do_set(self, toks):
        if len(toks) < 3:
            raise syntax(toks, len(toks))
        opt = toks[1][1].upper()
        if toks[1][0] == 'var':
            if toks[2] != ('op', '='):
                raise syntax(toks, 2)
            decl = self.vars.get(toks[1][1].lower(), (None, None))[0]
            self.var_value(toks[1][1])
            v = self.fetch(self.execute('SELECT ' + self.xl(toks[3:])))[0][0]
            self.vars[toks[1][1].lower()] = (decl, convert(decl, v) if decl else v)
        elif opt == 'NOCOUNT':
            self.s.nocount = kw(toks[2], 'ON')
        elif opt == 'DATEFORMAT':
            fmt = toks[2][1].lower()
            if fmt not in ('mdy', 'dmy', 'ymd', 'ydm', 'myd', 'dym'):
                raise SqlError(1005, "Line 1: Invalid parameter '%s' for SET DATEFORMAT." % toks[2][1])
            self.s.dateformat = CURRENT.dateformat = fmt
        elif opt not in SET_OPTIONS:
            raise SqlError(195, "'%s' is not a recognized SET option." % toks[1][1])

    def do_declare(self, toks):
        for item in split_top(toks[1:]):
            if not item or item[0][0] != 'var':
                raise syntax(item or toks, 0)
            k = 2 if kw(item[1] if len(item) > 1 else None, 'AS') else 1
            name = item[0][1].lower()
            if kw(item[k] if k < len(item) else None, 'TABLE'):
                if k + 1 >= len(item) or item[k + 1] != ('op', '('):
                    raise syntax(item, k + 1)
                tv = 'tv%d_%s' % (self.s.spid, name[1:])
                self.execute('DROP TABLE IF EXISTS temp.%s' % ident(tv))
                self.create_table('temp', tv, item[k + 2:match(item, k + 1)])
                self.tvars[name] = tv
                continue
            eq = item.index(('op', '=')) if ('op', '=') in item else len(item)
            decl = type_text(item[k:eq])
            v = None
            if eq < len(item):
                v = convert(decl, self.fetch(self.execute('SELECT ' + self.xl(item[eq + 1:])))[0][0])
            self.vars[name] = (decl, v)

    def do_exec(self, toks, i=1):
        if i >= len(toks) or not isname(toks[i]):
            raise syntax(toks, i)
        j = name_end(toks, i)
        proc = toks[j - 1][1]
        args = []
        for part in split_top(toks[j:]) if j < len(toks) else []:
            name = None
            if len(part) > 2 and part[0][0] == 'var' and part[1] == ('op', '='):
                name, part = part[0][1].lower(), part[2:]
            if len(part) == 1 and part[0][0] in ('str', 'id', 'qid'):
                v = None if kw(part[0], 'NULL') else part[0][1]
            elif len(part) == 1 and part[0][0] == 'var':
                v = self.var_value(part[0][1])
            elif part and part[-1][0] == 'num' and (len(part) == 1 or len(part) == 2 and part[0] == ('op', '-')):
                v = (-1 if len(part) == 2 else 1) * (float if re.search(r'[.eE]', part[-1][1]) else int)(part[-1][1])
            else:
                raise syntax(part or toks, 1 if part else len(toks))
            args.append((name, v))
        self.call(proc, args)

    def run_proc(self, proc, args):
        """An RPC call of a procedure other than sp_executesql."""
        CURRENT.error = None
        self.sync()
        self.binds, self.colmap = {}, {}
        try:
            if not self.eng.db_name(self.s.db):
                raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % self.s.db)
            self.call(proc, args)
        except SqlError as e:
            self.out.append(('error', e))
        return self.out

    def call(self, proc, args):
        def arg(n, name):
            named = [v for k, v in args if k == name]
            return named[0] if named else args[n][1] if n < len(args) and args[n][0] is None else None
        if proc.lower() == 'sp_rename':
            self.sp_rename(arg(0, '@objname'), arg(1, '@newname'), (arg(2, '@objtype') or '').upper())
        elif proc.lower() == 'sp_detach_db':
            name = self.eng.db_name(arg(0, '@dbname') or '')
            if not name:
                raise SqlError(15010, "The database '%s' does not exist. Supply a valid database name." % arg(0, '@dbname'))
            if name.lower() == self.s.db.lower() or name.lower() in SYSTEM_DBS:
                raise SqlError(3703, "Cannot detach the database '%s' because it is currently in use." % name)
            self.eng.remove_db(name, keep_file=self.eng.path(name) + '.detached')
        elif proc.lower() == 'sp_executesql':
            sub = Batch(self.eng, self.s, {k: v for k, v in args[2:] if k})
            self.out += sub.run(arg(0, '@stmt') or '')
            if self.out and self.out[-1][0] == 'error':
                raise self.out.pop()[1]
            return
        else:
            raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
        self.done()

    def sp_rename(self, old, new, objtype):
        if not old or not new:
            raise SqlError(15248, 'Either the parameter @objname is ambiguous or the claimed @objtype (%s) is wrong.' % objtype)
        parts = [p.strip('[]') for p in old.split('.')]
        if parts[0].lower() == 'dbo':
            parts = parts[1:]
        if objtype == 'COLUMN' or len(parts) == 2 and self.table_cols('main', parts[0]):
            if len(parts) != 2 or not any(c[1].lower() == parts[1].lower() for c in self.table_cols('main', parts[0]) or ()):
                raise SqlError(15248, 'Either the parameter @objname is ambiguous or the claimed @objtype (%s) is wrong.' % objtype)
            self.execute('ALTER TABLE %s RENAME COLUMN %s TO %s' % (ident(parts[0]), ident(parts[1]), ident(new)))
        elif self.table_cols('main', parts[-1]):
            if self.table_cols('main', new):
                raise SqlError(15335, "Error: The new name '%s' is already in use as a object name and would cause a "
                                      'duplicate that is not permitted.' % new)
            self.execute('ALTER TABLE %s RENAME TO %s' % (ident(parts[-1]), ident(new)))
        else:
            owner = self.conn.execute("SELECT name FROM sqlite_master WHERE type = 'table' AND sql LIKE ?",
                                      ('%%CONSTRAINT [%s]%%' % parts[-1],)).fetchone()
            if not owner:
                raise SqlError(15248, 'Either the parameter @objname is ambiguous or the claimed @objtype (%s) is wrong.' % objtype)
            self.rewrite_schema('main', owner[0], old=parts[-1], new=new)
        self.out.append(('info', 15477, 'Caution: Changing any part of an object name could break scripts and stored procedures.'))

    def disk_path(self, toks, i, verb):
        """Path after TO DISK = / FROM DISK = (backslashes read as directory separators)."""
        if not (i + 3 < len(toks) and kw(toks[i], 'TO', 'FROM') and toks[i + 1][1].upper() == 'DISK'
                and toks[i + 2] == ('op', '=') and toks[i + 3][0] in ('str', 'var')):
            raise syntax(toks, i)
        raw = toks[i + 3][1] if toks[i + 3][0] == 'str' else str(self.var_value(toks[i + 3][1]))
        path = raw.replace('\\', '/')
        if not os.path.isdir(os.path.dirname(path) or '.') or verb == 'RESTORE' and not os.path.isfile(path):
            self.out.append(('error', SqlError(3201, "Cannot open backup device '%s'. Operating system error "
                                                          '3(The system cannot find the path specified.).' % raw)))
            raise SqlError(3013, '%s DATABASE is terminating abnormally.' % verb)
        return raw, path

    def do_backup(self, toks):
        if not kw(toks[1] if len(toks) > 1 else None, 'DATABASE') or len(toks) < 3 or not isname(toks[2]):
            raise syntax(toks, 1)
        name = self.eng.db_name(toks[2][1])
        if not name:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % toks[2][1])
        raw, path = self.disk_path(toks, 3, 'BACKUP')
        dst = sqlite3.connect(path)
        try:
            self.eng.conn(name).backup(dst)
        finally:
            dst.close()
        self.out.append(('info', 3014, 'BACKUP DATABASE successfully processed.'))
        self.done()

    def do_restore(self, toks):
        if not kw(toks[1] if len(toks) > 1 else None, 'DATABASE') or len(toks) < 3 or not isname(toks[2]):
            raise syntax(toks, 1)
        name = self.eng.db_name(toks[2][1]) or toks[2][1]
        raw, path = self.disk_path(toks, 3, 'RESTORE')
        with open(path, 'rb') as f:
            if f.read(16) != b'SQLite format 3\x00':
                raise SqlError(3241, "The media family on device '%s' is incorrectly formed. SQL Server cannot process "
                                     'this media family.' % raw)
        if name.lower() == self.s.db.lower():
            raise SqlError(3102, "RESTORE cannot process database '%s' because it is in use by this session. It is "
                                 'recommended that the master database be used when performing this operation.' % name)
        if name.lower() in SYSTEM_DBS:
            raise SqlError(3108, 'To restore the master database, the server must be running in single-user mode.')
        self.eng.close_all()
        shutil.copyfile(path, self.eng.path(name))
        self.eng.register_db(name, 'SQL_Latin1_General_CP1_CI_AS')
        self.out.append(('info', 3014, 'RESTORE DATABASE successfully processed.'))
        self.done()

    def do_print(self, toks):
        self.out.append(('info', 0, str(self.fetch(self.execute('SELECT ' + self.xl(toks[1:])))[0][0])))

    def do_begin(self, toks):
        self.done()

    do_commit = do_rollback = do_begin


class Session:
    """Per-connection state."""

    def __init__(self, spid, db):
        self.spid, self.login_db = spid, db
        self.reset()

    def reset(self):
        self.db, self.dateformat, self.nocount, self.identity, self.rowcount = self.login_db, 'mdy', False, None, 0

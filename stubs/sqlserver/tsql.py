# Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in a SQLite file (test/try use only)
"""T-SQL engine: splits a batch into statements, translates each to SQLite and runs it on the SQLite file
of the session's database. Statements in another dialect are refused with SQL Server's error numbers."""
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
          'EXECUTE', 'BACKUP', 'RESTORE', 'BEGIN', 'END', 'ELSE', 'PRINT', 'TRUNCATE', 'COMMIT', 'ROLLBACK', 'WHILE',
          'RETURN'}
RESERVED = STARTS | {
    'ADD', 'ALL', 'AND', 'ANY', 'AS', 'ASC', 'BETWEEN', 'BY', 'CASCADE', 'CASE', 'CHECK', 'CLUSTERED', 'COLLATE',
    'COLUMN', 'CONSTRAINT', 'CROSS', 'DATABASE', 'DEFAULT', 'DESC', 'DISTINCT', 'ESCAPE', 'EXCEPT',
    'EXISTS', 'FOREIGN', 'FROM', 'FULL', 'FUNCTION', 'GROUP', 'HAVING', 'IDENTITY', 'IN', 'INDEX', 'INNER', 'INTERSECT',
    'INTO', 'IS', 'JOIN', 'KEY', 'LEFT', 'LIKE', 'NONCLUSTERED', 'NOT', 'NULL', 'OF', 'OFF', 'ON', 'OR', 'ORDER',
    'OUTER', 'PERCENT', 'PRIMARY', 'PROC', 'PROCEDURE', 'REFERENCES', 'RIGHT', 'SOME', 'TABLE', 'THEN', 'TO', 'TOP',
    'TRAN', 'TRANSACTION', 'UNION', 'UNIQUE', 'VALUES', 'VIEW', 'WHEN', 'WHERE', 'WITH'}
FUNCS = {'COUNT': 'count', 'MAX': 'max', 'MIN': 'min', 'SUM': 'sum', 'AVG': 'tsql_avg', 'ABS': 'abs', 'ROUND': 'round',
         'COALESCE': 'coalesce', 'NULLIF': 'nullif', 'ISNULL': 'ifnull', 'UPPER': 'upper', 'LOWER': 'lower',
         'LTRIM': 'ltrim', 'RTRIM': 'rtrim', 'REPLACE': 'replace', 'SUBSTRING': 'substr', 'GETDATE': 'tsql_getdate',
         'SCOPE_IDENTITY': 'tsql_ident'}
CMP = {'=', '<', '>', '<=', '>=', '<>', '!='}
SET_OPTIONS = {'ANSI_NULLS', 'ANSI_PADDING', 'ANSI_WARNINGS', 'ANSI_NULL_DFLT_ON', 'QUOTED_IDENTIFIER', 'ARITHABORT',
               'CONCAT_NULL_YIELDS_NULL', 'XACT_ABORT', 'TEXTSIZE', 'LANGUAGE', 'DATEFIRST', 'LOCK_TIMEOUT',
               'IMPLICIT_TRANSACTIONS', 'TRANSACTION', 'NUMERIC_ROUNDABORT', 'DEADLOCK_PRIORITY', 'ROWCOUNT'}
SYSTEM_DBS = ('master', 'tempdb', 'model', 'msdb')
SELECT, INSERT, DELETE, UPDATE = 0xC1, 0xC3, 0xC4, 0xC5       # DONE token CurCmd values
STATEMENT_ERRORS = {2627, 2601, 515, 547, 8152, 2714, 3701}    # these end the statement, not the batch


def tokenize(sql):
    toks, pos = [], 0
    while pos < len(sql):
        m = TOKEN.match(sql, pos)
        if not m:
            if sql[pos] in "'[\"" or sql[pos:pos + 2].upper() == "N'":
                raise SqlError(105, "Unclosed quotation mark after the character string '%s'." % sql[pos + 1:])
            raise SqlError(102, "Incorrect syntax near '%s'." % sql[pos])
        pos, g = m.end(), m.lastindex
        v = m.group(g)
        if g == 2:
            v = v[v.index("'") + 1:-1].replace("''", "'")
        elif g in (3, 4):
            v = v[1:-1].replace(']]', ']') if g == 3 else v[1:-1].replace('""', '"')
        if g > 1:
            toks.append((KINDS[g], v))
    return toks


def kw(t, *words):
    return t is not None and t[0] == 'id' and t[1].upper() in words


def isname(t):
    return t is not None and (t[0] == 'qid' or t[0] == 'id' and t[1].upper() not in RESERVED)


def at(toks, i):
    return toks[i] if 0 <= i < len(toks) else None


def syntax(toks, i):
    t = at(toks, i) or (toks[-1] if toks else ('', ''))
    if t[0] == 'id' and t[1].upper() in RESERVED:
        return SqlError(156, "Incorrect syntax near the keyword '%s'." % t[1])
    return SqlError(102, "Incorrect syntax near '%s'." % t[1])


def no_object(name):
    return SqlError(208, "Invalid object name '%s'." % name)


def no_db(name):
    return SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)


def match(toks, i):
    """Index of the ')' closing the '(' at i."""
    depth = 0
    for j in range(i, len(toks)):
        depth += {('op', '('): 1, ('op', ')'): -1}.get(toks[j], 0)
        if depth == 0:
            return j
    raise syntax(toks, len(toks))


def split_top(toks, sep=('op', ',')):
    parts, depth = [[]], 0
    for t in toks:
        depth += {('op', '('): 1, ('op', ')'): -1}.get(t, 0)
        if t == sep and depth == 0:
            parts.append([])
        else:
            parts[-1].append(t)
    return parts


def name_end(toks, i):
    """Index after the (multi-part, possibly db..name) name starting at i."""
    while at(toks, i) and toks[i][0] in ('id', 'qid', 'var'):
        i += 1
        if at(toks, i) != ('op', '.'):
            break
        while at(toks, i) == ('op', '.'):
            i += 1
    return i


def scan(toks, i, head):
    """End of the statement whose first keyword (head) is at i-1: a ';', or a keyword starting a statement."""
    depth = case = 0
    seen = set()
    alter_at = name_end(toks, i + 1) if head == 'ALTER' and kw(at(toks, i), 'TABLE') else -1
    for j in range(i, len(toks)):
        t = toks[j]
        depth += {('op', '('): 1, ('op', ')'): -1}.get(t, 0)
        if t == ('op', ';') and depth == 0:
            return j
        if t[0] != 'id':
            continue
        u, prev = t[1].upper(), toks[j - 1][1].upper() if toks[j - 1][0] == 'id' else ''
        if u == 'CASE':
            case += 1
        elif u == 'END' and case:
            case -= 1
        elif depth == 0 and u in STARTS and not (
                u == 'SELECT' and (prev in ('UNION', 'ALL', 'EXCEPT', 'INTERSECT')
                                   or head in ('INSERT', 'CREATE') and not seen & {'SELECT', 'VALUES'})
                or u == 'SET' and (head == 'UPDATE' and 'SET' not in seen or head == 'ALTER' or prev in ('DELETE', 'UPDATE'))
                or u in ('DELETE', 'UPDATE') and prev == 'ON'
                or u == 'IF' and prev in ('TABLE', 'DATABASE') or u == 'ROLLBACK' and prev == 'WITH'
                or u in ('ALTER', 'DROP') and j == alter_at):
            return j
        if depth == 0:
            seen.add(u)
    return len(toks)


def parse(toks, i=0, block=False):
    """Statements of a batch: ('STMT', tokens) | ('IF', cond, then, else) | ('BLOCK', [stmts])."""
    stmts = []
    while i < len(toks):
        if toks[i] == ('op', ';'):
            i += 1
        elif block and kw(toks[i], 'END'):
            return stmts, i + 1
        else:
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
        if at(toks, j) == ('op', ';') and kw(at(toks, j + 1), 'ELSE'):
            j += 1
        other = None
        if kw(at(toks, j), 'ELSE'):
            if j + 1 >= len(toks):
                raise syntax(toks, j)
            other, j = parse_stmt(toks, j + 1)
        return ('IF', cond, then, other), j
    if kw(t, 'BEGIN') and not kw(at(toks, i + 1), 'TRAN', 'TRANSACTION'):
        body, j = parse(toks, i + 1, block=True)
        return ('BLOCK', body), j
    if kw(t, 'END', 'ELSE'):
        raise syntax(toks, i)
    j = scan(toks, i + 1, t[1].upper() if t[0] == 'id' else '')
    return ('STMT', toks[i:j]), j


def q(s):
    return "'" + str(s).replace("'", "''") + "'"


def ident(name):
    return '`' + name.replace('`', '``') + '`' if ']' in name else '[' + name + ']'


def type_text(toks):
    """'decimal(38,6)' from the tokens of a type; refuses unknown types."""
    if not toks or toks[0][0] not in ('id', 'qid'):
        raise syntax(toks, 0)
    if toks[0][1].lower() not in TYPES:
        raise SqlError(243, 'Type %s is not a defined system type.' % toks[0][1])
    args = ''.join(t[1] for t in toks[2:-1]) if at(toks, 1) == ('op', '(') else ''
    return toks[0][1].lower() + ('(%s)' % args if args else '')


class Engine:
    """The databases: DIR/<name>.sqlite, listed in master's __databases table."""

    def __init__(self, datadir):
        self.dir, self.lock, self.conns = datadir, threading.RLock(), {}
        os.makedirs(datadir, exist_ok=True)
        self.conn('master', True).execute('CREATE TABLE IF NOT EXISTS __databases (name TEXT PRIMARY KEY COLLATE NOCASE,'
                                          ' database_id INTEGER, create_date TEXT, collation_name TEXT, file TEXT)')
        for name in SYSTEM_DBS:
            if not self.db_name(name):
                self.create_db(name, 'SQL_Latin1_General_CP1_CI_AS')

    def path(self, name):
        return os.path.join(self.dir, re.sub(r'[\\/:*?"<>|]', '_', name.lower()) + '.sqlite')

    @staticmethod
    def objid(db, name):
        """OBJECT_ID of a table: stable for the same database and table name."""
        return (zlib.crc32(('%s.%s' % (db, name)).lower().encode()) & 0x7fffffff) or 1

    def conn(self, name, create=False):
        c = self.conns.get(name.lower())
        if c is None:
            uri = 'file:%s?mode=%s' % (self.path(name).replace('?', '%3f').replace('#', '%23'), 'rwc' if create else 'rw')
            c = self.conns[name.lower()] = sqlite3.connect(uri, uri=True, isolation_level=None, check_same_thread=False)
            register(c, self.objid)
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
        self.conn('master').execute('INSERT OR IGNORE INTO __databases SELECT ?, coalesce(max(database_id), 0) + 1, ?, ?, ? '
                                    'FROM __databases', (name, canon(dt.datetime.now()), collation, self.path(name)))

    def remove_db(self, name, keep_as=None):
        self.close_all()
        if keep_as:
            os.replace(self.path(name), keep_as)
        elif os.path.exists(self.path(name)):
            os.remove(self.path(name))
        self.conn('master').execute('DELETE FROM __databases WHERE name = ?', (name,))


class Batch:
    """Runs one batch (or one sp_executesql call) for a session and collects its results as items:
    ('rows', cols, rows) ('done', count, curcmd) ('env', new_db, old_db) ('info', num, msg) ('error', SqlError)."""

    def __init__(self, eng, sess, params=None):
        self.eng, self.s, self.out, self.tvars, self.first = eng, sess, [], {}, True
        self.vars = {k.lower(): (None, v) for k, v in (params or {}).items()}

    def run(self, sql, call=None):
        """Runs a batch (sql) or an RPC call of a procedure (call = (name, [(param name, value)]))."""
        CURRENT.error = None
        CURRENT.dateformat, CURRENT.identity = self.s.dateformat, self.s.identity
        try:
            if not self.eng.db_name(self.s.db):
                raise no_db(self.s.db)
            if call:
                self.binds, self.colmap = {}, {}
                self.call(*call)
            for st in parse(tokenize(sql))[0] if sql else []:
                try:
                    self.stmt(st)
                except SqlError as e:
                    if e.num not in STATEMENT_ERRORS:
                        raise
                    self.out.append(('error', e))
                self.first = False
        except SqlError as e:
            self.out.append(('error', e))
        except Exception as e:          # a statement the stand-in cannot handle: an error, not a dropped link
            self.out.append(('error', SqlError(50000, 'The SQL Server stand-in could not run this: %r' % e)))
        finally:
            for tv in self.tvars.values():
                self.conn.execute('DROP TABLE IF EXISTS temp.%s' % ident(tv))
        return self.out

    @property
    def conn(self):
        return self.eng.conn(self.s.db)

    def done(self, count=None, cmd=0):
        self.out.append(('done', None if self.s.nocount else count, cmd))

    # ---- running SQLite ------------------------------------------------------------------------------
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

    def scalar(self, toks):
        return self.fetch(self.execute('SELECT ' + self.xl(toks)))[0][0]

    @staticmethod
    def sqlite_error(e):
        """SQL Server's error for what SQLite reported."""
        if getattr(CURRENT, 'error', None):
            return CURRENT.error
        for pat, num, fmt in (
                (r'no such table: (?:\w+\.)?(.+)', 208, "Invalid object name '%s'."),
                (r'no such column: (?:.+\.)?(.+)', 207, "Invalid column name '%s'."),
                (r'table (?:\S+\.)?["\[]?([^"\] ]+)["\]]? already exists', 2714, "There is already an object named '%s' in the database."),
                (r'(?:UNIQUE|PRIMARY KEY) constraint failed: (\w+)', 2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.%s'."),
                (r'NOT NULL constraint failed: (.+)', 515, "Cannot insert the value NULL into column '%s'; column does not allow nulls. INSERT fails."),
                (r'(\d+ values for \d+ columns)', 213, 'Column name or number of supplied values does not match table definition.'),
                (r'near "(.*)": syntax error', 102, "Incorrect syntax near '%s'."),
                (r'(incomplete input)', 102, 'Incorrect syntax near the end of the statement.'),
                (r'unknown database (.+)', 208, "Invalid object name '%s'."),
                (r'duplicate column name: (.+)', 2705, "Column names in each table must be unique. Column name '%s' is specified more than once."),
                (r'ambiguous column name: (.+)', 209, "Ambiguous column name '%s'."),
                (r'(Cannot add a NOT NULL column)', 4901, 'ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified.')):
            m = re.search(pat, str(e))
            if m:
                return SqlError(num, fmt % m.group(1) if '%s' in fmt else fmt)
        return SqlError(50000, str(e))

    def bind(self, v):
        if isinstance(v, dt.datetime):
            v = canon(v)
        elif isinstance(v, decimal.Decimal):
            v = int(v) if v == v.to_integral_value() else float(v)
        self.binds['b%d' % len(self.binds)] = int(v) if isinstance(v, bool) else v
        return ':b%d' % (len(self.binds) - 1)

    def table_cols(self, schema, table):
        """PRAGMA table_info rows (cid, name, declared type, notnull, default, pk), or None."""
        return self.conn.execute('PRAGMA %s.table_info(%s)' % (schema, ident(table))).fetchall() or None

    def note_table(self, schema, table):
        for c in self.table_cols(schema, table) or ():
            self.colmap.setdefault(c[1].lower(), c[2])

    def schema_for(self, db):
        """SQLite schema name of a database for three-part names (attached on first use)."""
        if db.lower() == self.s.db.lower():
            return 'main'
        real = self.eng.db_name(db)
        if not real:
            raise no_db(db)
        alias = 'db_' + re.sub(r'\W', '_', real.lower())
        attached = [r[1] for r in self.conn.execute('PRAGMA database_list')]
        if alias not in attached:
            for a in attached if len(attached) > 8 else ():
                if a.startswith('db_'):
                    self.conn.execute('DETACH DATABASE [%s]' % a)
            self.conn.execute('ATTACH DATABASE ? AS [%s]' % alias, (self.eng.path(real),))
        return alias

    # ---- statements --------------------------------------------------------------------------------------
    def stmt(self, st):
        self.binds, self.colmap = {}, {}
        if st[0] == 'IF':
            self.prepare(st[1])
            branch = st[2] if self.scalar([('id', 'CASE'), ('id', 'WHEN')] + st[1] + [('id', 'THEN'), ('num', '1'), ('id', 'ELSE'), ('num', '0'), ('id', 'END')]) else st[3]
            return branch and self.stmt(branch)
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
        elif self.first and toks[0][0] in ('id', 'qid') and head not in RESERVED:   # a procedure name alone = EXEC
            self.do_exec(toks, 0)
        else:
            raise syntax(toks, 0)

    def prepare(self, toks):
        """Declared column types of the tables the statement names (typing literals and results)."""
        names = {r[0].lower(): r[0] for r in self.conn.execute("SELECT name FROM sqlite_master WHERE type = 'table'")}
        for k, v in toks:
            if k in ('id', 'qid') and v.lower() in names:
                self.note_table('main', names[v.lower()])

    def table_ref(self, toks, i, create=False):
        """(schema, table, shown name, next index) of the table named at toks[i]."""
        t = at(toks, i)
        if t and t[0] == 'var':
            if t[1].lower() not in self.tvars:
                raise SqlError(1087, 'Must declare the table variable "%s".' % t[1])
            self.note_table('temp', self.tvars[t[1].lower()])
            return 'temp', self.tvars[t[1].lower()], t[1], i + 1
        if not isname(t):
            raise syntax(toks, i)
        j = name_end(toks, i)
        parts = [x[1] for x in toks[i:j] if x != ('op', '.')]
        dots = toks[i:j].count(('op', '.'))
        shown = '.'.join(parts)
        if dots == 0 or dots == 1 and parts[0].lower() == 'dbo':
            schema = 'main'
        elif dots == 2 and (len(parts) == 2 or parts[1].lower() == 'dbo'):
            schema = self.schema_for(parts[0])
        elif create and dots == 1:
            raise SqlError(2760, 'The specified schema name "%s" either does not exist or you do not have permission '
                                 'to use it.' % parts[0])
        else:
            raise no_object(shown)
        if parts[-1].lower().startswith(('sqlite_', '__')):
            raise no_object(shown)
        return schema, parts[-1], shown, j

    def table(self, toks, i):
        """An existing table: (schema, table, columns, next index)."""
        schema, table, shown, j = self.table_ref(toks, i)
        cols = self.table_cols(schema, table)
        if not cols:
            raise no_object(shown)
        self.note_table(schema, table)
        return schema, table, cols, j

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
            cols.append((name if re.match(r'^[^\W\d][\w@#$ ]*$', name) else '', typ))
        self.out.append(('rows', cols, rows))

    @staticmethod
    def coltype(decl, vals, name):
        """TDS type of a result column, from the declared type of the column it names, else from the values:
        ('int', size) ('bit',) ('float', size) ('decimal', p, s) ('datetime',) ('nvarchar', max) ('varbinary', max)."""
        nn = [v for v in vals if v is not None]
        strs, ints = all(isinstance(v, str) for v in nn), all(isinstance(v, int) for v in nn)
        nums = all(isinstance(v, (int, float)) for v in nn)
        base, args = parse_decl(decl) if decl else ('', [])
        if re.match(r'tsql_ident\s*\(', name):
            return ('decimal', 38, 0)
        if base in INTS and ints:
            big = any(not -2**31 <= v < 2**31 for v in nn)
            return ('int', 8 if big else {'tinyint': 1, 'smallint': 2, 'int': 4}.get(base, 8))
        if base == 'bit' and all(v in (0, 1) for v in nn):
            return ('bit',)
        if base in ('float', 'real') and nums:
            return ('float', 8 if base == 'float' else 4)
        if base in NUMS and nums:
            p, s = (19, 4) if 'money' in base else (int(args[0]) if args else 18, int(args[1]) if len(args) > 1 else 0)
            if all(abs(v) < 10 ** (p - s) for v in nn):
                return ('decimal', p, s)
        if base in DATES and strs:
            try:
                [to_datetime(v) for v in nn]
                return ('datetime',)
            except SqlError:
                pass
        if base in BINS and all(isinstance(v, bytes) for v in nn):
            return ('varbinary', any(len(v) > 8000 for v in nn))
        if base not in CHARS or not strs:
            if not nn or nums:
                return ('int', 8 if any(not -2**31 <= v < 2**31 for v in nn) else 4) if ints else ('float', 8)
            if all(isinstance(v, bytes) for v in nn):
                return ('varbinary', any(len(v) > 8000 for v in nn))
            if strs and all(CANON_RE.match(v) for v in nn):
                return ('datetime',)
        return ('nvarchar', any(len(str(v)) > 4000 for v in nn))

    def value_sql(self, toks, decl):
        """SQL for a value stored into a column of type decl, converted as SQL Server converts it."""
        if len(toks) == 1 and kw(toks[0], 'NULL'):
            return 'NULL'
        lit = None
        if toks and toks[-1][0] in ('str', 'num') and (len(toks) == 1 or len(toks) == 2 and toks[0] == ('op', '-')):
            v = toks[-1][1]
            lit = v if toks[-1][0] == 'str' else float(v) if re.search(r'[.eE]', v) or len(v) > 18 else int(v)
            lit = -lit if len(toks) == 2 else lit
        elif len(toks) == 1 and toks[0][0] == 'var' and toks[0][1].lower() in self.vars:
            lit = self.var_value(toks[0][1])
            if lit is None:
                return 'NULL'
        if lit is not None:
            return self.bind(convert(decl, lit, literal=True) if decl else lit)
        return 'tsql_val(%s, %s)' % (q(decl), self.xl(toks)) if decl else self.xl(toks)

    def do_insert(self, toks):
        schema, table, cols, i = self.table(toks, 2 if kw(at(toks, 1), 'INTO') else 1)
        decl, real = {c[1].lower(): c[2] for c in cols}, {c[1].lower(): c[1] for c in cols}
        idcol = next((c[1] for c in cols if c[5] and c[2].upper() == 'INTEGER'), None)
        target = None
        if at(toks, i) == ('op', '(') and not kw(at(toks, i + 1), 'SELECT'):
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
                                        'IDENTITY_INSERT is set to OFF.' % table)
                target.append(real[c])
            i = j + 1
        explicit, target = target is not None, target or [c[1] for c in cols if c[1] != idcol]
        returning, into = [], None
        if kw(at(toks, i), 'OUTPUT'):
            j = i + 1
            while j < len(toks) and not kw(toks[j], 'INTO', 'VALUES', 'SELECT', 'DEFAULT'):
                j = match(toks, j) + 1 if toks[j] == ('op', '(') else j + 1
            for item in split_top(toks[i + 1:j]):
                returning.append(self.xl(item[2:] if kw(item[0], 'INSERTED') and at(item, 1) == ('op', '.') else item))
            i = j
            if kw(at(toks, i), 'INTO'):
                into = self.table_ref(toks, i + 1)
                i = match(toks, into[3]) + 1 if at(toks, into[3]) == ('op', '(') else into[3]
        if kw(at(toks, i), 'VALUES'):
            rows, j = [], i + 1
            while True:
                if at(toks, j) != ('op', '('):
                    raise syntax(toks, j)
                k = match(toks, j)
                vals = split_top(toks[j + 1:k])
                if len(vals) != len(target) or not vals[0]:
                    if explicit:
                        fewer = len(vals) < len(target)
                        raise SqlError(109 if fewer else 110, 'There are %s columns in the INSERT statement than values '
                                       'specified in the VALUES clause.' % ('more' if fewer else 'fewer'))
                    raise SqlError(213, 'Column name or number of supplied values does not match table definition.')
                rows.append(vals)
                j = k + 2
                if at(toks, k + 1) != ('op', ','):
                    break
            if k + 1 < len(toks):
                raise syntax(toks, k + 1)
            # IDENTITY(0, 1): SQLite numbers from 1, so the first rows get the seed explicitly
            seq = self.conn.execute('SELECT seq FROM %s.sqlite_sequence WHERE name = ?' % schema, (table,)).fetchone() if idcol else None
            seq = seq[0] if seq and seq[0] < 0 else None
            src = 'VALUES ' + ', '.join('(%s)' % ', '.join(([self.bind(seq + 1 + r)] if seq is not None else []) + [
                self.value_sql(v, decl[c.lower()]) for v, c in zip(vals, target)]) for r, vals in enumerate(rows))
            target = ([idcol] if seq is not None else []) + target
        elif kw(at(toks, i), 'SELECT') or at(toks, i) == ('op', '('):
            src = self.xl(toks[i:])
        elif kw(at(toks, i), 'DEFAULT') and kw(at(toks, i + 1), 'VALUES') and i + 2 == len(toks):
            src, target = 'DEFAULT VALUES', []
        else:
            raise syntax(toks, i)
        cur = self.execute('INSERT INTO %s.%s %s%s%s' % (
            schema, ident(table), '(%s) ' % ', '.join(map(ident, target)) if target else '', src,
            ' RETURNING ' + ', '.join(returning) if returning else ''))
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
        schema, table, cols, i = self.table(toks, 1)
        decl = {c[1].lower(): c[2] for c in cols}
        if not kw(at(toks, i), 'SET'):
            raise syntax(toks, i)
        j, depth = i + 1, 0
        while j < len(toks) and not (depth == 0 and kw(toks[j], 'WHERE', 'FROM', 'OUTPUT')):
            depth += {('op', '('): 1, ('op', ')'): -1}.get(toks[j], 0)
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
        if kw(at(toks, 1), 'TOP'):
            k = match(toks, 2) if at(toks, 2) == ('op', '(') else 2
            top, i = self.xl(toks[3:k] if k > 2 else toks[2:3]), k + 1
        schema, table, cols, i = self.table(toks, i + 1 if kw(at(toks, i), 'FROM') else i)
        if i < len(toks) and not kw(toks[i], 'WHERE'):
            raise syntax(toks, i)
        where, name = self.xl(toks[i:]), '%s.%s' % (schema, ident(table))
        if top:
            where = 'WHERE rowid IN (SELECT rowid FROM %s %s LIMIT %s)' % (name, where, top)
        self.done(self.execute('DELETE FROM %s %s' % (name, where)).rowcount, DELETE)

    # ---- expressions ----------------------------------------------------------------------------------
    def var_value(self, name):
        if name.lower() not in self.vars:
            raise SqlError(137, 'Must declare the scalar variable "%s".' % name)
        return self.vars[name.lower()][1]

    def ctx_decl(self, toks, i):
        """Declared type of the column the literal at toks[i] is compared with (col op lit, lit op col, BETWEEN)."""
        p1, p2, n1, n2 = at(toks, i - 1), at(toks, i - 2), at(toks, i + 1), at(toks, i + 2)
        name = None
        if p1 and p1[0] == 'op' and p1[1] in CMP and isname(p2) or kw(p1, 'BETWEEN') and isname(p2):
            name = p2[1]
        elif n1 and n1[0] == 'op' and n1[1] in CMP and isname(n2) and at(toks, i + 3) not in (('op', '.'), ('op', '(')):
            name = n2[1]
        elif kw(p1, 'AND') and kw(at(toks, i - 3), 'BETWEEN') and isname(at(toks, i - 4)):
            name = toks[i - 4][1]
        return self.colmap.get(name.lower()) if name else None

    def xl(self, toks):
        """T-SQL expression or query tokens -> SQLite text."""
        out, limits, depth, i, n = [], [], 0, 0, len(toks)
        while i < n:
            k, v = toks[i]
            u, nx, prev = v.upper() if k == 'id' else '', at(toks, i + 1) or ('', ''), at(toks, i - 1) or ('', '')
            if k == 'op':
                depth += {'(': 1, ')': -1}.get(v, 0)
                while v == ')' and limits and limits[-1][0] > depth:       # TOP n of a subquery ends here
                    out.append('LIMIT ' + limits.pop()[1])
                out.append('||' if v == '+' and (prev[0] == 'str' or nx[0] == 'str') else v)
            elif k == 'str' or k == 'var' and v[:2] != '@@' and v.lower() not in self.tvars:
                if k == 'str' and kw(prev, 'FROM', 'JOIN', 'INTO', 'UPDATE', 'TABLE'):     # 'name' is no table name
                    raise syntax(toks, i)
                val = v if k == 'str' else self.var_value(v)
                d = self.ctx_decl(toks, i)
                if d and parse_decl(d)[0] in DATES | {'bit'}:
                    val = convert(d, val, literal=True)
                if kw(prev, 'LIKE') and isinstance(val, str) and '[' in val and not kw(nx, 'ESCAPE'):
                    out.append(q(re.sub(r'\[(.)\]', lambda m: '\\' * (m.group(1) in '%_\\') + m.group(1),
                                        val.replace('\\', '\\\\'))) + " ESCAPE '\\'")
                else:
                    out.append(self.bind(val) if k == 'var' else q(val) if isinstance(val, str) else str(val))
            elif k == 'var':
                special = {'@@IDENTITY': 'tsql_ident()', '@@SPID': str(self.s.spid), '@@VERSION': q('Microsoft SQL Server')}
                if v.lower() in self.tvars:
                    self.note_table('temp', self.tvars[v.lower()])
                    out.append('temp.' + ident(self.tvars[v.lower()]))
                elif v.upper() in special:
                    out.append(special[v.upper()])
                else:
                    raise SqlError(137, 'Must declare the scalar variable "%s".' % v)
            elif k == 'num' and parse_decl(self.ctx_decl(toks, i))[0] in DATES:   # a number compared with a datetime
                out.append(q(convert(self.ctx_decl(toks, i), float(v) if re.search(r'[.eE]', v) else int(v))))
            elif k in ('num', 'bin'):
                out.append(v if k == 'num' else "X'%s'" % v[2:].rjust(len(v) - 1 & ~1, '0'))
            elif u == 'SELECT':
                out.append('SELECT')
                if kw(nx, 'DISTINCT', 'ALL'):
                    out.append(nx[1].upper())
                    i += 1
                if kw(at(toks, i + 1), 'TOP'):                                # TOP n / TOP (n) -> LIMIT n
                    j = match(toks, i + 2) if at(toks, i + 2) == ('op', '(') else i + 2
                    limits.append((depth, self.xl(toks[i + 3:j] if j > i + 2 else toks[j:j + 1])))
                    i = j
                    if kw(at(toks, i + 1), 'PERCENT', 'WITH'):
                        raise syntax(toks, i + 1)
            elif k == 'id' and nx == ('op', '(') and u not in RESERVED:
                i = self.function(toks, i, out)
            elif u in ('ALL', 'ANY', 'SOME') and nx == ('op', '(') and prev[1] in ('<', '>', '<=', '>=') \
                    and kw(at(toks, i + 2), 'SELECT'):                       # x >= ALL(SELECT c ...) -> x >= (SELECT MAX(c) ...)
                j = match(toks, i + 1)
                frm = next(p for p in range(i + 3, j + 1) if p == j or kw(toks[p], 'FROM'))
                agg = 'MAX' if (prev[1][0] == '>') == (u == 'ALL') else 'MIN'
                out.append(self.xl([('op', '('), toks[i + 2], ('id', agg), ('op', '(')] + toks[i + 3:frm]
                                   + [('op', ')')] + toks[frm:j + 1]))
                i = j
            elif k == 'id' and u in RESERVED:
                if u in ('TOP', 'TABLE', 'DATABASE') or u == 'EXISTS' and (kw(prev, 'SELECT') or prev == ('op', ',')):
                    raise syntax(toks, i)
                out.append('COLLATE ' + ('BINARY' if '_CS' in nx[1].upper() else 'NOCASE') if u == 'COLLATE' else u)
                i += u == 'COLLATE'
            else:
                i = self.name(toks, i, out) - 1
            i += 1
        out += ['LIMIT ' + lim for _, lim in reversed(limits)]
        return ' '.join(out)

    def function(self, toks, i, out):
        """Translates the call at toks[i]; returns the index of its last token consumed."""
        u, j = toks[i][1].upper(), match(toks, i + 1)
        args = split_top(toks[i + 2:j])
        if u == 'CAST':
            inner = toks[i + 2:j]
            pos = [p for p, t in enumerate(inner) if kw(t, 'AS')]
            if not pos:
                raise syntax(inner, len(inner))
            out.append('tsql_convert(%s, %s, NULL)' % (q(type_text(inner[pos[-1] + 1:])), self.xl(inner[:pos[-1]])))
        elif u == 'CONVERT':
            if len(args) < 2:
                raise SqlError(189, 'The convert function requires 2 to 3 arguments.')
            out.append('tsql_convert(%s, %s, %s)' % (q(type_text(args[0])), self.xl(args[1]),
                                                     self.xl(args[2]) if len(args) > 2 else 'NULL'))
        elif u in ('DATEADD', 'DATEPART'):
            if not args[0] or args[0][0][0] not in ('id', 'qid', 'str'):
                raise syntax(toks, i + 2)
            out.append('tsql_%s(%s)' % (u.lower(), ', '.join([q(args[0][0][1])] + [self.xl(a) for a in args[1:]])))
        elif u in ('YEAR', 'MONTH', 'DAY'):                                # int: YEAR(d) = '2026' converts '2026'
            out.append('CAST(tsql_datepart(%s, %s) AS INTEGER)' % (q(u.lower()), self.xl(args[0])))
        elif u == 'OBJECT_ID':
            schema, db, arg = 'main', self.s.db, args[0]
            if len(arg) == 1 and arg[0][0] == 'str':
                parts = [p.strip('[]') for p in arg[0][1].split('.')]
                if len(parts) == 3 and parts[0]:
                    schema, db = self.schema_for(parts[0]), parts[0]
                arg = [('str', parts[-1] if len(parts) == 1 or parts[-2].lower() in ('dbo', '') else '\0')]
            out.append("(SELECT tsql_objid(%s, name) FROM %s.sqlite_master WHERE type = 'table' AND name = "
                       'tsql_objname(%s) COLLATE NOCASE)' % (q(db), schema, self.xl(arg)))
        elif u == 'DB_NAME':
            out.append(q(self.s.db))
        elif u in FUNCS:
            out.append(FUNCS[u])
            return i
        else:
            raise SqlError(195, "'%s' is not a recognized built-in function name." % toks[i][1])
        return j

    def name(self, toks, i, out):
        """Translates the (multi-part) name at toks[i]; returns the index after it."""
        j = name_end(toks, i)
        if at(toks, j) == ('op', '*'):                                       # alias.*
            j -= 1
        parts = ''.join('\0' if t == ('op', '.') else t[1].replace('\0', '') for t in toks[i:j]).split('\0')
        low, shown = [x.lower() for x in parts], '.'.join(parts)
        prev = toks[i - 1][1].upper() if i and toks[i - 1][0] == 'id' else ''
        if len(parts) == 1 and toks[i][0] == 'id':
            u = parts[0].upper()
            if u in ('AUTOINCREMENT', 'AUTO_INCREMENT', 'LIMIT', 'RETURNING', 'OFFSET'):
                raise syntax(toks, i)
            if u in ('TRUE', 'FALSE'):
                raise SqlError(207, "Invalid column name '%s'." % parts[0])
        if low[-1] in ('sysobjects', 'syscolumns', 'sysdatabases') and prev in ('FROM', 'JOIN') and (
                len(parts) == 1 or len(parts) <= 3 and low[-2] in ('', 'dbo')):
            return self.catalog(low[-1], parts[0] if len(parts) == 3 else self.s.db, parts[-1], toks, j, out)
        if len(parts) in (2, 3) and low[-2] in ('sys', 'information_schema'):
            return self.catalog('.'.join(low[-2:]), parts[0] if len(parts) == 3 else self.s.db, parts[-1], toks, j, out)
        if any(x.startswith(('sqlite_', '__', 'pragma_')) for x in low):
            raise no_object(shown)
        if len(parts) == 1 or len(parts) == 2 and low[0] == 'dbo':
            out.append(ident(parts[-1]))
        elif len(parts) == 2 and prev not in ('FROM', 'JOIN', 'INTO', 'UPDATE', 'TABLE'):
            out.append('%s.%s' % (ident(parts[0]), ident(parts[1])))
        elif len(parts) == 3 and low[1] in ('', 'dbo') and parts[0]:
            schema = self.schema_for(parts[0])
            self.note_table(schema, parts[2])
            out.append('%s.%s' % (schema, ident(parts[2])))
        else:
            raise no_object(shown)
        return j

    def catalog(self, key, db, alias, toks, j, out):
        """A system view (sysobjects, syscolumns, sys.tables, sys.objects, INFORMATION_SCHEMA.TABLES/COLUMNS,
        sys.databases, sysdatabases) as a subquery over the database's SQLite schema or master's list."""
        if key in ('sys.databases', 'sysdatabases', 'sys.sysdatabases'):
            sql = ("SELECT name COLLATE NOCASE AS name, database_id, database_id AS dbid, create_date, create_date AS "
                   "crdate, collation_name, 0 AS state, 'ONLINE' COLLATE NOCASE AS state_desc, file AS filename "
                   'FROM %s.__databases' % self.schema_for('master'))
        else:
            s, d = self.schema_for(db), q(self.eng.db_name(db) or db)
            tables = ("(SELECT name FROM %s.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%%' ESCAPE '!' "
                      "AND name NOT LIKE '!_!_%%' ESCAPE '!') t" % s)
            objid, cols, nc = 'tsql_objid(%s, t.name)' % d, '%s, pragma_table_info(t.name, %s) p' % (tables, q(s)), 'COLLATE NOCASE'
            sysobjects = "SELECT t.name %s AS name, %s AS id, 'U' %s AS xtype, 'U' %s AS type, 1 AS uid FROM %s" % (nc, objid, nc, nc, tables)
            systables = ("SELECT t.name %s AS name, %s AS object_id, 1 AS schema_id, 'U' %s AS type, 'USER_TABLE' AS type_desc "
                         'FROM %s' % (nc, objid, nc, tables))
            syscolumns = ('SELECT p.name %s AS name, %s AS id, p.cid + 1 AS colid, tsql_typelen(p.type) AS length, '
                          '1 - p."notnull" AS isnullable FROM %s' % (nc, objid, cols))
            sql = {'sysobjects': sysobjects, 'sys.sysobjects': sysobjects, 'syscolumns': syscolumns,
                   'sys.syscolumns': syscolumns, 'sys.tables': systables, 'sys.objects': systables,
                   'information_schema.tables': "SELECT %s %s AS TABLE_CATALOG, 'dbo' %s AS TABLE_SCHEMA, t.name %s AS "
                                                "TABLE_NAME, 'BASE TABLE' %s AS TABLE_TYPE FROM %s" % (d, nc, nc, nc, nc, tables),
                   'information_schema.columns': (
                       "SELECT %s %s AS TABLE_CATALOG, 'dbo' %s AS TABLE_SCHEMA, t.name %s AS TABLE_NAME, p.name %s AS "
                       'COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p."notnull" '
                       "OR p.pk THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, tsql_basetype(p.type) %s AS DATA_TYPE, "
                       'tsql_typelen(p.type) AS CHARACTER_MAXIMUM_LENGTH, tsql_precision(p.type) AS NUMERIC_PRECISION, '
                       'tsql_scale(p.type) AS NUMERIC_SCALE FROM %s' % (d, nc, nc, nc, nc, nc, cols))}.get(key)
            if not sql:
                raise no_object(key)
        has_alias = kw(at(toks, j), 'AS') or isname(at(toks, j))
        out.append('(%s)%s' % (sql, '' if has_alias else ' AS ' + ident(alias)))
        return j

    # ---- DDL ---------------------------------------------------------------------------------------------
    def do_create(self, toks):
        if kw(at(toks, 1), 'DATABASE') and isname(at(toks, 2)):
            if self.eng.db_name(toks[2][1]):
                raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % toks[2][1])
            self.eng.create_db(toks[2][1], toks[4][1] if kw(at(toks, 3), 'COLLATE') and at(toks, 4) else
                               'SQL_Latin1_General_CP1_CI_AS')
        elif kw(at(toks, 1), 'TABLE') and not kw(at(toks, 2), 'IF'):
            schema, table, shown, i = self.table_ref(toks, 2, create=True)
            if at(toks, i) != ('op', '('):
                raise syntax(toks, i)
            self.skip_options(toks, match(toks, i) + 1)
            self.create_table(schema, table, toks[i + 1:match(toks, i)])
        else:
            raise syntax(toks, 2 if kw(at(toks, 1), 'TABLE', 'DATABASE') else 1)
        self.done()

    @staticmethod
    def skip_options(toks, i, strict=True):
        """Skips ON [PRIMARY], TEXTIMAGE_ON [PRIMARY] and WITH (...) storage options."""
        while i < len(toks):
            if kw(toks[i], 'ON') and isname(at(toks, i + 1)) or toks[i][1].upper() == 'TEXTIMAGE_ON':
                i += 2
            elif kw(toks[i], 'WITH') and at(toks, i + 1) == ('op', '('):
                i = match(toks, i + 1) + 1
            elif strict:
                raise syntax(toks, i)
            else:
                break
        return i

    def create_table(self, schema, table, body):
        defs, pk, uniques, idcol = [], None, [], None
        elems = split_top(body)
        if len(elems) > 1 and not elems[-1]:            # SQL Server accepts a trailing comma
            elems.pop()
        for n, e in enumerate(elems):
            if not e:
                raise syntax(body, len(body))
            if not kw(e[0], 'CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK'):
                d = self.coldef(e, n + 1, table)
                idcol = d if d['identity'] else idcol
                pk = (d['pkname'], d['pk'] if d['pk'] is not True else [d['name']]) if d['pk'] else pk
                defs.append(d)
                continue
            cname, k = (e[1][1], 2) if kw(e[0], 'CONSTRAINT') else (None, 0)
            if kw(at(e, k), 'PRIMARY', 'UNIQUE'):
                ispk = kw(e[k], 'PRIMARY')
                k += 2 if ispk else 1
                k += kw(at(e, k), 'CLUSTERED', 'NONCLUSTERED')
                if at(e, k) != ('op', '('):
                    raise syntax(e, k)
                cols = [p[0][1] for p in split_top(e[k + 1:match(e, k)])]
                self.skip_options(e, match(e, k) + 1)
                if ispk:
                    pk = (cname, cols)
                else:
                    uniques.append(cols)
            elif kw(at(e, k), 'FOREIGN'):
                self.check_reference(e, next(p for p, t in enumerate(e + [('id', 'REFERENCES')]) if kw(t, 'REFERENCES')), cname, table)
            elif not kw(at(e, k), 'CHECK'):
                raise syntax(e, k)
        names = [d['name'].lower() for d in defs]
        pkcols = [c.lower() for c in pk[1]] if pk else []
        for c in pkcols:
            if c not in names:
                raise SqlError(1911, "Column name '%s' does not exist in the target table or view." % c)
        if idcol and pkcols == [idcol['name'].lower()]:
            idcol['pkname'] = pk[0]
        elif pk and idcol:
            uniques.append(pk[1])
        sql = ['%s INTEGER %sPRIMARY KEY AUTOINCREMENT' % (ident(d['name']), 'CONSTRAINT %s ' % ident(d['pkname']) if d['pkname'] else '')
               if d is idcol else d['sql'] + (' NOT NULL' if d['name'].lower() in pkcols else '') for d in defs]
        if pk and not idcol:
            sql.append('%sPRIMARY KEY (%s)' % ('CONSTRAINT %s ' % ident(pk[0]) if pk[0] else '', ', '.join(map(ident, pk[1]))))
        sql += ['UNIQUE (%s)' % ', '.join(map(ident, u)) for u in uniques]
        self.execute('CREATE TABLE %s.%s (%s)' % (schema, ident(table), ', '.join(sql)))
        if idcol and idcol['identity'][0] != 1:      # SQL Server numbers from the seed
            self.execute('INSERT INTO %s.sqlite_sequence (name, seq) VALUES (?, ?)' % schema, (table, idcol['identity'][0] - 1))

    def check_reference(self, e, ref, cname, table):
        s, t, shown, _ = self.table_ref(e, ref + 1)
        if not self.table_cols(s, t) and t.lower() != table.lower():
            raise SqlError(1767, "Foreign key '%s' references invalid table '%s'." % (cname or '', shown))

    def coldef(self, e, n, table):
        """A column definition -> dict(name, sql, identity=(seed, step) or None, pk=True or [cols], pkname)."""
        if not isname(e[0]):
            raise syntax(e, 0)
        name = e[0][1]
        if not at(e, 1) or e[1][0] not in ('id', 'qid'):
            raise SqlError(173, "The definition for column '%s' must include a data type." % name)
        base = e[1][1].lower()
        if base not in TYPES:
            raise SqlError(2715, 'Column, parameter, or variable #%d: Cannot find data type %s.' % (n, e[1][1]))
        base, k, args = base.replace('integer', 'int'), 2, []
        if at(e, 2) == ('op', '('):
            args = [''.join(t[1] for t in p).lower().replace('max', '-1') for p in split_top(e[3:match(e, 2)])]
            k = match(e, 2) + 1
        if not args and base in ('char', 'varchar', 'nchar', 'nvarchar', 'binary', 'varbinary'):
            args = ['1']
        limit = 4000 if base[0] == 'n' else 8000
        if args and base in CHARS | BINS and args[0] != '-1' and int(args[0]) > limit:
            raise SqlError(131, "The size (%s) given to the column '%s' exceeds the maximum allowed for any data type "
                                '(%d).' % (args[0], name, limit))
        d = {'name': name, 'identity': None, 'pk': False, 'pkname': None}
        parts, collate, cname = [ident(name), base + ('(%s)' % ','.join(args) if args else '')], 'NOCASE', None
        while k < len(e):
            t, t1 = e[k], at(e, k + 1)
            if kw(t, 'IDENTITY'):
                d['identity'], k = (1, 1), k + 1
                if at(e, k) == ('op', '('):
                    d['identity'] = tuple(int(''.join(x[1] for x in p)) for p in split_top(e[k + 1:match(e, k)]))
                    k = match(e, k) + 1
            elif kw(t, 'NOT') and kw(t1, 'NULL'):
                parts.append('NOT NULL')
                k += 2
            elif kw(t, 'CONSTRAINT') and t1:
                cname, k = t1[1], k + 2
            elif kw(t, 'DEFAULT') and t1:
                m = match(e, k + 1) + 1 if t1 == ('op', '(') else k + 3 if t1 == ('op', '-') else \
                    match(e, k + 2) + 1 if at(e, k + 2) == ('op', '(') else k + 2
                expr = e[k + 1:m]
                while len(expr) > 2 and expr[0] == ('op', '(') and match(expr, 0) == len(expr) - 1:
                    expr = expr[1:-1]
                simple = expr[-1][0] in ('num', 'str') and len(expr) <= 2      # a constant (ALTER TABLE ADD wants one)
                parts.append('DEFAULT ' + (self.xl(expr) if simple else '(%s)' % self.xl(expr)))
                k = m
            elif kw(t, 'PRIMARY') and kw(t1, 'KEY'):
                d['pk'], d['pkname'] = True, cname
                k += 2 + kw(at(e, k + 2), 'CLUSTERED', 'NONCLUSTERED')
                if at(e, k) == ('op', '('):               # a table constraint written without its comma
                    d['pk'], k = [p[0][1] for p in split_top(e[k + 1:match(e, k)])], match(e, k) + 1
            elif kw(t, 'REFERENCES'):
                self.check_reference(e, k, cname, table)
                k = name_end(e, k + 1)
                k = match(e, k) + 1 if at(e, k) == ('op', '(') else k
                while kw(at(e, k), 'ON') and kw(at(e, k + 1), 'DELETE', 'UPDATE'):
                    k += 4 if kw(at(e, k + 2), 'NO', 'SET') else 3
            elif kw(t, 'CHECK') and t1 == ('op', '('):
                k = match(e, k + 1) + 1
            elif kw(t, 'COLLATE') and t1:
                collate, k = 'BINARY' if '_CS' in t1[1].upper() else 'NOCASE', k + 2
            elif kw(t, 'NULL', 'CLUSTERED', 'NONCLUSTERED', 'ASC', 'DESC', 'UNIQUE') or t[1].upper() == 'ROWGUIDCOL':
                parts += ['UNIQUE'] if kw(t, 'UNIQUE') else []
                k += 1
            elif self.skip_options(e, k, strict=False) > k:
                k = self.skip_options(e, k, strict=False)
            else:
                raise syntax(e, k)
        d['sql'] = ' '.join(parts + (['COLLATE ' + collate] if base in CHARS else []))
        return d

    def do_drop(self, toks):
        if_exists = kw(at(toks, 2), 'IF') and kw(at(toks, 3), 'EXISTS')
        i = 4 if if_exists else 2
        if kw(at(toks, 1), 'TABLE'):
            try:
                schema, table, shown, j = self.table_ref(toks, i)
            except SqlError as e:
                if if_exists and e.num in (208, 911):
                    return self.done()
                raise
            if j != len(toks):
                raise syntax(toks, j)
            if self.table_cols(schema, table):
                self.execute('DROP TABLE %s.%s' % (schema, ident(table)))
            elif not if_exists:
                raise SqlError(3701, "Cannot drop the table '%s', because it does not exist or you do not have "
                                     'permission.' % shown)
        elif kw(at(toks, 1), 'DATABASE') and isname(at(toks, i)) and i + 1 == len(toks):
            name = self.eng.db_name(toks[i][1])
            if not name and not if_exists:
                raise SqlError(3701, "Cannot drop the database '%s', because it does not exist or you do not have "
                                     'permission.' % toks[i][1])
            if name and name.lower() in SYSTEM_DBS:
                raise SqlError(3708, "Cannot drop the database '%s' because it is a system database." % name)
            if name and name.lower() == self.s.db.lower():
                raise SqlError(3702, 'Cannot drop database "%s" because it is currently in use.' % name)
            if name:
                self.eng.remove_db(name)
        else:
            raise syntax(toks, 1 if not kw(at(toks, 1), 'TABLE', 'DATABASE') else i)
        self.done()

    def do_alter(self, toks):
        if kw(at(toks, 1), 'DATABASE') and isname(at(toks, 2)):          # SET SINGLE_USER/OFFLINE/...: no-ops
            if not self.eng.db_name(toks[2][1]):
                raise SqlError(5011, "User does not have permission to alter database '%s', the database does not "
                                     'exist, or the database is not in a state that allows access checks.' % toks[2][1])
            return self.done()
        if not kw(at(toks, 1), 'TABLE'):
            raise syntax(toks, 1)
        schema, table, cols, i = self.table(toks, 2)
        name, act, nx = '%s.%s' % (schema, ident(table)), at(toks, i), at(toks, i + 1)
        if kw(act, 'ADD'):                                                 # ADD col type, col type, ...
            for n, item in enumerate(split_top(toks[i + 1:])):
                if not item:
                    raise syntax(toks, len(toks))
                if not kw(item[0], 'CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK', 'DEFAULT'):
                    d = self.coldef(item, len(cols) + n + 1, table)
                    if d['identity'] or d['pk']:
                        raise SqlError(4901, 'ALTER TABLE cannot add an identity or primary key column here.')
                    self.execute('ALTER TABLE %s ADD COLUMN %s' % (name, d['sql']))
        elif kw(act, 'ALTER') and kw(nx, 'COLUMN') and isname(at(toks, i + 2)):   # records the new declared type
            old = next((c for c in cols if c[1].lower() == toks[i + 2][1].lower()), None)
            if not old:
                raise SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '%s' does not exist in table "
                                     "'%s'." % (toks[i + 2][1], table))
            end = next((p for p in range(i + 3, len(toks)) if kw(toks[p], 'NULL', 'NOT', 'COLLATE')), len(toks))
            if not (old[5] and old[2].upper() == 'INTEGER'):
                self.rewrite_schema(schema, table, old[1], type_text(toks[i + 3:end]).replace('(max)', '(-1)'))
        elif kw(act, 'DROP') and kw(nx, 'COLUMN'):
            for part in split_top(toks[i + 2:]):
                self.execute('ALTER TABLE %s DROP COLUMN %s' % (name, ident(part[0][1])))
        elif not (kw(act, 'DROP') and kw(nx, 'CONSTRAINT')):
            raise syntax(toks, i)
        self.done()

    def rewrite_schema(self, schema, table, col=None, decl=None, old=None, new=None):
        """Edits a table's CREATE text in sqlite_master: a column's declared type, or a constraint's name."""
        sql = self.conn.execute("SELECT sql FROM %s.sqlite_master WHERE type = 'table' AND name = ?" % schema,
                                (table,)).fetchone()[0]
        if col:
            pat = r'((?:\[%s\]|"%s"|`%s`)\s+)\w+(?:\s*\([^)]*\))?' % ((re.escape(col),) * 3)
            sql = re.sub(pat, lambda m: m.group(1) + decl, sql, count=1, flags=re.I)
        else:
            sql = re.sub(r'CONSTRAINT \[%s\]' % re.escape(old), 'CONSTRAINT %s' % ident(new), sql, flags=re.I)
        version = self.conn.execute('PRAGMA %s.schema_version' % schema).fetchone()[0]
        self.conn.execute('PRAGMA writable_schema = ON')
        try:
            self.conn.execute("UPDATE %s.sqlite_master SET sql = ? WHERE type = 'table' AND name = ?" % schema, (sql, table))
            self.conn.execute('PRAGMA %s.schema_version = %d' % (schema, version + 1))
        finally:
            self.conn.execute('PRAGMA writable_schema = OFF')

    # ---- session, procedures, databases -----------------------------------------------------------------
    def do_use(self, toks):
        if len(toks) != 2 or not isname(toks[1]):
            raise syntax(toks, min(len(toks), 2))
        name = self.eng.db_name(toks[1][1])
        if not name:
            raise no_db(toks[1][1])
        self.out.append(('env', name, self.s.db))
        self.s.db = name

    def do_set(self, toks):
        opt, val = at(toks, 1), at(toks, 2)
        if not val:
            raise syntax(toks, len(toks))
        if opt[0] == 'var':
            if val != ('op', '='):
                raise syntax(toks, 2)
            decl, v = self.vars.get(opt[1].lower(), (None, self.var_value(opt[1])))[0], self.scalar(toks[3:])
            self.vars[opt[1].lower()] = (decl, convert(decl, v) if decl else v)
        elif opt[1].upper() == 'NOCOUNT':
            self.s.nocount = kw(val, 'ON')
        elif opt[1].upper() == 'DATEFORMAT':
            if val[1].lower() not in ('mdy', 'dmy', 'ymd', 'ydm', 'myd', 'dym'):
                raise SqlError(1005, "Invalid parameter '%s' for SET DATEFORMAT." % val[1])
            self.s.dateformat = CURRENT.dateformat = val[1].lower()
        elif opt[1].upper() not in SET_OPTIONS:
            raise SqlError(195, "'%s' is not a recognized SET option." % opt[1])

    def do_declare(self, toks):
        for item in split_top(toks[1:]):
            if not item or item[0][0] != 'var':
                raise syntax(item or toks, 0)
            k, name = 2 if kw(at(item, 1), 'AS') else 1, item[0][1].lower()
            if kw(at(item, k), 'TABLE') and at(item, k + 1) == ('op', '('):   # a table variable: a temp table
                tv = self.tvars[name] = 'tv%d_%s' % (self.s.spid, name[1:])
                self.execute('DROP TABLE IF EXISTS temp.%s' % ident(tv))
                self.create_table('temp', tv, item[k + 2:match(item, k + 1)])
            else:
                eq = item.index(('op', '=')) if ('op', '=') in item else len(item)
                decl = type_text(item[k:eq])
                self.vars[name] = (decl, convert(decl, self.scalar(item[eq + 1:])) if eq < len(item) else None)

    def do_exec(self, toks, i=1):
        if not isname(at(toks, i)):
            raise syntax(toks, i)
        j, args = name_end(toks, i), []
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
        self.call(toks[j - 1][1], args)

    def call(self, proc, args):
        def arg(n, name):
            named = [v for k, v in args if k == name]
            return named[0] if named else args[n][1] if n < len(args) and args[n][0] is None else None
        if proc.lower() == 'sp_executesql':
            self.out += Batch(self.eng, self.s, {k: v for k, v in args[2:] if k}).run(arg(0, '@stmt') or '')
            if self.out and self.out[-1][0] == 'error':
                raise self.out.pop()[1]
            return
        if proc.lower() == 'sp_rename':
            self.sp_rename(arg(0, '@objname'), arg(1, '@newname'), (arg(2, '@objtype') or '').upper())
        elif proc.lower() == 'sp_detach_db':                               # the file is kept as <name>.sqlite.detached
            name = self.eng.db_name(arg(0, '@dbname') or '')
            if not name:
                raise SqlError(15010, "The database '%s' does not exist. Supply a valid database name." % arg(0, '@dbname'))
            if name.lower() == self.s.db.lower() or name.lower() in SYSTEM_DBS:
                raise SqlError(3703, "Cannot detach the database '%s' because it is currently in use." % name)
            self.eng.remove_db(name, keep_as=self.eng.path(name) + '.detached')
        else:
            raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
        self.done()

    def sp_rename(self, old, new, objtype):
        bad = SqlError(15248, 'Either the parameter @objname is ambiguous or the claimed @objtype (%s) is wrong.' % objtype)
        parts = [p.strip('[]') for p in (old or '').split('.') if p.strip('[]').lower() != 'dbo']
        if not parts or not new:
            raise bad
        if objtype == 'COLUMN' or len(parts) == 2:
            if len(parts) != 2 or not any(c[1].lower() == parts[1].lower() for c in self.table_cols('main', parts[0]) or ()):
                raise bad
            self.execute('ALTER TABLE %s RENAME COLUMN %s TO %s' % (ident(parts[0]), ident(parts[1]), ident(new)))
        elif self.table_cols('main', parts[0]):
            if self.table_cols('main', new):
                raise SqlError(15335, "Error: The new name '%s' is already in use as a object name and would cause a "
                                      'duplicate that is not permitted.' % new)
            self.execute('ALTER TABLE %s RENAME TO %s' % (ident(parts[0]), ident(new)))
        else:                                                              # a constraint (primary key) name
            owner = self.conn.execute("SELECT name FROM sqlite_master WHERE type = 'table' AND sql LIKE ?",
                                      ('%%CONSTRAINT [%s]%%' % parts[0],)).fetchone()
            if not owner:
                raise bad
            self.rewrite_schema('main', owner[0], old=parts[0], new=new)
        self.out.append(('info', 15477, 'Caution: Changing any part of an object name could break scripts and stored procedures.'))

    def disk(self, toks, verb):
        """Database name and file of BACKUP DATABASE x TO DISK = '...' / RESTORE DATABASE x FROM DISK = '...'."""
        if not (kw(at(toks, 1), 'DATABASE') and isname(at(toks, 2)) and kw(at(toks, 3), 'TO', 'FROM') and len(toks) > 6
                and toks[4][1].upper() == 'DISK' and toks[5] == ('op', '=') and toks[6][0] in ('str', 'var')):
            raise syntax(toks, 1)
        raw = toks[6][1] if toks[6][0] == 'str' else str(self.var_value(toks[6][1]))
        path = raw.replace('\\', '/')
        if not os.path.isdir(os.path.dirname(path) or '.') or verb == 'RESTORE' and not os.path.isfile(path):
            self.out.append(('error', SqlError(3201, "Cannot open backup device '%s'. Operating system error 3(The system "
                                                     'cannot find the path specified.).' % raw)))
            raise SqlError(3013, '%s DATABASE is terminating abnormally.' % verb)
        return toks[2][1], raw, path

    def do_backup(self, toks):
        db, raw, path = self.disk(toks, 'BACKUP')
        if not self.eng.db_name(db):
            raise no_db(db)
        dst = sqlite3.connect(path)
        try:
            self.eng.conn(db).backup(dst)
        finally:
            dst.close()
        self.out.append(('info', 3014, 'BACKUP DATABASE successfully processed.'))
        self.done()

    def do_restore(self, toks):
        db, raw, path = self.disk(toks, 'RESTORE')
        db = self.eng.db_name(db) or db
        with open(path, 'rb') as f:
            if f.read(16) != b'SQLite format 3\x00':
                raise SqlError(3241, "The media family on device '%s' is incorrectly formed. SQL Server cannot process "
                                     'this media family.' % raw)
        if db.lower() == self.s.db.lower() or db.lower() in SYSTEM_DBS:
            raise SqlError(3102, "RESTORE cannot process database '%s' because it is in use by this session." % db)
        self.eng.close_all()
        shutil.copyfile(path, self.eng.path(db))
        self.eng.register_db(db, 'SQL_Latin1_General_CP1_CI_AS')
        self.out.append(('info', 3014, 'RESTORE DATABASE successfully processed.'))
        self.done()


class Session:
    """Per-connection state; reset() when a pooled connection is reused (and at login)."""

    def __init__(self, spid, db):
        self.spid, self.login_db = spid, db
        self.reset()

    def reset(self):
        self.db, self.dateformat, self.nocount, self.identity = self.login_db, 'mdy', False, None

/* Stand-in for msi.dll (Windows Installer, not available off Windows): the calls SetMsiProperty
   and the Interop.Msi stand-in make. A package is a text file holding one table in the Windows
   Installer archive (.idt) layout: column names, column types, the table name with its key
   columns, then one row a line, fields split by tabs (an empty field is null). Views run the
   SELECT, INSERT and UPDATE statements of those callers; Commit writes the file back. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <ctype.h>

typedef uintptr_t MSIHANDLE;
#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_OPEN_FAILED 110
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_FUNCTION_FAILED 1627
#define MAXCOL 32
#define MAXHANDLE 4096

typedef struct { int n; char **f; } Rec; /* fields 0..n, "" is null */
typedef struct {
	int refs, readonly, ncol, nkey, nrow;
	char *path, *name, *col[MAXCOL], *type[MAXCOL], ***rows;
} Db;
typedef struct { int param; char *lit; } Val; /* param: record field of a ? marker */
typedef struct {
	Db *db;
	char op; /* S, I or U */
	int ncol, col[MAXCOL], nwhere, wcol[MAXCOL], pos, executed;
	Val val[MAXCOL], wval[MAXCOL];
	char *bound[MAXCOL]; /* where values bound at execute */
} View;
enum { H_DB = 1, H_VIEW, H_REC };
static struct { int kind; void *p; } handles[MAXHANDLE];

static MSIHANDLE put(int kind, void *p)
{
	for (int i = 1; i < MAXHANDLE; i++)
		if (!handles[i].kind) { handles[i].kind = kind; handles[i].p = p; return i; }
	return 0;
}
static void *get(MSIHANDLE h, int kind)
{
	return h > 0 && h < MAXHANDLE && handles[h].kind == kind ? handles[h].p : NULL;
}

/* Splits a line at tabs in place; missing trailing fields are empty. */
static int split(char *line, char **out, int max)
{
	int n = 0;
	line[strcspn(line, "\r\n")] = 0;
	while (n < max) {
		out[n++] = line;
		char *t = strchr(line, '\t');
		if (!t) break;
		*t = 0; line = t + 1;
	}
	return n;
}
static char *dup(const char *s) { return strdup(s ? s : ""); }

static void freedb(Db *db)
{
	if (--db->refs > 0) return;
	for (int r = 0; r < db->nrow; r++) {
		for (int c = 0; c < db->ncol; c++) free(db->rows[r][c]);
		free(db->rows[r]);
	}
	for (int c = 0; c < db->ncol; c++) { free(db->col[c]); free(db->type[c]); }
	free(db->rows); free(db->name); free(db->path); free(db);
}

static void addrow(Db *db, char **f, int n)
{
	char **row = malloc(sizeof(char *) * db->ncol);
	for (int c = 0; c < db->ncol; c++) row[c] = dup(c < n ? f[c] : "");
	db->rows = realloc(db->rows, sizeof(char **) * (db->nrow + 1));
	db->rows[db->nrow++] = row;
}

/* Mode is one of the predefined persistence modes: 0 read-only, 1 transacted, 2 direct. */
unsigned int MsiOpenDatabase(const char *path, const char *persist, MSIHANDLE *phDatabase)
{
	uintptr_t mode = (uintptr_t)persist;
	char *line = NULL, *f[MAXCOL + 1];
	size_t cap = 0;
	if (!path || !phDatabase || mode > 2) return ERROR_INVALID_PARAMETER;
	FILE *in = fopen(path, "r");
	if (!in) return ERROR_OPEN_FAILED;
	Db *db = calloc(1, sizeof(Db));
	db->refs = 1; db->readonly = mode == 0; db->path = dup(path);
	int ok = getline(&line, &cap, in) > 0;
	if (ok) {
		db->ncol = split(line, f, MAXCOL);
		for (int c = 0; c < db->ncol; c++) db->col[c] = dup(f[c]);
		ok = getline(&line, &cap, in) > 0;
	}
	if (ok) {
		int n = split(line, f, MAXCOL);
		for (int c = 0; c < db->ncol; c++) db->type[c] = dup(c < n ? f[c] : "");
		ok = getline(&line, &cap, in) > 0;
	}
	if (ok) {
		db->nkey = split(line, f, MAXCOL + 1) - 1;
		db->name = dup(f[0]);
		ok = db->nkey > 0 && db->nkey <= db->ncol && *f[0];
	}
	while (ok && getline(&line, &cap, in) > 0)
		if (line[0] != '\r' && line[0] != '\n') addrow(db, f, split(line, f, MAXCOL));
	free(line);
	fclose(in);
	if (!ok) { freedb(db); return ERROR_OPEN_FAILED; }
	*phDatabase = put(H_DB, db);
	return ERROR_SUCCESS;
}

unsigned int MsiDatabaseCommit(MSIHANDLE hDatabase)
{
	Db *db = get(hDatabase, H_DB);
	if (!db) return ERROR_INVALID_HANDLE;
	if (db->readonly) return ERROR_SUCCESS;
	FILE *out = fopen(db->path, "w");
	if (!out) return ERROR_FUNCTION_FAILED;
	for (int c = 0; c < db->ncol; c++) fprintf(out, "%s%s", c ? "\t" : "", db->col[c]);
	fputs("\r\n", out);
	for (int c = 0; c < db->ncol; c++) fprintf(out, "%s%s", c ? "\t" : "", db->type[c]);
	fprintf(out, "\r\n%s", db->name);
	for (int c = 0; c < db->nkey; c++) fprintf(out, "\t%s", db->col[c]);
	fputs("\r\n", out);
	for (int r = 0; r < db->nrow; r++) {
		for (int c = 0; c < db->ncol; c++) fprintf(out, "%s%s", c ? "\t" : "", db->rows[r][c]);
		fputs("\r\n", out);
	}
	return fclose(out) ? ERROR_FUNCTION_FAILED : ERROR_SUCCESS;
}

MSIHANDLE MsiCreateRecord(unsigned int cParams)
{
	Rec *rec = malloc(sizeof(Rec));
	rec->n = cParams;
	rec->f = malloc(sizeof(char *) * (cParams + 1));
	for (unsigned int i = 0; i <= cParams; i++) rec->f[i] = dup("");
	return put(H_REC, rec);
}

/* UTF-16 to UTF-8; tab, line feed and carriage return become 16, 17 and 25 as in .idt files. */
static char *utf8(const uint16_t *w)
{
	size_t n = 0;
	while (w && w[n]) n++;
	char *s = malloc(n * 3 + 1), *o = s;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = w[i];
		if (c >= 0xD800 && c < 0xDC00 && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
		if (c == '\t') c = 16; else if (c == '\n') c = 17; else if (c == '\r') c = 25;
		if (c < 0x80) *o++ = c;
		else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
		else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
		else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
	}
	*o = 0;
	return s;
}

unsigned int MsiRecordSetStringW(MSIHANDLE hRecord, int iField, const uint16_t *szValue)
{
	Rec *rec = get(hRecord, H_REC);
	if (!rec) return ERROR_INVALID_HANDLE;
	if (iField < 0 || iField > rec->n) return ERROR_INVALID_PARAMETER;
	free(rec->f[iField]);
	rec->f[iField] = utf8(szValue);
	return ERROR_SUCCESS;
}
unsigned int MsiRecordSetString(MSIHANDLE hRecord, int iField, const uint16_t *szValue)
{
	return MsiRecordSetStringW(hRecord, iField, szValue);
}

/* SQL tokens: words, 'strings', `quoted names`, numbers and the marks ( ) , = * ? */
typedef struct { char type; char *text; } Tok;
static int lex(char *q, Tok *t, int max)
{
	int n = 0;
	while (*q && n < max) {
		if (isspace((unsigned char)*q)) { q++; continue; }
		if (isalnum((unsigned char)*q) || *q == '_') {
			t[n].type = 'w'; t[n].text = q;
			while (isalnum((unsigned char)*q) || *q == '_' || *q == '.') q++;
			t[n].text = strndup(t[n].text, q - t[n].text);
		} else if (*q == '\'' || *q == '`') {
			char *e = strchr(q + 1, *q);
			if (!e) return -1;
			t[n].type = *q == '\'' ? 's' : 'n';
			t[n].text = strndup(q + 1, e - q - 1);
			q = e + 1;
		} else if (strchr("(),=*?", *q)) {
			t[n].type = *q++; t[n].text = NULL;
		} else return -1;
		n++;
	}
	return *q ? -1 : n;
}

typedef struct { Tok *t; int n, i, params; View *v; } Parser;
static int kw(Parser *p, const char *w)
{
	if (p->i < p->n && p->t[p->i].type == 'w' && !strcasecmp(p->t[p->i].text, w)) { p->i++; return 1; }
	return 0;
}
static int mark(Parser *p, char c)
{
	if (p->i < p->n && p->t[p->i].type == c) { p->i++; return 1; }
	return 0;
}
static int column(Parser *p)
{
	if (p->i >= p->n || (p->t[p->i].type != 'w' && p->t[p->i].type != 'n')) return -1;
	for (int c = 0; c < p->v->db->ncol; c++)
		if (!strcmp(p->v->db->col[c], p->t[p->i].text)) { p->i++; return c; }
	return -1;
}
static int table(Parser *p)
{
	if (p->i >= p->n || (p->t[p->i].type != 'w' && p->t[p->i].type != 'n')) return 0;
	return !strcmp(p->v->db->name, p->t[p->i++].text);
}
static int value(Parser *p, Val *v)
{
	if (mark(p, '?')) { v->param = ++p->params; return 1; }
	Tok *t = p->i < p->n ? &p->t[p->i] : NULL;
	if (t && (t->type == 's' || (t->type == 'w' && isdigit((unsigned char)t->text[0])))) { v->lit = dup(t->text); p->i++; return 1; }
	return 0;
}
static int where(Parser *p)
{
	View *v = p->v;
	if (!kw(p, "WHERE")) return 1;
	do {
		if (v->nwhere == MAXCOL || (v->wcol[v->nwhere] = column(p)) < 0 || !mark(p, '=')
			|| !value(p, &v->wval[v->nwhere++])) return 0;
	} while (kw(p, "AND"));
	return 1;
}
static int parse(Parser *p)
{
	View *v = p->v;
	if (kw(p, "SELECT")) {
		v->op = 'S';
		if (mark(p, '*'))
			for (int c = 0; c < v->db->ncol; c++) v->col[v->ncol++] = c;
		else do {
			if (v->ncol == MAXCOL || (v->col[v->ncol++] = column(p)) < 0) return 0;
		} while (mark(p, ','));
		return kw(p, "FROM") && table(p) && where(p);
	}
	if (kw(p, "INSERT")) {
		v->op = 'I';
		if (!kw(p, "INTO") || !table(p) || !mark(p, '(')) return 0;
		do {
			if (v->ncol == MAXCOL || (v->col[v->ncol++] = column(p)) < 0) return 0;
		} while (mark(p, ','));
		if (!mark(p, ')') || !kw(p, "VALUES") || !mark(p, '(')) return 0;
		for (int c = 0; c < v->ncol; c++)
			if ((c && !mark(p, ',')) || !value(p, &v->val[c])) return 0;
		return mark(p, ')');
	}
	if (kw(p, "UPDATE")) {
		v->op = 'U';
		if (!table(p) || !kw(p, "SET")) return 0;
		do {
			if (v->ncol == MAXCOL || (v->col[v->ncol] = column(p)) < 0 || !mark(p, '=')
				|| !value(p, &v->val[v->ncol++])) return 0;
		} while (mark(p, ','));
		return where(p);
	}
	return 0;
}

static void freeview(View *v)
{
	for (int i = 0; i < MAXCOL; i++) { free(v->val[i].lit); free(v->wval[i].lit); free(v->bound[i]); }
	freedb(v->db);
	free(v);
}

unsigned int MsiDatabaseOpenViewW(MSIHANDLE hDatabase, const uint16_t *szQuery, MSIHANDLE *phView)
{
	Db *db = get(hDatabase, H_DB);
	if (!db) return ERROR_INVALID_HANDLE;
	if (!szQuery || !phView) return ERROR_INVALID_PARAMETER;
	char *q = utf8(szQuery);
	Tok t[256];
	View *v = calloc(1, sizeof(View));
	v->db = db; db->refs++;
	Parser p = { t, lex(q, t, 256), 0, 0, v };
	int ok = p.n > 0 && parse(&p) && p.i == p.n;
	for (int i = 0; i < p.n; i++) free(t[i].text);
	free(q);
	if (!ok) { freeview(v); return ERROR_BAD_QUERY_SYNTAX; }
	*phView = put(H_VIEW, v);
	return ERROR_SUCCESS;
}

static const char *bind(Val *v, Rec *rec)
{
	if (!v->param) return v->lit;
	return rec && v->param <= rec->n ? rec->f[v->param] : "";
}
static int matches(View *v, char **row)
{
	for (int w = 0; w < v->nwhere; w++)
		if (strcmp(row[v->wcol[w]], v->bound[w])) return 0;
	return 1;
}

unsigned int MsiViewExecute(MSIHANDLE hView, MSIHANDLE hRecord)
{
	View *v = get(hView, H_VIEW);
	Rec *rec = get(hRecord, H_REC);
	if (!v || (hRecord && !rec)) return ERROR_INVALID_HANDLE;
	Db *db = v->db;
	for (int w = 0; w < v->nwhere; w++) { free(v->bound[w]); v->bound[w] = dup(bind(&v->wval[w], rec)); }
	v->pos = 0; v->executed = 1;
	if (v->op == 'I') {
		char *f[MAXCOL] = { 0 };
		for (int c = 0; c < v->ncol; c++) f[v->col[c]] = (char *)bind(&v->val[c], rec);
		for (int k = 0; k < db->nkey; k++) if (!f[k] || !*f[k]) return ERROR_FUNCTION_FAILED;
		for (int r = 0; r < db->nrow; r++) {
			int k = 0;
			while (k < db->nkey && !strcmp(db->rows[r][k], f[k])) k++;
			if (k == db->nkey) return ERROR_FUNCTION_FAILED;
		}
		addrow(db, f, db->ncol);
	} else if (v->op == 'U') {
		for (int r = 0; r < db->nrow; r++)
			if (matches(v, db->rows[r]))
				for (int c = 0; c < v->ncol; c++) {
					free(db->rows[r][v->col[c]]);
					db->rows[r][v->col[c]] = dup(bind(&v->val[c], rec));
				}
	}
	return ERROR_SUCCESS;
}

unsigned int MsiViewFetch(MSIHANDLE hView, MSIHANDLE *phRecord)
{
	View *v = get(hView, H_VIEW);
	if (!v) return ERROR_INVALID_HANDLE;
	if (v->op != 'S' || !v->executed || !phRecord) return ERROR_FUNCTION_FAILED;
	while (v->pos < v->db->nrow && !matches(v, v->db->rows[v->pos])) v->pos++;
	if (v->pos == v->db->nrow) return ERROR_NO_MORE_ITEMS;
	char **row = v->db->rows[v->pos++];
	MSIHANDLE h = MsiCreateRecord(v->ncol);
	Rec *rec = get(h, H_REC);
	for (int c = 0; c < v->ncol; c++) { free(rec->f[c + 1]); rec->f[c + 1] = dup(row[v->col[c]]); }
	*phRecord = h;
	return ERROR_SUCCESS;
}

unsigned int MsiViewClose(MSIHANDLE hView)
{
	View *v = get(hView, H_VIEW);
	if (!v) return ERROR_INVALID_HANDLE;
	v->executed = 0;
	return ERROR_SUCCESS;
}

unsigned int MsiCloseHandle(MSIHANDLE hAny)
{
	void *p = hAny > 0 && hAny < MAXHANDLE ? handles[hAny].p : NULL;
	if (!hAny) return ERROR_SUCCESS;
	if (!p) return ERROR_INVALID_HANDLE;
	if (handles[hAny].kind == H_DB) freedb(p);
	else if (handles[hAny].kind == H_VIEW) freeview(p);
	else {
		Rec *rec = p;
		for (int i = 0; i <= rec->n; i++) free(rec->f[i]);
		free(rec->f); free(rec);
	}
	handles[hAny].kind = 0; handles[hAny].p = NULL;
	return ERROR_SUCCESS;
}

/* Stand-in for Windows kernel32's Write/GetPrivateProfileString (ini files), as src/Ini/IniFile.cs imports them. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *load(const char *path) {
	FILE *f = fopen(path, "rb");
	long n;
	char *b;
	if (!f) return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	rewind(f);
	b = malloc(n + 1);
	b[fread(b, 1, n, f)] = 0;
	fclose(f);
	return b;
}

static char *trim(char *s, size_t *n) {
	while (*n && isspace((unsigned char)*s)) s++, (*n)--;
	while (*n && isspace((unsigned char)s[*n - 1])) (*n)--;
	return s;
}

static int same(char *s, size_t n, const char *name) {
	s = trim(s, &n);
	return strlen(name) == n && !strncasecmp(s, name, n);
}

/* Finds key in section: 1 with its line [*ls,*le) and trimmed value *v, *vn; else 0, with *ins just
   after the section's last line (NULL when the section is missing). */
static int scan(char *b, const char *sec, const char *key, char **ins, char **ls, char **le, char **v, size_t *vn) {
	int in = 0;
	char *p, *e, *t, *q;
	size_t n;
	*ins = NULL;
	for (p = b; *p; p = *e ? e + 1 : e) {
		e = strchr(p, '\n');
		if (!e) e = p + strlen(p);
		n = e - p;
		t = trim(p, &n);
		if (n && *t == '[') {
			if (in) return 0;
			q = memchr(t, ']', n);
			in = q && same(t + 1, q - t - 1, sec);
		} else if (in && n && (q = memchr(t, '=', n)) && same(t, q - t, key)) {
			*ls = p;
			*le = e > p && e[-1] == '\r' ? e - 1 : e;
			n = t + n - q - 1;
			*v = trim(q + 1, &n);
			*vn = n;
			return 1;
		}
		if (in && n) *ins = *e ? e + 1 : e;
	}
	return 0;
}

long WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *path) {
	char *b = load(path), *ins, *ls, *le, *v;
	size_t vn;
	FILE *f;
	if (!b) b = calloc(1, 1);
	int found = scan(b, sec, key, &ins, &ls, &le, &v, &vn);
	if (!(f = fopen(path, "wb"))) {
		free(b);
		return 0;
	}
	if (found) {
		fwrite(b, 1, ls - b, f);
		fprintf(f, "%s=%s%s", key, val, le);
	} else if (ins) {
		fwrite(b, 1, ins - b, f);
		fprintf(f, "%s%s=%s\n%s", ins[-1] == '\n' ? "" : "\n", key, val, ins);
	} else {
		fprintf(f, "%s%s[%s]\n%s=%s\n", b, *b && b[strlen(b) - 1] != '\n' ? "\n" : "", sec, key, val);
	}
	fclose(f);
	free(b);
	return 1;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *ret, int size, const char *path) {
	char *b = load(path), *ins, *ls, *le, *v = (char *)(def ? def : "");
	size_t n = strlen(v);
	if (b) scan(b, sec, key, &ins, &ls, &le, &v, &n);
	if (n > (size_t)size - 1) n = size - 1;
	memcpy(ret, v, n);
	ret[n] = 0;
	free(b);
	return (int)n;
}

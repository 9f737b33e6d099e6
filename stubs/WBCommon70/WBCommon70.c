/*
 * Replacement for WBCommon70.dll, the settings-file ("Env" file) and file-encryption library that
 * beldaNor's CWBCommon wraps and through which every part reads and writes its settings files.
 *
 * An Env file is text: a first line "ENVT0100," and then one line per key, in the order the keys
 * were first written, the key preceded by a letter for its type:
 *     sName="text"     nName=123     dName=1.5     bName=TRUE
 * (the form CVStart reads and writes in sysconfig.dat). Keys are matched without regard to case;
 * a value is read back only through the getter of its own type, any other getter gives the
 * default. Opening a file that does not exist gives an empty file that a flush creates.
 *
 * An encrypted file starts with "ENCR0100", then a 16-bit length and the password, then the Env
 * text; password and text are scrambled with a fixed byte stream. Only the password given when it
 * was encrypted opens or decrypts it, unless the program forces the open.
 *
 * Paths come as the Windows programs write them ("D:\dir\file.ext"): as Mono does with
 * MONO_IOMAP=all, the drive is dropped, backslashes become slashes and each part of the path is
 * matched without regard to case.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <locale.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define ENV_HEADER		"ENVT0100,"
#define ENC_MAGIC		"ENCR0100"
#define ENC_MAGIC_LEN	8

typedef struct
{
	char type;		/* 's', 'n', 'd' or 'b' */
	char *key;
	char *value;
} Item;

typedef struct
{
	int used;
	char *path;
	Item *items;
	int count;
	int capacity;
	int encrypted;
	char *password;
} EnvFile;

static EnvFile *g_files = NULL;
static int g_fileCount = 0;
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

/* ---------------------------------------------------------------- paths */

/* Finds name in dir without regard to case; returns a new string with the real name or NULL. */
static char *find_entry(const char *dir, const char *name)
{
	DIR *d = opendir(*dir ? dir : ".");
	struct dirent *e;
	char *found = NULL;
	if (!d)
		return NULL;
	while ((e = readdir(d)) != NULL)
	{
		if (strcasecmp(e->d_name, name) == 0)
		{
			found = strdup(e->d_name);
			if (strcmp(e->d_name, name) == 0)
				break;
		}
	}
	closedir(d);
	return found;
}

static char *map_path(const char *winPath)
{
	const char *p = winPath;
	char *work, *out, *part, *save = NULL;
	size_t size;
	struct stat st;

	if (strlen(p) >= 2 && isalpha((unsigned char)p[0]) && p[1] == ':')
		p += 2;
	work = strdup(p);
	for (char *c = work; *c; c++)
	{
		if (*c == '\\')
			*c = '/';
	}
	if (stat(work, &st) == 0 || work[0] == '\0')
		return work;

	size = strlen(work) + 2;
	out = calloc(size, 1);
	if (work[0] == '/')
		strcpy(out, "/");
	for (part = strtok_r(work, "/", &save); part; part = strtok_r(NULL, "/", &save))
	{
		char *real;
		char dir[4096];
		snprintf(dir, sizeof(dir), "%s", out);
		real = find_entry(dir, part);
		if (strlen(out) > 0 && out[strlen(out) - 1] != '/')
			strcat(out, "/");
		strcat(out, real ? real : part);
		free(real);
	}
	free(work);
	return out;
}

static FILE *open_file(const char *winPath, const char *mode)
{
	char *path = map_path(winPath);
	FILE *f = fopen(path, mode);
	free(path);
	return f;
}

static unsigned char *read_all(const char *winPath, long *length)
{
	FILE *f = open_file(winPath, "rb");
	unsigned char *data;
	long n;
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fseek(f, 0, SEEK_SET);
	data = malloc(n + 1);
	if (n > 0 && fread(data, 1, n, f) != (size_t)n)
	{
		free(data);
		fclose(f);
		return NULL;
	}
	data[n] = 0;
	fclose(f);
	*length = n;
	return data;
}

static int write_all(const char *winPath, const unsigned char *data, long length)
{
	FILE *f = open_file(winPath, "wb");
	int ok;
	if (!f)
		return 0;
	ok = fwrite(data, 1, length, f) == (size_t)length;
	return fclose(f) == 0 && ok;
}

/* ---------------------------------------------------------------- encryption */

/* The fixed scrambling stream: the same call both scrambles and unscrambles. */
static void scramble(unsigned char *data, long length, unsigned int seed)
{
	unsigned int state = seed;
	for (long i = 0; i < length; i++)
	{
		state = state * 1103515245u + 12345u;
		data[i] ^= (unsigned char)(state >> 16);
	}
}

static int is_encrypted(const unsigned char *data, long length)
{
	return length >= ENC_MAGIC_LEN + 2 && memcmp(data, ENC_MAGIC, ENC_MAGIC_LEN) == 0;
}

/* Splits an encrypted image into a new password string and new plain text; 0 if malformed. */
static int decode(const unsigned char *data, long length, char **password, unsigned char **text, long *textLength)
{
	long pwLength, offset;
	if (!is_encrypted(data, length))
		return 0;
	pwLength = data[ENC_MAGIC_LEN] | (data[ENC_MAGIC_LEN + 1] << 8);
	offset = ENC_MAGIC_LEN + 2 + pwLength;
	if (offset > length)
		return 0;
	*password = calloc(pwLength + 1, 1);
	memcpy(*password, data + ENC_MAGIC_LEN + 2, pwLength);
	scramble((unsigned char *)*password, pwLength, 0x5a17u);
	*textLength = length - offset;
	*text = malloc(*textLength + 1);
	memcpy(*text, data + offset, *textLength);
	scramble(*text, *textLength, 0x3c91u);
	(*text)[*textLength] = 0;
	return 1;
}

static unsigned char *encode(const char *password, const unsigned char *text, long textLength, long *length)
{
	long pwLength = password ? (long)strlen(password) : 0;
	unsigned char *data;
	if (pwLength > 0xffff)
		pwLength = 0xffff;
	*length = ENC_MAGIC_LEN + 2 + pwLength + textLength;
	data = malloc(*length);
	memcpy(data, ENC_MAGIC, ENC_MAGIC_LEN);
	data[ENC_MAGIC_LEN] = (unsigned char)(pwLength & 0xff);
	data[ENC_MAGIC_LEN + 1] = (unsigned char)(pwLength >> 8);
	memcpy(data + ENC_MAGIC_LEN + 2, password, pwLength);
	scramble(data + ENC_MAGIC_LEN + 2, pwLength, 0x5a17u);
	memcpy(data + ENC_MAGIC_LEN + 2 + pwLength, text, textLength);
	scramble(data + ENC_MAGIC_LEN + 2 + pwLength, textLength, 0x3c91u);
	return data;
}

static int password_matches(const char *stored, const char *given)
{
	return strcmp(stored ? stored : "", given ? given : "") == 0;
}

/* ---------------------------------------------------------------- Env files */

static EnvFile *get_file(int handle)
{
	if (handle < 1 || handle > g_fileCount || !g_files[handle - 1].used)
		return NULL;
	return &g_files[handle - 1];
}

static Item *find_item(EnvFile *env, const char *key)
{
	for (int i = 0; i < env->count; i++)
	{
		if (strcasecmp(env->items[i].key, key) == 0)
			return &env->items[i];
	}
	return NULL;
}

static void set_item(EnvFile *env, char type, const char *key, const char *value)
{
	Item *item = find_item(env, key);
	if (!item)
	{
		if (env->count == env->capacity)
		{
			env->capacity = env->capacity ? env->capacity * 2 : 64;
			env->items = realloc(env->items, env->capacity * sizeof(Item));
		}
		item = &env->items[env->count++];
		item->key = strdup(key);
		item->value = NULL;
	}
	item->type = type;
	free(item->value);
	item->value = strdup(value);
}

static void parse_text(EnvFile *env, char *text)
{
	char *save = NULL;
	char *line = strtok_r(text, "\r\n", &save);
	/* The first line is the header. */
	if (line && strncmp(line, "ENVT", 4) == 0)
		line = strtok_r(NULL, "\r\n", &save);
	for (; line; line = strtok_r(NULL, "\r\n", &save))
	{
		char *eq = strchr(line, '=');
		char type = line[0];
		char *value;
		if (!eq || eq - line < 2 || !strchr("sndb", type))
			continue;
		*eq = 0;
		value = eq + 1;
		if (type == 's')
		{
			char *first = strchr(value, '"');
			char *last = strrchr(value, '"');
			if (first && last > first)
			{
				*last = 0;
				value = first + 1;
			}
		}
		set_item(env, type, line + 1, value);
	}
}

static int new_handle(const char *path)
{
	int i;
	for (i = 0; i < g_fileCount; i++)
	{
		if (!g_files[i].used)
			break;
	}
	if (i == g_fileCount)
	{
		g_files = realloc(g_files, (g_fileCount + 1) * sizeof(EnvFile));
		g_fileCount++;
	}
	memset(&g_files[i], 0, sizeof(EnvFile));
	g_files[i].used = 1;
	g_files[i].path = strdup(path);
	return i + 1;
}

static void free_file(EnvFile *env)
{
	for (int i = 0; i < env->count; i++)
	{
		free(env->items[i].key);
		free(env->items[i].value);
	}
	free(env->items);
	free(env->path);
	free(env->password);
	memset(env, 0, sizeof(EnvFile));
}

/* Opens path into a new handle; with checkPassword, an encrypted file needs the right password. */
static int open_env(const char *path, int *phEnvFile, int allowEncrypted, const char *password, int forced)
{
	long length = 0;
	unsigned char *data = read_all(path, &length);
	int handle;
	EnvFile *env;

	pthread_mutex_lock(&g_lock);
	handle = new_handle(path);
	env = &g_files[handle - 1];
	if (data)
	{
		if (is_encrypted(data, length))
		{
			char *stored = NULL;
			unsigned char *text = NULL;
			long textLength;
			if (!allowEncrypted || !decode(data, length, &stored, &text, &textLength)
				|| (!forced && !password_matches(stored, password)))
			{
				free(stored);
				free(text);
				free(data);
				free_file(env);
				pthread_mutex_unlock(&g_lock);
				return 0;
			}
			env->encrypted = 1;
			env->password = stored;
			parse_text(env, (char *)text);
			free(text);
		}
		else
		{
			parse_text(env, (char *)data);
		}
		free(data);
	}
	pthread_mutex_unlock(&g_lock);
	*phEnvFile = handle;
	return 1;
}

int WBEVOpenFile(const char *lpszPath, int *phEnvFile)
{
	return open_env(lpszPath, phEnvFile, 0, NULL, 0);
}

int WBEVOpenEncryptFile(const char *lpszPath, int *phEnvFile, const char *password, int forced)
{
	return open_env(lpszPath, phEnvFile, 1, password, forced);
}

int WBEVClose(int hEnvFile)
{
	int ret = 0;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	if (env)
	{
		free_file(env);
		ret = 1;
	}
	pthread_mutex_unlock(&g_lock);
	return ret;
}

int WBEVFlush(int hEnvFile)
{
	int ret = 0;
	size_t size = strlen(ENV_HEADER) + 3, used;
	char *text;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	if (!env)
	{
		pthread_mutex_unlock(&g_lock);
		return 0;
	}
	for (int i = 0; i < env->count; i++)
		size += strlen(env->items[i].key) + strlen(env->items[i].value) + 8;
	text = malloc(size);
	used = sprintf(text, "%s\r\n", ENV_HEADER);
	for (int i = 0; i < env->count; i++)
	{
		Item *item = &env->items[i];
		if (item->type == 's')
			used += sprintf(text + used, "s%s=\"%s\"\r\n", item->key, item->value);
		else
			used += sprintf(text + used, "%c%s=%s\r\n", item->type, item->key, item->value);
	}
	if (env->encrypted)
	{
		long length;
		unsigned char *data = encode(env->password, (unsigned char *)text, (long)used, &length);
		ret = write_all(env->path, data, length);
		free(data);
	}
	else
	{
		ret = write_all(env->path, (unsigned char *)text, (long)used);
	}
	free(text);
	pthread_mutex_unlock(&g_lock);
	return ret;
}

int WBEVCheckKeyExist(int hEnvFile, const char *lpszKey)
{
	int ret;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	ret = env && find_item(env, lpszKey) ? 1 : 0;
	pthread_mutex_unlock(&g_lock);
	return ret;
}

int WBEVRemoveKey(int hEnvFile, const char *lpszKey)
{
	int ret = 0;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	Item *item = env ? find_item(env, lpszKey) : NULL;
	if (item)
	{
		int index = (int)(item - env->items);
		free(item->key);
		free(item->value);
		memmove(item, item + 1, (env->count - index - 1) * sizeof(Item));
		env->count--;
		ret = 1;
	}
	pthread_mutex_unlock(&g_lock);
	return ret;
}

/* Copies the value of key if it has the given type; returns 0 when missing or of another type. */
static int get_typed(int hEnvFile, const char *key, char type, char *buffer, size_t size)
{
	int ret = 0;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	Item *item = env ? find_item(env, key) : NULL;
	if (item && item->type == type)
	{
		snprintf(buffer, size, "%s", item->value);
		ret = 1;
	}
	pthread_mutex_unlock(&g_lock);
	return ret;
}

static int set_typed(int hEnvFile, const char *key, char type, const char *value)
{
	int ret = 0;
	pthread_mutex_lock(&g_lock);
	EnvFile *env = get_file(hEnvFile);
	if (env && key && *key)
	{
		char *clean = strdup(value ? value : "");
		/* A value is one line. */
		for (char *c = clean; *c; c++)
		{
			if (*c == '\r' || *c == '\n')
				*c = ' ';
		}
		set_item(env, type, key, clean);
		free(clean);
		ret = 1;
	}
	pthread_mutex_unlock(&g_lock);
	return ret;
}

int WBEVGetInteger(int hEnvFile, const char *lpszKey, int nDefault)
{
	char buffer[64];
	char *end;
	long value;
	if (!get_typed(hEnvFile, lpszKey, 'n', buffer, sizeof(buffer)))
		return nDefault;
	value = strtol(buffer, &end, 10);
	return end == buffer ? nDefault : (int)value;
}

int WBEVSetInteger(int hEnvFile, const char *lpszKey, int nValue)
{
	char buffer[32];
	snprintf(buffer, sizeof(buffer), "%d", nValue);
	return set_typed(hEnvFile, lpszKey, 'n', buffer);
}

/* Numbers are always written and read with a point as decimal mark. */
static locale_t c_locale(void)
{
	static locale_t loc = (locale_t)0;
	if (!loc)
		loc = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
	return loc;
}

double WBEVGetDouble(int hEnvFile, const char *lpszKey, double nDefault)
{
	char buffer[64];
	char *end;
	double value;
	if (!get_typed(hEnvFile, lpszKey, 'd', buffer, sizeof(buffer)))
		return nDefault;
	value = strtod_l(buffer, &end, c_locale());
	return end == buffer ? nDefault : value;
}

int WBEVSetDouble(int hEnvFile, const char *lpszKey, double nValue)
{
	char buffer[64];
	locale_t old = uselocale(c_locale());
	/* The shortest form that reads back to the same number. */
	snprintf(buffer, sizeof(buffer), "%.15g", nValue);
	if (strtod(buffer, NULL) != nValue)
		snprintf(buffer, sizeof(buffer), "%.17g", nValue);
	uselocale(old);
	return set_typed(hEnvFile, lpszKey, 'd', buffer);
}

int WBEVGetBoolean(int hEnvFile, const char *lpszKey, int bDefault)
{
	char buffer[16];
	if (!get_typed(hEnvFile, lpszKey, 'b', buffer, sizeof(buffer)))
		return bDefault;
	return strcasecmp(buffer, "TRUE") == 0 ? 1 : 0;
}

int WBEVSetBoolean(int hEnvFile, const char *lpszKey, int nValue)
{
	return set_typed(hEnvFile, lpszKey, 'b', nValue ? "TRUE" : "FALSE");
}

int WBEVGetString(int hEnvFile, const char *lpszKey, char *lpszBuf, int dwSize, const char *lpszDefault)
{
	if (dwSize <= 0)
		return 0;
	if (!get_typed(hEnvFile, lpszKey, 's', lpszBuf, (size_t)dwSize))
		snprintf(lpszBuf, (size_t)dwSize, "%s", lpszDefault ? lpszDefault : "");
	return (int)strlen(lpszBuf);
}

int WBEVSetString(int hEnvFile, const char *lpszKey, const char *lpszValue)
{
	return set_typed(hEnvFile, lpszKey, 's', lpszValue);
}

/* ---------------------------------------------------------------- file encryption */

int WBCFileEncrypt(const char *srcPath, const char *destPath, const char *password)
{
	long length, outLength;
	unsigned char *data = read_all(srcPath, &length);
	unsigned char *out;
	int ok;
	if (!data || is_encrypted(data, length))
	{
		free(data);
		return 0;
	}
	out = encode(password, data, length, &outLength);
	ok = write_all(destPath, out, outLength);
	free(out);
	free(data);
	return ok;
}

int WBCFileDecrypt(const char *srcPath, const char *destPath, const char *password)
{
	long length, textLength;
	unsigned char *data = read_all(srcPath, &length);
	unsigned char *text = NULL;
	char *stored = NULL;
	int ok = 0;
	if (data && decode(data, length, &stored, &text, &textLength) && password_matches(stored, password))
		ok = write_all(destPath, text, textLength);
	free(stored);
	free(text);
	free(data);
	return ok;
}

int WBCIsFileEncrypted(const char *path)
{
	long length = 0;
	unsigned char *data = read_all(path, &length);
	int ret = data && is_encrypted(data, length) ? 1 : 0;
	free(data);
	return ret;
}

/* The password a file was encrypted with ("" when it is not encrypted); freed by SpelFreeBuffer. */
char *WBCGetEncryptPassword(const char *path)
{
	long length = 0, textLength;
	unsigned char *data = read_all(path, &length);
	unsigned char *text = NULL;
	char *stored = NULL;
	if (!data || !decode(data, length, &stored, &text, &textLength))
		stored = strdup("");
	free(text);
	free(data);
	return stored;
}

void SpelFreeBuffer(char *buffer)
{
	free(buffer);
}

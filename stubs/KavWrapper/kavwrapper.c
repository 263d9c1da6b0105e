/* Stand-in for AlbeNix.Email.Engine.AntiVirus.KavWrapper(_x64).dll, the native wrapper around the
   Kaspersky Anti-Virus SDK (not available): the calls KasperskyAntiVirusEngine makes. Scan reports
   a buffer as infected (KAV_S_R_INFECTED) when it holds the EICAR test string, else clean; the
   virus name is returned in CoTaskMem-compatible (malloc) memory as UTF-16. */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

static const char eicar[] = "X5O!P%@AP[4\\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!";
static int started;

int Init(const uint16_t *installPath, const uint16_t *dataPath) { started = installPath != NULL; return started ? 0 : 1; }
int InitInProc(const uint16_t *installPath, const uint16_t *dataPath) { return Init(installPath, dataPath); }
int Shutdown(void) { started = 0; return 0; }
int ReloadDatabases(void) { return started ? 0 : 1; }
float GetEngineVersion(void) { return 8.0f; }
/* SDK_CORE_NOTHING_TO_UPDATE: the stand-in has no databases to fetch. */
int Update(const uint16_t *installPath, const uint16_t *dataPath) { return 10; }

static uint16_t *wide(const char *s, int *len)
{
	int n = strlen(s);
	uint16_t *w = malloc((n + 1) * 2);
	for (int i = 0; i <= n; i++) w[i] = (unsigned char)s[i];
	*len = n;
	return w;
}

int Scan(const unsigned char *buf, int len, int *result, uint16_t **objectName, int *objectNameLen, uint16_t **virusName, int *virusNameLen)
{
	int n = sizeof(eicar) - 1;
	*objectName = NULL; *objectNameLen = 0; *virusName = NULL; *virusNameLen = 0;
	if (!started) return 1;
	*result = 0; /* KAV_S_R_CLEAN */
	for (int i = 0; i + n <= len; i++)
		if (!memcmp(buf + i, eicar, n)) {
			*result = 1; /* KAV_S_R_INFECTED */
			*virusName = wide("EICAR-Test-File", virusNameLen);
			*objectName = wide("message", objectNameLen);
			break;
		}
	return 0;
}

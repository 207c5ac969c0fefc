/*
 * Stand-in for rapi.dll, the Remote API of Microsoft ActiveSync through which 041 SolveRio
 * (RAPItesteur, WMFiles) reaches the files of a Windows CE handheld barcode terminal. No
 * handheld here: the "device" is a folder of this machine, named by the environment variable
 * RAPI_PORTABLE (its setting); a device path such as "\My Documents\INV-1.SPE" is that folder's
 * "My Documents/INV-1.SPE". Without the variable (or the folder) CeRapiInit fails as with no
 * device on its cradle. Only the functions the code calls: CeRapiInit/Uninit, CeGetLastError,
 * CeFindFirstFile/NextFile/Close, CeCreateFile, CeReadFile, CeWriteFile, CeCloseHandle,
 * CeDeleteFile. Strings are UTF-16 (the code's CharSet.Unicode); built as librapi.so, which
 * Mono finds for DllImport("rapi.dll") beside the calling assembly.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_NO_MORE_FILES 18
#define GENERIC_WRITE 0x40000000u

typedef struct
{
	uint32_t dwFileAttributes;
	uint64_t ftCreationTime;
	uint64_t ftLastAccessTime;
	uint64_t ftLastWriteTime;
	uint32_t nFileSizeHigh;
	uint32_t nFileSizeLow;
	uint32_t dwOID;
	uint16_t cFileName[260];
} __attribute__((packed, aligned(4))) CE_FIND_DATA;

typedef struct
{
	DIR *dossier;
	char motif[260];
	char chemin[1024];
} Recherche;

static int derniere_erreur = 0;

/* The device path (UTF-16, '\' or '/' separated) as a path of the device's folder. */
static int chemin_local(const uint16_t *distant, char *local, size_t taille)
{
	const char *racine = getenv("RAPI_PORTABLE");
	size_t n;
	if (racine == NULL)
		return 0;
	n = (size_t)snprintf(local, taille, "%s/", racine);
	for (; *distant && n + 1 < taille; distant++)
	{
		uint16_t c = *distant;
		if (c == '\\')
			c = '/';
		if (c == '/' && n > 0 && local[n - 1] == '/')
			continue;
		local[n++] = c < 128 ? (char)c : '_';
	}
	local[n] = 0;
	return 1;
}

int CeRapiInit(void)
{
	struct stat s;
	const char *racine = getenv("RAPI_PORTABLE");
	if (racine == NULL || stat(racine, &s) != 0 || !S_ISDIR(s.st_mode))
		return (int)0x80004005; /* E_FAIL: no device */
	return 0;
}

int CeRapiUninit(void)
{
	return 0;
}

int CeGetLastError(void)
{
	return derniere_erreur;
}

static int suivant(Recherche *r, CE_FIND_DATA *donnees)
{
	struct dirent *e;
	while ((e = readdir(r->dossier)) != NULL)
	{
		char complet[1400];
		struct stat s;
		size_t i;
		if (fnmatch(r->motif, e->d_name, FNM_CASEFOLD) != 0)
			continue;
		snprintf(complet, sizeof complet, "%s/%s", r->chemin, e->d_name);
		if (stat(complet, &s) != 0 || !S_ISREG(s.st_mode))
			continue;
		memset(donnees, 0, sizeof *donnees);
		donnees->dwFileAttributes = 0x80;
		donnees->nFileSizeLow = (uint32_t)s.st_size;
		for (i = 0; e->d_name[i] && i < 259; i++)
			donnees->cFileName[i] = (unsigned char)e->d_name[i];
		return 1;
	}
	derniere_erreur = ERROR_NO_MORE_FILES;
	return 0;
}

void *CeFindFirstFile(const uint16_t *nom, CE_FIND_DATA *donnees)
{
	char local[1024];
	char *separateur;
	Recherche *r;
	if (!chemin_local(nom, local, sizeof local))
	{
		derniere_erreur = ERROR_FILE_NOT_FOUND;
		return INVALID_HANDLE;
	}
	r = calloc(1, sizeof *r);
	separateur = strrchr(local, '/');
	*separateur = 0;
	snprintf(r->chemin, sizeof r->chemin, "%s", local);
	snprintf(r->motif, sizeof r->motif, "%s", separateur + 1);
	r->dossier = opendir(r->chemin);
	if (r->dossier == NULL || !suivant(r, donnees))
	{
		if (r->dossier != NULL)
			closedir(r->dossier);
		free(r);
		derniere_erreur = ERROR_FILE_NOT_FOUND;
		return INVALID_HANDLE;
	}
	return r;
}

int CeFindNextFile(void *recherche, CE_FIND_DATA *donnees)
{
	return suivant((Recherche *)recherche, donnees);
}

int CeFindClose(void *recherche)
{
	Recherche *r = (Recherche *)recherche;
	closedir(r->dossier);
	free(r);
	return 1;
}

void *CeCreateFile(const uint16_t *nom, uint32_t acces, uint32_t partage, void *securite, uint32_t creation, uint32_t attributs, void *modele)
{
	char local[1024];
	FILE *f;
	(void)partage; (void)securite; (void)creation; (void)attributs; (void)modele;
	if (!chemin_local(nom, local, sizeof local))
		return INVALID_HANDLE;
	f = fopen(local, (acces & GENERIC_WRITE) ? "wb" : "rb");
	if (f == NULL)
	{
		derniere_erreur = ERROR_FILE_NOT_FOUND;
		return INVALID_HANDLE;
	}
	return f;
}

int CeReadFile(void *fichier, void *tampon, uint32_t taille, uint32_t *lus, void *recouvrement)
{
	(void)recouvrement;
	*lus = (uint32_t)fread(tampon, 1, taille, (FILE *)fichier);
	return !ferror((FILE *)fichier);
}

int CeWriteFile(void *fichier, const void *tampon, uint32_t taille, uint32_t *ecrits, void *recouvrement)
{
	(void)recouvrement;
	*ecrits = (uint32_t)fwrite(tampon, 1, taille, (FILE *)fichier);
	return *ecrits == taille;
}

int CeCloseHandle(void *fichier)
{
	return fclose((FILE *)fichier) == 0;
}

int CeDeleteFile(const uint16_t *nom)
{
	char local[1024];
	if (!chemin_local(nom, local, sizeof local) || unlink(local) != 0)
	{
		derniere_erreur = ERROR_FILE_NOT_FOUND;
		return 0;
	}
	return 1;
}

/* Stand-in for the two Windows API calls the program makes (kernel32 GetDiskFreeSpaceEx, shell32
 * ShellExecute), mapped to this library by the dllmap of the program's .config under Mono:
 * free space from statvfs, and "open" handing the file to the desktop's opener (xdg-open). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/statvfs.h>
#include <sys/wait.h>
#include <unistd.h>

static char *unix_path(const char *path)
{
	/* A drive letter ("C:\\...") stands for the root of the file system. */
	if (path && path[0] && path[1] == ':')
		path += 2;
	char *p = strdup(path ? path : "/");
	for (char *c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	if (*p == '\0') {
		free(p);
		p = strdup("/");
	}
	return p;
}

int GetDiskFreeSpaceEx(const char *dir, uint64_t *free_available, uint64_t *total, uint64_t *total_free)
{
	struct statvfs s;
	char *p = unix_path(dir);
	int ok = statvfs(p, &s) == 0;
	free(p);
	if (!ok)
		return 0;
	*free_available = (uint64_t)s.f_bavail * s.f_frsize;
	*total = (uint64_t)s.f_blocks * s.f_frsize;
	*total_free = (uint64_t)s.f_bfree * s.f_frsize;
	return 1;
}

/* Returns a value above 32 on success, as the Windows call does. */
intptr_t ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters, const char *directory, int show)
{
	char *p = unix_path(file);
	pid_t pid = fork();
	if (pid == 0) {
		/* The opener runs in a grandchild, so no child is left for the program to reap. */
		if (fork() == 0)
			execlp("xdg-open", "xdg-open", p, (char *)NULL);
		_exit(0);
	}
	free(p);
	if (pid > 0)
		waitpid(pid, NULL, 0);
	return pid > 0 ? 42 : 2;
}

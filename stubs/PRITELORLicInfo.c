/*
 * Stand-in for the maker's native PRITELORLicInfo.dll, which can't be had here.
 * GetLicenseInfo describes this machine's hardware, read at each call: host name, machine type
 * and processor count. The string is malloc'd: under Mono the marshaller frees it with free.
 */
#include <stdio.h>
#include <stdlib.h>
#include <sys/utsname.h>
#include <unistd.h>

char *GetLicenseInfo(void)
{
	struct utsname u;
	char *info;

	if (uname(&u) != 0 || (info = malloc(512)) == NULL)
		return NULL;
	snprintf(info, 512, "%s %s %ld CPUs", u.nodename, u.machine, sysconf(_SC_NPROCESSORS_ONLN));
	return info;
}

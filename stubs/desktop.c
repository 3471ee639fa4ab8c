/*
 * Stand-in for Windows: the desktop icon list view and the Win32 calls that XPize makes
 * (user32, kernel32, advapi32). Built into lib/libuser32.so, libkernel32.so and
 * libadvapi32.so. The list view's view and text background colour are kept in the file
 * named by DESKTOP_STATE (default desktop.state), and each change is printed on stderr.
 * ExitWindowsEx only reports the request: nothing is restarted or shut down.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PROGMAN 0x10010
#define DEFVIEW 0x10020
#define LISTVIEW 0x10030

static unsigned int view, color;

static const char *state_file(void)
{
	const char *name = getenv("DESKTOP_STATE");
	return name && *name ? name : "desktop.state";
}

static void load_state(void)
{
	FILE *f = fopen(state_file(), "r");
	view = 0;
	color = 0x00A56E3A;
	if (f)
	{
		fscanf(f, "%u %x", &view, &color);
		fclose(f);
	}
}

static void save_state(void)
{
	FILE *f = fopen(state_file(), "w");
	if (f)
	{
		fprintf(f, "%u %08X\n", view, color);
		fclose(f);
	}
}

int FindWindowA(const char *cls, const char *title)
{
	return cls && strcmp(cls, "Progman") == 0 ? PROGMAN : 0;
}

int FindWindowExA(int parent, int after, const char *cls, const char *title)
{
	if (parent == PROGMAN && cls && strcmp(cls, "SHELLDLL_DefView") == 0)
		return DEFVIEW;
	if (parent == DEFVIEW && cls && strcmp(cls, "SysListView32") == 0)
		return LISTVIEW;
	return 0;
}

unsigned int SendMessageA(int hwnd, int msg, int wparam, unsigned int lparam)
{
	if (hwnd == 0xffff)
	{
		fprintf(stderr, "desktop: broadcast message 0x%04X (0x%04X)\n", msg, wparam);
		return 1;
	}
	if (hwnd != LISTVIEW)
		return 0;
	load_state();
	switch (msg)
	{
	case 4239:
		return view;
	case 4238:
		view = wparam;
		save_state();
		fprintf(stderr, "desktop: view %u\n", view);
		return 1;
	case 4133:
		return color;
	case 4134:
		color = lparam;
		save_state();
		fprintf(stderr, "desktop: text background 0x%08X\n", color);
		return 1;
	}
	return 0;
}

int InvalidateRect(int hwnd, int rect, int erase)
{
	return 1;
}

int ExitWindowsEx(int flags, int reason)
{
	fprintf(stderr, "desktop: restart requested (flags %d), not carried out\n", flags);
	return 1;
}

void *GetCurrentProcess(void)
{
	return (void *)-1;
}

int OpenProcessToken(void *process, int access, void **token)
{
	*token = (void *)1;
	return 1;
}

int LookupPrivilegeValueA(const char *system, const char *name, long long *luid)
{
	*luid = 19;
	return 1;
}

int AdjustTokenPrivileges(void *token, int disable, void *state, int length, void *previous, void *returned)
{
	return 1;
}

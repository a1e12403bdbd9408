/* Stand-in for the three kernel32 entry points that the program imports
 * (CreateMutexA, CreateEventA, CloseHandle). There is no Win32 here: the
 * named objects only need a non-zero handle that can be closed again. */

static int next_handle = 0x100;

int CreateMutexA(void *attributes, int initial_owner, const char *name)
{
    (void)attributes; (void)initial_owner; (void)name;
    return next_handle += 4;
}

int CreateEventA(int attributes, int manual_reset, int initial_state, const char *name)
{
    (void)attributes; (void)manual_reset; (void)initial_state; (void)name;
    return next_handle += 4;
}

int CloseHandle(int handle)
{
    return handle != 0;
}

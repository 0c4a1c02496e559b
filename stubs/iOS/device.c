// Stand-in for the iOS player's native layer (the "__Internal" symbols): the device answers default values.
#include <string.h>

// The caller frees the returned text, so it is allocated here.
char *device_getUDID(void)
{
    return strdup("");
}

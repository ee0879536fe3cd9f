/* Stand-in for NX's native libugui (macro playback from a user tool): NX plays the macro file back
   in its UI; there is no NX here, so the call prints the file it was asked to play and its lines.
   NX exports it as "?MACRO_playback_from_usertool@@YAXPEBD@Z"; GNU ld reads "@@" in a symbol name
   as a symbol version, so the plain name is exported and CamTools.dll.config maps the entry point. */
#include <stdio.h>

void MACRO_playback_from_usertool(const char *macroFile)
{
    char line[1024];
    FILE *f = fopen(macroFile, "r");
    printf("libugui: macro playback of %s\n", macroFile);
    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL) printf("libugui:   %s", line);
        fclose(f);
    }
    fflush(stdout);
}

/*
 * Stand-in for the ADST2200 fingerprint reader's SDK (ADST2200_SDK.dll), a device's library that
 * is not rebuilt. It holds only ADST2200_Search, the one entry point that the project's code calls
 * (Database.SDB_IsTemplateExist), with the parameters of ADST2200_DEF: it looks through the first
 * p_nMatchCount slots whose validity byte is set for a template equal to the probe. The build of
 * 001_LorreNia compiles it with gcc into libADST2200_SDK.so beside LorreNia.exe, where Mono
 * resolves DllImport("ADST2200_SDK.dll").
 */
#include <stddef.h>
#include <string.h>

#define ADST2200_TEMPLATE_SIZE 570
#define ERR_SUCCESS 0
#define ERR_FAIL_MATCH (-9)

int ADST2200_Search(const unsigned char *p_pMatchTemplate, const unsigned char *p_pTemplateDB, int p_nMatchCount,
                    const unsigned char *p_pValidInfo, int *p_pnMatchedID, int *p_pnLearn, int p_nSecLevel)
{
    (void)p_nSecLevel;
    for (int slot = 0; slot < p_nMatchCount; slot++)
    {
        if (p_pValidInfo[slot] != 0 &&
            memcmp(p_pTemplateDB + (size_t)slot * ADST2200_TEMPLATE_SIZE, p_pMatchTemplate, ADST2200_TEMPLATE_SIZE) == 0)
        {
            *p_pnMatchedID = slot;
            *p_pnLearn = 0;
            return ERR_SUCCESS;
        }
    }
    return ERR_FAIL_MATCH;
}
